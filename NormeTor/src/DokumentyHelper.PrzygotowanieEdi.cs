/*
 * Builds and saves an internal ERP document (InsERT SuDokument) from a parsed EDI EDocument.
 * UtworzWewnetrzny drives the sequence: PrzygotujDokument creates the document and fills its
 * header and counterparty, then positions, transport service, payment form and status are added, a
 * duplicate check on the external number runs, and the document is saved and closed. Sub.MagazynId
 * is shared state: PrzygotujDokument may overwrite it from settings and the duplicate check then
 * reads it. Many single field assignments sit in empty catches, so a field the document type
 * cannot take does not stop the whole document. Both methods close the document before rethrowing
 * a failure.
 */
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using InsERT;
using System;
using System.ComponentModel;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Returns the full number of the saved document; any failure comes back as a new Exception
        /// whose message carries the translated error and, when known, the list of missing stock.
        /// </summary>
        string UtworzWewnetrzny(erpLinker_EDI_XML.EDocument eDocument)
        {
            if (eDocument is null)
            {
                throw new Exception("Nie podano danych dokumentu");
            }
            string result;
            InsERT.SuDokument dokument = null;
            try
            {
                dokument = PrzygotujDokument(eDocument);
                // Assigned after the document exists but before DodajPozycje, so the price level
                // is already set when positions are added.
                dokument.PoziomCenyId = (int)EPoziomCen.CenaNajstarszejIstniejącejDostawy;
                DodajPozycje(dokument, eDocument);
                DodajUslugeTransportu(dokument, eDocument);
                // A failing payment form is only reported through Worker (nothing is reported when
                // Worker is null); the document is still saved without it.
                try
                {
                    DodajFormePlatnosci(dokument, eDocument);
                }
                catch (Exception ex)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga($"Błąd podczas ustawiania formy płatności: {ex.Message}", ERodzajInfo.Blad));
                }
                UstawStatus(dokument, eDocument);
                // The duplicate check runs after the document is fully built but before Zapisz, so
                // throwing here lands in the outer catch, which closes the unsaved document.
                if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                {
                    // Sub.MagazynId here is the value PrzygotujDokument may have taken from the
                    // settings, so the search is limited to the warehouse the new document uses.
                    DbRetUni dokZWgOrgRet = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId);
                    if (dokZWgOrgRet != null)
                    {
                        throw new Exception($"Istnieje już taki dokument na tym magazynie - {dokZWgOrgRet.Numer}");
                    }
                }
                // When stock reservations are not to be counted, the missing-stock check is told
                // to skip them.
                if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                {
                    dokument.PozycjeBrakujace.PomijanieRezerwacji = true;
                }
                dokument.Zapisz();
                // NumerPelny is read after Zapisz and before Zamknij, while the document is still
                // open.
                result = dokument.NumerPelny;
                dokument.Zamknij();
            }
            catch (Exception ex)
            {
                // Each missing item adds a segment such as "[A1] Nail - brakuje 2 | "; if dokument
                // is still null because PrzygotujDokument threw, the loop fails inside its try and
                // braki stays empty.
                var braki = "";
                try
                {
                    foreach (InsERT.SuBrak brak in dokument.PozycjeBrakujace)
                    {
                        braki = braki + "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    // The document may already be closed by PrzygotujDokument's own catch or be
                    // null, so any error from closing is ignored.
                    dokument.Zamknij();
                }
                catch
                {
                }
                // Only the translated message text moves into the new exception; the original
                // exception object is not attached.
                string komunikat = NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);
                if (!string.IsNullOrWhiteSpace(braki))
                {
                    komunikat = komunikat + ". BRAKI: " + braki;
                }
                throw new Exception("Błąd podczas tworzenia/zapisu dokumentu wewnętrznego: " + komunikat);
            }
            return result;
        }

        /// <summary>
        /// Creates the document of the type mapped from the EDI type and fills header fields and
        /// counterparty; if any unguarded step throws, the document is closed and the same
        /// exception is rethrown.
        /// </summary>
        InsERT.SuDokument PrzygotujDokument(erpLinker_EDI_XML.EDocument eDocument)
        {
            // A positive warehouse id in the settings replaces Sub.MagazynId; zero or less leaves
            // the current value untouched.
            if (NormeTor.Ustawienia.MagazynId > 0)
            {
                Sub.MagazynId = NormeTor.Ustawienia.MagazynId;
            }
            ETypDokumentu_HandloMag typDoc = PobierzTypDokumentu(eDocument.Type.Value).Typ;
            // A sales invoice with empty buyer data becomes a service sales invoice, which the
            // switch below lets through without a counterparty.
            if (typDoc == ETypDokumentu_HandloMag.HandloMag_FakturaSprzedazy && CzyPusteDaneKh(eDocument.Buyer))
            {
                typDoc = ETypDokumentu_HandloMag.HandloMag_FakturaSprzedazyUsluga;
            }
            InsERT.SuDokument dokument = UtworzDokument(typDoc);
            try
            {
                try
                {
                    // Only the two listed KSeF statuses set a form; any other value keeps the
                    // document's default form.
                    if (NormeTor.Ustawienia.StatusDokKSeF == EStatusDokKSeF.FakturaTradycyjna)
                    {
                        dokument.FormaDokumentu = InsERT.FormaDokumentuEnum.gtaFormaDokumentuFakturaTradycyjna;
                    }
                    else if (NormeTor.Ustawienia.StatusDokKSeF == EStatusDokKSeF.FakturaDoKSeF)
                    {
                        dokument.FormaDokumentu = InsERT.FormaDokumentuEnum.gtaFormaDokumentuFakturaKSeF;
                    }
                }
                catch (Exception)
                {
                }
                // Exactly one of the net or gross flags is set, chosen by the setting.
                if (NormeTor.Ustawienia.LiczOdCenNetto)
                {
                    dokument.LiczonyOdCenNetto = true;
                }
                else
                {
                    dokument.LiczonyOdCenBrutto = true;
                }
                if (NormeTor.Ustawienia.KategoriaDokId > 0)
                {
                    dokument.KategoriaId = NormeTor.Ustawienia.KategoriaDokId;
                }
                dokument.DataWystawienia = eDocument.CreationDateField;
                try
                {
                    dokument.DataOtrzymania = eDocument.CreationDateField;
                }
                catch
                {
                }
                try
                {
                    // With no delivery date in the EDI data the creation date is used, so this
                    // field is always given a value.
                    dokument.DataZakonczeniaDostawy = ((!eDocument.DeliveryDateField.HasValue) ? eDocument.CreationDateField : eDocument.DeliveryDateField.Value);
                }
                catch (Exception)
                {
                }

                // Unlike the field above, the completion term is set only for the two order types
                // and only when a delivery date exists; there is no fallback.
                if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.Order || eDocument.Type == erpLinker_EDI_XML.EDocumentType.OrderWiT)
                {
                    if (eDocument.DeliveryDateField.HasValue)
                    {
                        dokument.TerminRealizacji = eDocument.DeliveryDateField.Value;
                    }
                }

                if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                {
                    dokument.NumerOryginalny = eDocument.NumberExternal;
                }
                if (!string.IsNullOrWhiteSpace(eDocument.Description))
                {
                    // Notes are capped at 500 characters: a 620-character description keeps its
                    // first 500.
                    dokument.Uwagi = ((eDocument.Description.Length > 500) ? eDocument.Description.Substring(0, 500) : eDocument.Description);
                }
                try
                {
                    dokument.PlatnoscKredytTermin = dokument.DataWystawienia;
                }
                catch (Exception)
                {
                }
                // Each readable date overwrites the last, so the issue date wins, then the
                // warehouse date, then the delivery end date; the value is used only in the
                // exchange-rate log message.
                string dataKursu = "";
                try
                {
                    dataKursu = ((DateTime)dokument.DataZakonczeniaDostawy).ToShortDateString();
                }
                catch (Exception)
                {
                }
                try
                {
                    dataKursu = ((DateTime)dokument.DataMagazynowa).ToShortDateString();
                }
                catch (Exception)
                {
                }
                try
                {
                    dataKursu = ((DateTime)dokument.DataWystawienia).ToShortDateString();
                }
                catch (Exception)
                {
                }
                // NumberFull takes precedence over NumberExternal; with both empty the number
                // stays "", and it is used only as a prefix in log messages.
                string numerDokumentu = "";
                if (!zenrilor.PreEncjeERP.Funkcje.CzyPusty(eDocument.NumberExternal))
                {
                    numerDokumentu = eDocument.NumberExternal;
                }
                if (!zenrilor.PreEncjeERP.Funkcje.CzyPusty(eDocument.NumberFull))
                {
                    numerDokumentu = eDocument.NumberFull;
                }
                // The four listed types need no counterparty; every other type must resolve a
                // counterparty id above zero or preparation fails.
                switch (typDoc)
                {
                    case ETypDokumentu_HandloMag.HandloMag_FakturaSprzedazyUsluga:
                    case ETypDokumentu_HandloMag.HandloMag_PrzyjecieWewnetrzne:
                    case ETypDokumentu_HandloMag.HandloMag_RozchodWewnetrzny:
                    case ETypDokumentu_HandloMag.HandloMag_PrzesuniecieMiedzymagazynowe:
                        break;
                    default:
                        {
                            AddressData adresKontrahenta = PodajKontrahentaDokumentu(eDocument);
                            var kontrahenci = PodajKontrahenta(adresKontrahenta);
                            int kontrahentId = kontrahenci.Item1;
                            int platnikId = kontrahenci.Item2;
                            if (kontrahentId > 0)
                            {
                                // For this invoice type a known payer becomes the main party and
                                // the counterparty the receiver, e.g. kontrahentId 12 and
                                // platnikId 30 give KontrahentId 30 and OdbiorcaId 12; the
                                // receiver role is set only if it is still undetermined.
                                if (typDoc == ETypDokumentu_HandloMag.HandloMag_FakturaSprzedazyLiczonaOdSumCen)
                                {
                                    if (kontrahentId > 0 && platnikId > 0)
                                    {
                                        dokument.KontrahentId = platnikId;
                                        dokument.OdbiorcaId = kontrahentId;
                                        if (dokument.OdbiorcaRola == InsERT.RolaOdbiorcaEnum.gtaNieokreslony)
                                        {
                                            dokument.OdbiorcaRola = InsERT.RolaOdbiorcaEnum.gtaOdbiorca;
                                        }
                                    }
                                    else
                                    {
                                        dokument.KontrahentId = kontrahentId;
                                    }
                                }
                                else
                                {
                                    dokument.OdbiorcaId = kontrahentId;
                                    dokument.KontrahentId = kontrahentId;
                                }
                                // A delivery address is added only when its data is not empty and
                                // the document type supports one.
                                if (!CzyPusteDaneKh(eDocument.DeliveryAddress) && TypyDokumentow_HandloMag.CzyObslugujeAdresDostawy(typDoc))
                                {
                                    DodajAdresDostawy(dokument, kontrahentId, eDocument.DeliveryAddress);
                                }
                            }
                            else
                            {
                                throw new Exception("Nie udało się poprawnie dodać kontrahenta do bazy Subiekta.");
                            }
                            break;
                        }
                }
                // The comparison with "PLN" is case-sensitive, so "pln" passes it and is stored
                // upper-cased as "PLN".
                if (!string.IsNullOrWhiteSpace(eDocument.Currency) && eDocument.Currency != "PLN")
                {
                    dokument.WalutaSymbol = eDocument.Currency.ToUpper();
                    try
                    {
                        // A missing exchange rate is logged with the date gathered above and does
                        // not stop preparation.
                        dokument.PobierzKursWalutyWgParametrow();
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga($"{numerDokumentu}: Nie ustawiono kursy waluty {eDocument.Currency} - {ex.Message} Prawdopodobnie brak dodanego kursu w słowniku Kursy Walut na dzień {dataKursu} w Subiekcie.", ERodzajInfo.Blad));
                    }
                }
                try
                {
                    // A null or zero number fails this test, leaving the ERP to assign the number;
                    // a rejected number is logged, not thrown.
                    if (eDocument.Number > 0)
                    {
                        dokument.Numer = eDocument.Number.Value;
                    }
                }
                catch (Exception ex)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga($"{numerDokumentu}: Nie ustawiono numeru z pliku {eDocument.Number} - {NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message)}", ERodzajInfo.Blad));
                }
                return dokument;
            }
            catch (Exception)
            {
                // The caller never gets a document that failed here, so it is closed first.
                try { dokument.Zamknij(); } catch (Exception) { }
                // A bare throw rethrows the original exception with its stack trace for
                // UtworzWewnetrzny's catch.
                throw;
            }
        }
    }
}
