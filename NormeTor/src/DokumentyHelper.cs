/*
 * Converts one stored sales or warehouse document, looked up by its integer ID, into a PreDokument
 * with its header fields, counterparty, warehouses, payment data and a list of PrePozycja lines.
 * The document is loaded through DokManager, read field by field and closed in a finally block.
 * Lookups on NormeTor supply names and symbols for the category, warehouses, payment forms and VAT
 * rates. Many optional reads are wrapped in catch blocks that swallow errors, so those fields keep
 * their defaults. A missing document, warehouse or counterparty aborts the conversion with an
 * exception.
 */
using InsERT;
using System;
using System.Collections.Generic;
using System.Linq;
using zenrilor.PreEncjeERP;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Returns the mapped document, or throws if the ID does not exist. It throws if the
        /// sending warehouse, or for MM the receiving warehouse, is not found, or if loading the
        /// counterparty fails.
        /// </summary>
        public PreDokument Pobierz(int idDokMELRATRA)
        {
            // When the ID is not found, control skips the whole block and reaches the exception at
            // the end of the method.
            if (DokManager.Istnieje(idDokMELRATRA))
            {
                // Opened here and closed only in the finally below, so every read of dok must stay
                // inside the try.
                SuDokument dok = DokManager.Wczytaj(idDokMELRATRA);
                try
                {
                    var preDok = new PreDokument();
                    // Matches on the stored type code (Typ_GT). If no entry matches, TypDokumentu
                    // keeps its default value.
                    var typDok = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ_GT == dok.Typ).FirstOrDefault();
                    if(typDok != null)
                    {
                        // An RO that has a counterparty is reported as WZ. With this mapping, the
                        // RO exclusion in the counterparty check further down does not skip it.
                        if( typDok.Typ == ETypDokumentu_HandloMag.RO &&
                            !DBNull.Value.Equals(dok.KontrahentId))
                        {
                            preDok.TypDokumentu = ETypDokumentu_HandloMag.WZ;
                        } else
                        {
                            preDok.TypDokumentu = typDok.Typ;
                        }
                    }
                    // Runs after the mapping above and overrides it: an RR-coded document is
                    // reported as RR only when its Podtyp is 1.
                    if(dok.Typ == TypyDokumentow_HandloMag.RR.Typ_GT && dok.Podtyp == 1)
                    {
                        preDok.TypDokumentu = TypyDokumentow_HandloMag.RR.Typ;
                    }
                    preDok.DataUtworzenia = dok.DataWystawienia;
                    // If reading the delivery date throws, DataDostawy is left unset and mapping
                    // continues.
                    try
                    {
                        preDok.DataDostawy = dok.DataZakonczeniaDostawy;
                    } catch(Exception ex)
                    {
                    }
                    try
                    {
                        // The category is resolved by ID to its name. No match, or a failing
                        // lookup, leaves Kategoria empty.
                        var kategoria = NormeTor.KategorieDokumentow().Where(k => k.ID == dok.KategoriaId).FirstOrDefault();
                        if(kategoria != null)
                        {
                            preDok.Kategoria = kategoria.Nazwa;
                        }
                    } catch(Exception ex)
                    {
                    }
                    // Counterparty data is loaded only for non-internal types other than RO, and
                    // only when KontrahentId is not DBNull.
                    if (!TypyDokumentow_HandloMag.Wewnetrzne().Any(t => t.Typ == preDok.TypDokumentu) && preDok.TypDokumentu != ETypDokumentu_HandloMag.RO && !DBNull.Value.Equals(dok.KontrahentId))
                    {
                        try
                        {
                            preDok.Klient = NormeTor.Klienci.Pobierz(dok.KontrahentId);
                        }
                        catch (Exception ex)
                        {
                            // Unlike the optional reads, a failure here stops the conversion. Only
                            // the inner message is kept in the new exception.
                            throw new Exception("Błąd podczas pobierania danych kontrahenta: " + ex.Message);
                        }
                        try
                        {
                            // An ID of 0 or below is treated as no delivery address.
                            if(!DBNull.Value.Equals(dok.AdresDostawyId) && dok.AdresDostawyId > 0)
                            {
                                preDok.AdresDostawy = NormeTor.Klienci.PobierzAdres(dok.AdresDostawyId);
                            }
                        } catch(Exception ex)
                        {
                        }
                    }
                    // The sending warehouse is required. If it is not found, the conversion stops,
                    // and the finally block still closes dok.
                    var magazyn = NormeTor.Magazyny().Where(m => m.Id == dok.MagazynNadawczyId).FirstOrDefault();
                    if(magazyn != null)
                    {
                        preDok.Magazyn = magazyn.Symbol;
                    } else
                    {
                        throw new Exception("Magazyn o ID magazynu nadawczego dokumentu nie istnieje w Subiekcie");
                    }
                    // Only MM documents carry a receiving warehouse, and for them it is required
                    // as well.
                    if (dok.Typ == TypyDokumentow_HandloMag.MM.Typ_GT)
                    {
                        var magazynDo = NormeTor.Magazyny().Where(m => m.Id == dok.MagazynOdbiorczyId).FirstOrDefault();
                        if (magazynDo != null)
                        {
                            preDok.MagazynDo = magazynDo.Symbol;
                        }
                        else
                        {
                            throw new Exception("Magazyn o ID magazynu odbiorczego dokumentu MM nie istnieje w Subiekcie");
                        }
                    }
                    preDok.Numer = dok.Numer;
                    preDok.NumerPelny = dok.NumerPelny;
                    // The document's original number becomes the external number.
                    preDok.NumerZewnetrzny = dok.NumerOryginalny;
                    try
                    {
                        preDok.PodzielonaPlatnosc = dok.PodzielonaPlatnosc;
                    }
                    catch (Exception ex)
                    {
                    }
                    preDok.MetodaKasowa = dok.MetodaKasowa;
                    try
                    {
                        // Derived by PobierzRodzajTransakcjiVAT. Any error from it is swallowed.
                        preDok.RodzajTransakcjiVAT = PobierzRodzajTransakcjiVAT(dok);
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        preDok.KodRodzajuTransakcji = dok.TransakcjaKod;
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // Stays -1 unless a card, credit or instalment amount is chosen below. Any
                        // value above 0 means the name must be looked up.
                        var idPlatnosci = -1;
                        // The order of the checks sets the priority. Example: cash 0, transfer 0,
                        // card ID 3 with amount 50 gives idPlatnosci 3. A cash amount above 0
                        // would win over every other method.
                        if(!DBNull.Value.Equals(dok.PlatnoscGotowkaKwota) && dok.PlatnoscGotowkaKwota > 0)
                        {
                            preDok.RodzajPlatnosci = "Gotówka";
                        } else if (!DBNull.Value.Equals(dok.PlatnoscPrzelewKwota) && dok.PlatnoscPrzelewKwota > 0)
                        {
                            preDok.RodzajPlatnosci = "Przelew";
                        } else if (!DBNull.Value.Equals(dok.PlatnoscKartaId) && dok.PlatnoscKartaKwota > 0)
                        {
                            idPlatnosci = dok.PlatnoscKartaId;
                        } else if (!DBNull.Value.Equals(dok.PlatnoscKredytId) && dok.PlatnoscKredytKwota > 0)
                        {
                            idPlatnosci = dok.PlatnoscKredytId;
                        } else if (!DBNull.Value.Equals(dok.PlatnoscRatyId) && dok.PlatnoscRatyKwota > 0)
                        {
                            idPlatnosci = dok.PlatnoscRatyId;
                        }
                        // The name comes from the payment form list, and the due date comes from
                        // the credit term field whichever method was chosen.
                        if(idPlatnosci > 0)
                        {
                            // First throws when no form has this ID. The outer catch swallows
                            // that, leaving RodzajPlatnosci and TerminPlatnosci unset.
                            var plat = NormeTor.FormyPlatnosci().Where(f => f.ID == idPlatnosci).First();
                            preDok.RodzajPlatnosci = plat.Nazwa;
                            preDok.TerminPlatnosci = dok.PlatnoscKredytTermin;
                        } else
                        {
                            // Reached when no ID-based method was chosen. A card, credit or
                            // instalment amount above 0 still gets a fixed label here, checked in
                            // that order.
                            try
                            {
                                preDok.TerminPlatnosci = dok.PlatnoscKredytTermin;
                                if(!DBNull.Value.Equals(dok.PlatnoscKartaKwota) && dok.PlatnoscKartaKwota > 0)
                                {
                                    preDok.RodzajPlatnosci = "Karta";
                                } else if(!DBNull.Value.Equals(dok.PlatnoscKredytKwota) && dok.PlatnoscKredytKwota > 0)
                                {
                                    preDok.RodzajPlatnosci = "Kredyt kupiecki";
                                } else if (!DBNull.Value.Equals(dok.PlatnoscRatyKwota) && dok.PlatnoscRatyKwota > 0)
                                {
                                    preDok.RodzajPlatnosci = "Raty";
                                }
                            } catch(Exception ex)
                            {
                            }
                        }
                    } catch(Exception ex)
                    {
                    }
                    preDok.Uwagi = dok.Uwagi;
                    preDok.Waluta = dok.WalutaSymbol;
                    preDok.WalutaKurs = dok.WalutaKurs;
                    preDok.WartoscPoRabacieBrutto = dok.WartoscBrutto;
                    preDok.WartoscPoRabacieNetto = dok.WartoscNetto;
                    // The paid amount is gross minus the amount still due. Example: gross 123.00
                    // and due 23.00 give 100.00.
                    preDok.WartoscWplacona = dok.WartoscBrutto - dok.KwotaDoZaplaty;
                    preDok.Produkty = new List<PrePozycja>();
                    // Correction invoices, sales or purchase, have positions of a different type
                    // and are mapped in their own loop.
                    if(dok.Typ == TypyDokumentow_HandloMag.FSk.Typ_GT || dok.Typ == TypyDokumentow_HandloMag.FZk.Typ_GT) //Faktura korygująca
                    {
                        // Each position is cast to SuPozycjaKorekty. Unlike the normal loop,
                        // TowarId is used without a DBNull check.
                        foreach(SuPozycjaKorekty poz in dok.Pozycje)
                        {
                            var prod = new PrePozycja();
                            // Only the product's basic data is loaded for the line.
                            prod.Towar = NormeTor.Towary.PobierzPodstawowe(poz.TowarId);
                            prod.Ilosc = poz.IloscJm;
                            prod.Vat = poz.VatProcent;
                            try
                            {
                                // The VAT symbol is looked up by rate ID. The percentage above is
                                // copied even when no symbol is found.
                                var stawkaVat = NormeTor.StawkiVAT().FirstOrDefault(x => x.ID == poz.VatId);
                                if(stawkaVat != null)
                                {
                                    prod.VatSymbol = stawkaVat.Symbol;
                                }
                            } catch(Exception ex)
                            {
                            }
                            prod.CenaNettoPrzedRabatem = poz.CenaNettoPrzedRabatem;
                            prod.CenaBruttoPrzedRabatem = poz.CenaBruttoPrzedRabatem;
                            prod.CenaNettoPoRabacie = poz.CenaNettoPoRabacie;
                            prod.CenaBruttoPoRabacie = poz.CenaBruttoPoRabacie;
                            prod.WartoscCalejPozycjiNetto = poz.WartoscNettoPrzedRabatem;
                            prod.WartoscCalejPozycjiBrutto = poz.WartoscBruttoPrzedRabatem;
                            prod.WartoscCalejPozycjiNettoZRabatem = poz.WartoscNettoPoRabacie;
                            prod.WartoscCalejPozycjiBruttoZRabatem = poz.WartoscBruttoPoRabacie;
                            prod.RabatProcent = poz.RabatProcent;
                            try
                            {
                                // The delivery code and description are copied only when not
                                // DBNull. An error here drops both silently.
                                if(!DBNull.Value.Equals(poz.KodDostawy))
                                {
                                    prod.KodDostawy = poz.KodDostawy;
                                }
                                if(!DBNull.Value.Equals(poz.Opis))
                                {
                                    prod.OpisPozycji = poz.Opis;
                                }
                            } catch
                            {
                            }
                            preDok.Produkty.Add(prod);
                        }
                    } else
                    {
                        // Normal positions follow the same price and value mapping as corrections,
                        // but also handle lines without a product.
                        foreach(SuPozycja poz in dok.Pozycje)
                        {
                            var prod = new PrePozycja();
                            // Three cases: a linked product is loaded by ID, a one-off service
                            // keeps its own name and PKWiU, otherwise a PreTowar is built from the
                            // symbol and name stored on the line.
                            if(!DBNull.Value.Equals(poz.TowarId))
                            {
                                prod.Towar = NormeTor.Towary.PobierzPodstawowe(poz.TowarId);
                            } else if(poz.UslugaJednorazowa)
                            {
                                prod.UslugaJednorazowa = true;
                                try
                                {
                                    prod.UslugaJednorazowaNazwa = poz.UslJednNazwa;
                                    prod.UslugaJednorazowaPKWiU = poz.UslJednPKWiU;
                                } catch(Exception ex)
                                {
                                }
                            } else
                            {
                                // This PreTowar holds only the symbol and name.
                                prod.Towar = new PreTowar();
                                prod.Towar.Symbol = poz.TowarSymbol;
                                prod.Towar.Nazwa = poz.TowarNazwa;
                            }
                            prod.Ilosc = poz.IloscJm;
                            prod.Vat = poz.VatProcent;
                            try
                            {
                                var stawkaVat = NormeTor.StawkiVAT().FirstOrDefault(x => x.ID == poz.VatId);
                                if(stawkaVat != null)
                                {
                                    prod.VatSymbol = stawkaVat.Symbol;
                                }
                            } catch(Exception ex)
                            {
                            }
                            prod.CenaNettoPrzedRabatem = poz.CenaNettoPrzedRabatem;
                            prod.CenaBruttoPrzedRabatem = poz.CenaBruttoPrzedRabatem;
                            prod.CenaNettoPoRabacie = poz.CenaNettoPoRabacie;
                            prod.CenaBruttoPoRabacie = poz.CenaBruttoPoRabacie;
                            prod.WartoscCalejPozycjiNetto = poz.WartoscNettoPrzedRabatem;
                            prod.WartoscCalejPozycjiBrutto = poz.WartoscBruttoPrzedRabatem;
                            prod.WartoscCalejPozycjiNettoZRabatem = poz.WartoscNettoPoRabacie;
                            prod.WartoscCalejPozycjiBruttoZRabatem = poz.WartoscBruttoPoRabacie;
                            prod.RabatProcent = poz.RabatProcent;
                            try
                            {
                                if(!DBNull.Value.Equals(poz.KodDostawy))
                                {
                                    prod.KodDostawy = poz.KodDostawy;
                                }
                                if(!DBNull.Value.Equals(poz.Opis))
                                {
                                    prod.OpisPozycji = poz.Opis;
                                }
                            } catch
                            {
                            }
                            preDok.Produkty.Add(prod);
                        }
                    }
                    // The return happens inside the try, so dok is closed only after the whole
                    // object has been built.
                    return preDok;
                }
                finally
                {
                    // Closes the document after the last read from dok, also when a read above
                    // throws.
                    dok.Zamknij();
                }
            }
            // Reached only when the ID check above fails.
            throw new Exception("Dokument o takim ID nie istnieje w bazie Subiekta");
        }
    }
}
