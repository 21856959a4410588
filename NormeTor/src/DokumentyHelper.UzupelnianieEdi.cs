/*
 * Fills in parts of an InsERT Subiekt document (InsERT.SuDokument) from a parsed EDI eDocument: a
 * gross-value discount, a shipping service line, the payment split, the status and reservation,
 * and the delivery address. It also maps EDI document types to and from the local enums, and picks
 * which EDI party (buyer, seller or delivery address) is the document's contractor. Catalogs and
 * settings come from the static NormeTor members. Progress and error messages go through the
 * optional Worker. Delivery addresses are matched with ADODB queries over this.SubConn. The
 * payment amounts are copied from KwotaDoZaplaty, so they reflect whatever lines the document
 * holds when DodajFormePlatnosci runs.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Applies the EDI gross total to the document through NadajRabatDoWartosci. This only
        /// happens when summary is present and TotalWithTax is above zero, so a zero or negative
        /// total leaves the document unchanged.
        /// </summary>
        private void UstawWartoscDokumentu(InsERT.SuDokument dok, erpLinker_EDI_XML.Summary summary)
        {
            if(summary!=null)
            {
                // Any exception from the discount call is swallowed and nothing is logged, so the
                // document keeps its own computed value.
                try
                {
                    if(summary.TotalWithTax>0)
                    {
                        dok.NadajRabatDoWartosci(summary.TotalWithTax);
                    }
                }
                catch(Exception)
                {
                    
                }
            }
        }

        /// <summary>
        /// Adds one service line for shipping, finding the service in the catalog or creating it,
        /// then sets that line's VAT rate and gross value. A failure at any step is rethrown with a
        /// shipping-specific prefix.
        /// </summary>
        private void DodajUslugeTransportu(InsERT.SuDokument dok, erpLinker_EDI_XML.EDocument eDocument)
        {
            if(eDocument.Shipping != null)
            {
                //Pomijamy, jeżeli nazwa dostawcy jest pusta, ale cena jest wypełniona
                //Dostajemy pustą nazwę dostawcy, gdy używany jest InPost centralnie. 
                if(string.IsNullOrWhiteSpace(eDocument.Shipping.Carrier))
                {
                    // A blank carrier with a non-null cost gets the generic name "Transport". This
                    // changes the eDocument passed in, so later readers of Shipping.Carrier see
                    // that name as well.
                    if(eDocument.Shipping.Costs != null)
                    {
                        eDocument.Shipping.Carrier = "Transport";
                    }
                }

                if(!string.IsNullOrWhiteSpace(eDocument.Shipping.Carrier))
                {
                    // Costs is nullable, so null > 0 is false. With null or zero cost, a line is
                    // added only when the Transport_UmiescGdyZerowy setting is on, and the line's
                    // value is then set to 0 further down.
                    if(NormeTor.Ustawienia.Transport_UmiescGdyZerowy || (eDocument.Shipping != null && eDocument.Shipping.Costs > 0))
                    {
                        try
                        {
                            // Automatic recalculation stays off while the line is added and
                            // edited. It is switched back on and Przelicz runs once at the end.
                            dok.AutoPrzeliczanie = false;
                            InsERT.Towar subTowarTransport;

                            // The catalog is searched by description, then by name, then by
                            // symbol, and the first hit wins. Each search uses the carrier string
                            // as it is.
                            subTowarTransport = NormeTor.Towary.Znajdz(eDocument.Shipping.Carrier, ERozpoznajTowarWg.Opis, true);
                            if (subTowarTransport == null)
                            {
                                subTowarTransport = NormeTor.Towary.Znajdz(eDocument.Shipping.Carrier, ERozpoznajTowarWg.NazwaTowaru, true);

                            }
                            if (subTowarTransport == null)
                            {
                                subTowarTransport = NormeTor.Towary.Znajdz(eDocument.Shipping.Carrier, ERozpoznajTowarWg.Symbol, true);

                            }
                            // -1 means not resolved. An id of 0 or below, from either branch, ends
                            // in the exception below.
                            int idTransportSub = -1;
                            int idStawkiVatTransportu = -1;

                            if (subTowarTransport == null)
                            {
                                // The new service uses the carrier string as its symbol, name and
                                // description. For example, carrier "DPD" makes a service with all
                                // three set to "DPD", and a gross price only if the cost is
                                // positive.
                                zenrilor.PreEncjeERP.PreTowar towarTransport = new zenrilor.PreEncjeERP.PreTowar(zenrilor.PreEncjeERP.ERodzajTowaru.Usluga);
                                towarTransport.Symbol = eDocument.Shipping.Carrier;
                                towarTransport.Nazwa = eDocument.Shipping.Carrier;
                                towarTransport.Opis = eDocument.Shipping.Carrier;
                                if(eDocument.Shipping != null && eDocument.Shipping.Costs > 0)
                                {
                                    towarTransport.CenaBrutto = eDocument.Shipping.Costs.Value;
                                }
                           
                                // Dodaj returns the new item's id. Only a positive id counts as
                                // success and gets logged.
                                idTransportSub = NormeTor.Towary.Dodaj(towarTransport);
                                if (idTransportSub > 0)
                                {
                                    Worker?.ReportProgress(-1, new zenrilor.PreEncjeERP.WiadomoscLoga("Dodano do kartoteki usługę transportu: " + eDocument.Shipping.Carrier, zenrilor.PreEncjeERP.ERodzajInfo.Informacja));
                                }
                            }
                            else
                            {
                                idTransportSub = subTowarTransport.Identyfikator;
                                // The VAT rate id must be read here because the Towar object is
                                // closed on the next line.
                                idStawkiVatTransportu = subTowarTransport.EwidencjaVAT_StawkaPrzedSprzedaza.ID;
                                subTowarTransport.Zamknij();
                            }

                            if (idTransportSub > 0)
                            {
                                InsERT.SuPozycje subPozycje = dok.Pozycje;
                                InsERT.SuPozycja subPozycja = subPozycje.Dodaj(idTransportSub);

                                //Najpierw ustawiamy stawkę VAT, jeżeli takowa jest na FAKTURZE
                                bool stawkaVatUstawiona = false;
                                // The rate from the document takes priority. Its value must equal
                                // a configured rate's Stawka exactly, for example 23 matches only
                                // a rate stored as 23. If nothing matches, the code falls through
                                // to the service's own rate.
                                if (eDocument.Shipping != null && eDocument.Shipping.VatRate != null)
                                {
                                    
                                        decimal vatRate = eDocument.Shipping.VatRate.Value;
                                        StawkaVAT stawka = NormeTor.StawkiVAT().Where(s => s.Stawka == vatRate).FirstOrDefault();
                                        if (stawka != null)
                                        {
                                            subPozycja.StawkaPodatkuVAT = stawka.ID;
                                            stawkaVatUstawiona = true;
                                        }
                    
                                }

                                //Jeżeli nie ustawiliśmy stawki, wymuszamy stawkę taką, jaką podano w towarze
                                if (!stawkaVatUstawiona)
                                {
                                    // A service created just above leaves subTowarTransport null,
                                    // so no rate is forced and the line keeps the rate it was
                                    // added with. A found service's rate was read before it was
                                    // closed.
                                    if (subTowarTransport != null)
                                    {
                                        subPozycja.StawkaPodatkuVAT = idStawkiVatTransportu;
                                    }
                                }

                                // The shipping line's value is set as a gross amount after
                                // discount. For example, Costs 15.99 gives a line worth 15.99
                                // gross, and a null or non-positive cost gives 0.
                                if (eDocument.Shipping != null && eDocument.Shipping.Costs > 0)
                                {
                                    subPozycja.WartoscBruttoPoRabacie = eDocument.Shipping.Costs.Value;
                                }
                                else
                                {
                                    subPozycja.WartoscBruttoPoRabacie = 0;
                                }
                            }
                            else
                            {
                                throw new Exception("Nie udało się znaleźć, ani automatycznie dodać usługi transportu o nazwie - " + eDocument.Shipping.Carrier);
                            }

                            dok.AutoPrzeliczanie = true;
                            dok.Przelicz();

                        }
                        catch (Exception e)
                        {
                            // Only the inner message is kept in the new exception. The original
                            // exception type and stack are not carried over.
                            throw new Exception("Błąd podczas dodawania usługi transportu: " + e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the EDI payment type name onto one of Subiekt's five payment channels and puts the
        /// whole amount due in that channel. A blank name leaves the payment settings untouched.
        /// </summary>
        private void DodajFormePlatnosci(InsERT.SuDokument dok, erpLinker_EDI_XML.EDocument eDocument)
        {
            if (!string.IsNullOrWhiteSpace(eDocument.PaymentTypeName))
            {
                // Names are compared in lower case, so "Przelew" and "przelew" match the same
                // payment form. If several forms share a name, the first one is used.
                FormaPlatnosci subFormaPlatnosci = NormeTor.FormyPlatnosci().Where(f => f.Nazwa.ToLower() == eDocument.PaymentTypeName.ToLower()).FirstOrDefault();
                if (subFormaPlatnosci != null)
                {
                    // All five amounts are zeroed first so that exactly one channel holds the
                    // amount. A Typ not handled below leaves all five at zero.
                    dok.PlatnoscGotowkaKwota = 0;
                    dok.PlatnoscKartaKwota = 0;
                    dok.PlatnoscKredytKwota = 0;
                    dok.PlatnoscPrzelewKwota = 0;
                    dok.PlatnoscRatyKwota = 0;
                    if (subFormaPlatnosci.Typ == 0)
                    {
                        // The credit form id is assigned only when it is positive. The amount and
                        // the due date are set either way, and the date only when the EDI document
                        // provides one.
                        if (subFormaPlatnosci.ID > 0)
                        {
                            dok.PlatnoscKredytId = subFormaPlatnosci.ID;
                        }
                        dok.PlatnoscKredytKwota = dok.KwotaDoZaplaty;
                        if (eDocument.PaymentDueDateField != null)
                        {
                            dok.PlatnoscKredytTermin = eDocument.PaymentDueDateField.Value;
                        }
                    }
                    else if (subFormaPlatnosci.Typ == 1 || subFormaPlatnosci.Typ == 2)
                    {
                        dok.PlatnoscKartaId = subFormaPlatnosci.ID;
                        dok.PlatnoscKartaKwota = dok.KwotaDoZaplaty;
                    }
                    else if (subFormaPlatnosci.Typ == 3)
                    {
                        dok.PlatnoscRatyId = subFormaPlatnosci.ID;
                        dok.PlatnoscRatyKwota = dok.KwotaDoZaplaty;
                    }
                    else if (subFormaPlatnosci.Typ == 98)
                    {
                        // Typ 98 and 99 set only an amount and no form id, unlike the credit, card
                        // and installment branches.
                        dok.PlatnoscPrzelewKwota = dok.KwotaDoZaplaty;
                    }
                    else if (subFormaPlatnosci.Typ == 99)
                    {
                        dok.PlatnoscGotowkaKwota = dok.KwotaDoZaplaty;
                    }

                }
                else
                {
                    // An unknown name stops processing with an exception. The form must exist in
                    // Subiekt before the document can be imported.
                    throw new Exception("Brak formy płatności o nazwie " + eDocument.PaymentTypeName + ". Należy ją dodać do Subiekta.");
                }
            }
        }

        /// <summary>
        /// Sets the document status from its EDI type and the settings. Exceptions here are only
        /// logged as errors, so a failed status does not stop the import.
        /// </summary>
        private void UstawStatus(InsERT.SuDokument dok, erpLinker_EDI_XML.EDocument eDocument)
        {
            try
            {
                if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.DeclarationOfGoodsForSale || eDocument.Type == erpLinker_EDI_XML.EDocumentType.Order)
                {
                    // Order types, meaning DeclarationOfGoodsForSale and Order, get a status and a
                    // Rezerwacja flag that match each other, chosen by the RezerwujStanyZK
                    // setting.
                    if (NormeTor.Ustawienia.RezerwujStanyZK)
                    {
                        dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZarezerwowany;
                        dok.Rezerwacja = true;
                    }
                    else
                    {
                        dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusBezRezerwacji;
                        dok.Rezerwacja = false;
                    }
                }
                else
                {
                    // All other types use the warehouse-effect setting: Wydanie chooses the
                    // Wywolany status, and any other option chooses Wycofany. These branches do
                    // not touch Rezerwacja.
                    if (NormeTor.Ustawienia.SkutekMagazynowy == EOpcjeSkutkuMagazynowego.Wydanie)
                    {
                        dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;

                    }
                    else
                    {
                        dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
                    }
                }
            }
            catch (Exception e)
            {
                Worker?.ReportProgress(-1, new zenrilor.PreEncjeERP.WiadomoscLoga("Błąd podczas ustawiania statusu: " + e.Message, zenrilor.PreEncjeERP.ERodzajInfo.Blad));
            }
        }

        /// <summary>
        /// Several source types collapse to one EDocumentType. Paragon and ParagonImienny both come
        /// back as InvoiceBill (PAi in the overload below), and both customer order types as
        /// DeclarationOfGoodsForSale (ZK). The unsupported types each throw with their own message.
        /// </summary>
        public erpLinker_EDI_XML.EDocumentType PobierzTypDokumentu(zenrilor.PreEncjeERP.ETypDokumentu_HandloMag typPreDok)
        {
            if(typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZamowienieOdbiorcy) return erpLinker_EDI_XML.EDocumentType.DeclarationOfGoodsForSale;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FakturaVATSprzedazy) return erpLinker_EDI_XML.EDocumentType.CorrectionVAT;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FakturaZakupu) return erpLinker_EDI_XML.EDocumentType.InvoiceVAT;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.Paragon) return erpLinker_EDI_XML.EDocumentType.InvoiceBill;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ParagonImienny) return erpLinker_EDI_XML.EDocumentType.InvoiceBill;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.DostawaLubPrzyjeciePZ) return erpLinker_EDI_XML.EDocumentType.Delivery_ReceiptOfGoods;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.DostawaZewnetrznaPZ) return erpLinker_EDI_XML.EDocumentType.Delivery_ReceiptOfGoods;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.WydanieWZ) return erpLinker_EDI_XML.EDocumentType.InternalRelease_InternalReceiptOfGoods;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.WydanieZewnetrzneWZ) return erpLinker_EDI_XML.EDocumentType.InternalRelease_InternalReceiptOfGoods;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZamowienieDostawcy) return erpLinker_EDI_XML.EDocumentType.ExternalDelivery_ExternalReceiptOfGoods;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZamowienieKlienta) return erpLinker_EDI_XML.EDocumentType.DeclarationOfGoodsForSale;
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PrzyjeciePW) throw new Exception("Typ dokumentu PW nie obsługiwany");
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.RozchodRW) throw new Exception("Typ dokumentu RW nie obsługiwany");
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PrzesuniecieMM) throw new Exception("Typ dokumentu MM nie obsługiwany");
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FakturaSprzedażyKorekta) throw new Exception("Typ dokumentu FSk nie obsługiwany");
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FakturaZakupuKorekta) throw new Exception("Typ dokumentu FZk nie obsługiwany");
            if (typPreDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FakturaRR) throw new Exception("Typ dokumentu RR nie obsługiwany");
            throw new Exception("Typ dokumentu nie obsługiwany");
        }

        /// <summary>
        /// Maps an EDI type to the local document kind used for the Subiekt document. Order and
        /// DeclarationOfGoodsForSale both give ZK. For example, ZamowienieOdbiorcy maps to
        /// DeclarationOfGoodsForSale in the overload above and then to ZK here. Any type not listed
        /// throws.
        /// </summary>
        public TypyDokumentow_HandloMag PobierzTypDokumentu(erpLinker_EDI_XML.EDocumentType type)
        {
            if (type == erpLinker_EDI_XML.EDocumentType.Delivery_ReceiptOfGoods) return TypyDokumentow_HandloMag.PZ;
            if (type == erpLinker_EDI_XML.EDocumentType.DeclarationOfGoodsForSale) return TypyDokumentow_HandloMag.ZK;
            if (type == erpLinker_EDI_XML.EDocumentType.ExternalDelivery_ExternalReceiptOfGoods) return TypyDokumentow_HandloMag.ZD;
            if (type == erpLinker_EDI_XML.EDocumentType.Order) return TypyDokumentow_HandloMag.ZK;
            if (type == erpLinker_EDI_XML.EDocumentType.InvoiceVAT) return TypyDokumentow_HandloMag.FZ;
            if (type == erpLinker_EDI_XML.EDocumentType.InvoiceBill) return TypyDokumentow_HandloMag.PAi;
            if (type == erpLinker_EDI_XML.EDocumentType.CorrectionVAT) return TypyDokumentow_HandloMag.FS;
            if (type == erpLinker_EDI_XML.EDocumentType.InternalRelease_InternalReceiptOfGoods) return TypyDokumentow_HandloMag.WZ;
            throw new Exception("Typ dokumentu nie został jeszcze zaimplementowany");
        }

        /// <summary>
        /// Puts a delivery address on the document for contractor idKh. It reuses a stored address
        /// that matches, and otherwise adds one to the contractor and looks it up again to get its
        /// id.
        /// </summary>
        private void DodajAdresDostawy(InsERT.SuDokument dok, int idKh, erpLinker_EDI_XML.AddressData addressData)
        {
            InsERT.Kontrahent khMod = null;
            try
            {

                khMod = NormeTor.Klienci.KhManager.Wczytaj(idKh);
                // Poland is the default country. It is replaced only when the file names a
                // different country that can be found among the configured countries.
                int idPanstwo = NormeTor.PobierzPanstwoPL().ID;
                if (!zenrilor.PreEncjeERP.Funkcje.CzyPusty(addressData.Country))
                {
                    string wartoscPlik = addressData.Country;
                    wartoscPlik = zenrilor.PreEncjeERP.Funkcje.PrzelumaczKraj(wartoscPlik).ToLower();
                    // The translated, lower-cased country is tested against four spellings of
                    // Poland. Any other value is compared with each country's name and EU code in
                    // lower case, so "de" matches a country whose KodUE is "DE".
                    if (wartoscPlik != "polska" && wartoscPlik != "pl" && wartoscPlik != "poland" && wartoscPlik != "pl-pl")
                    {
                        Panstwo subPanstwo = NormeTor.Panstwa().Where(p => p.Nazwa.ToLower() == wartoscPlik || p.KodUE.ToLower() == wartoscPlik).FirstOrDefault();
                        if (subPanstwo != null)
                        {
                            idPanstwo = subPanstwo.ID;
                        }
                        else
                        {
                            // An unknown country is only logged as an error, and the address keeps
                            // the Poland id.
                            Worker?.ReportProgress(-1, new zenrilor.PreEncjeERP.WiadomoscLoga("Nie znaleziono Państwa o nazwie lub kodzie: " + addressData.Country, zenrilor.PreEncjeERP.ERodzajInfo.Blad));
                        }
                    }
                }

                 
                // The search covers only this contractor's delivery address ids, so an identical
                // address stored for another contractor never matches.
                List<int> listaIdAdresowDostawy = PobierzAdresyDostawKontrahenta(idKh);
                int idAdresDostawy = ZnajdzAdresDostawy(addressData,idPanstwo,listaIdAdresowDostawy);

                //Pierwsze szukanie adresu dostawy
                if (idAdresDostawy > 0)
                {
                    dok.AdresDostawyId = idAdresDostawy;
                }
                else
                {
                    try
                    {
                        // The new address is not made the default. Saving writes through the
                        // contractor's address collection, and the contractor is closed before the
                        // lookup that follows.
                        InsERT.KhAdresDostawy subNowyAdres = khMod.AdresyDostaw.Dodaj(khMod.Identyfikator);
                        subNowyAdres.Nazwa = NormeTor.Klienci.PobierzNazweKh(addressData);
                        subNowyAdres.Ulica = addressData.Street;
                        subNowyAdres.NrDomu = addressData.StreetNumber;
                        subNowyAdres.KodPocztowy = addressData.PostCode;
                        subNowyAdres.Miejscowosc = addressData.City;
                        subNowyAdres.Panstwo = idPanstwo;
                        subNowyAdres.Telefon = addressData.Phone;
                        subNowyAdres.UstawJakoDomyslny = false;
                        khMod.AdresyDostaw.Zapisz();
                        khMod.Zamknij();


                        // Dodaj returns no id for the saved address, so it is found again by the
                        // same fields. If that search still returns nothing, an exception is
                        // raised.
                        listaIdAdresowDostawy = PobierzAdresyDostawKontrahenta(idKh);
                        idAdresDostawy = ZnajdzAdresDostawy(addressData, idPanstwo, listaIdAdresowDostawy);
                        if(idAdresDostawy > 0)
                        {
                            dok.AdresDostawyId = idAdresDostawy;
                        }
                        else
                        {
                            throw new Exception("Nie znaleziono adresu dostawy mimo, że Subiekt nie zwrócił błędu podczas jego dodawania");
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Błąd dodawania adresu dostawy: " + e.Message);
                    }
                }
                
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The close in finally has its errors ignored. This covers the case where khMod
                // was already closed after saving, and the case where it is still null because
                // Wczytaj failed.
                try
                {
                    khMod.Zamknij();
                }
                catch (Exception)
                {

                    
                }
            }

        }

        /// <summary>
        /// Picks the EDI party that becomes the document's contractor. Purchase-side types
        /// (receipt, external delivery, purchase invoice) use Seller. Sale-side types use Buyer.
        /// Any other type returns null.
        /// </summary>
        private erpLinker_EDI_XML.AddressData PodajKontrahentaDokumentu(erpLinker_EDI_XML.EDocument eDocument)
        {
            // When both Buyer and Seller carry no key data, DeliveryAddress is used for every
            // type, as long as it has a name, company, tax id or e-mail.
            if(CzyPusteDaneKh(eDocument.Buyer) && CzyPusteDaneKh(eDocument.Seller) && !CzyPusteDaneKh(eDocument.DeliveryAddress))
            {
                //Jeżeli nie wypełniliśmy BUYER i SELLER, a wypełniliśmy DELIVERY ADDRESS, to wpisujemy kontrahenta z DELIVERY ADDRESS
                return eDocument.DeliveryAddress;
            }

            if(eDocument.Type == erpLinker_EDI_XML.EDocumentType.Delivery_ReceiptOfGoods) return eDocument.Seller;
            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.DeclarationOfGoodsForSale) return eDocument.Buyer;
            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.ExternalDelivery_ExternalReceiptOfGoods) return eDocument.Seller;
            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.Order) return eDocument.Buyer;
            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.InvoiceVAT) return eDocument.Seller;
            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.InvoiceBill) return eDocument.Buyer;
            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.CorrectionVAT) return eDocument.Buyer;
            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.InternalRelease_InternalReceiptOfGoods) return eDocument.Buyer;
            return null;
        }

        /// <summary>
        /// Returns the id of the first stored address among lista that matches on name, street,
        /// postal code, city and country. It returns -1 when lista is empty, in which case no query
        /// is sent, or when no row matches. House number and phone are not compared.
        /// </summary>
        private int ZnajdzAdresDostawy(erpLinker_EDI_XML.AddressData adres, int idPanstwo, List<int> lista)
        {
            int wynik = -1;
            if (lista.Count > 0)
            {
                // The id list is joined into an SQL IN clause, for example ids 12 and 15 give
                // "(12,15)". The values are ints from PobierzAdresyDostawKontrahenta.
                string subSqlIN = "(" + string.Join(",", lista) + ")".Replace(",)",")");
                // The name is built by the same PobierzNazweKh call used when the address is
                // created, so a newly added address can be found by its name.
                string nazwaKh = NormeTor.Klienci.PobierzNazweKh(adres);
                try
                {
                    ADODB.Recordset rs = new ADODB.Recordset();
                    string sql = "SELECT adrh_Id FROM adr_Historia " +
                                        " WHERE (adrh_Nazwa = ? " +
                                        " AND adrh_Ulica = ?" +
                                        " AND adrh_Kod = ?" +
                                        " AND adrh_Miejscowosc = ?" +
                                        " AND adrh_IdPanstwo = " + idPanstwo + ") " +
                                        " AND adrh_Id IN " + subSqlIN;

                    ADODB.Command cmd = new ADODB.Command();
                    cmd.ActiveConnection = this.SubConn;
                    cmd.CommandText = sql;
                    // The four values bind in this order to the positional ? markers in the query.
                    // A null value is sent as an empty string, and the declared size is at least
                    // 1.
                    foreach (string wartosc in new string[] { nazwaKh, adres.Street, adres.PostCode, adres.City })
                    {
                        string parametr = wartosc ?? "";
                        cmd.Parameters.Append(cmd.CreateParameter("", ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, parametr.Length), parametr));
                    }

                    rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                    rs.Open(cmd, Type.Missing, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, -1);

                    // Only the first row is read. The loop breaks at once, so it acts as a single
                    // check.
                    while (!rs.EOF)
                    {
                        wynik = (int)rs.Fields["adrh_Id"].Value;
                        break;
                    }
                    rs.Close();
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas wyszukiwania adresu dostawy: " + e.Message);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Treats a party as empty when it is null or when first name, last name, company name, tax
        /// id and e-mail are all blank. Street or city alone still count as empty.
        /// </summary>
        private bool CzyPusteDaneKh(erpLinker_EDI_XML.AddressData adres)
        {
            if(adres == null) 
            {
                return true;
            }
            //Sprawdzamy zawsze key-fields - używane we wszystkich typach dokumentów (oprócz Deklaracji, ale je pomijamy w tym IF)   
            if (!string.IsNullOrWhiteSpace(adres.FirstName) || !string.IsNullOrWhiteSpace(adres.LastName) || !string.IsNullOrWhiteSpace(adres.CompanyName) || !string.IsNullOrWhiteSpace(adres.TaxID) || !string.IsNullOrWhiteSpace(adres.Email))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives the name for a one-off service line. It uses the item's Name, falls back to the
        /// SKU when the name is empty and the SKU is not blank, and returns null for a null item.
        /// </summary>
        private string PobierzNazweDlaUslugiJednorazowej(erpLinker_EDI_XML.DocumentItem documentItem)
        {
           if(documentItem == null)
            {
                return null;
            }
            string nazwa = documentItem.Name;
            // When both Name and SKU are empty, the original Name is returned as it is, which may
            // be null or blank.
            if(zenrilor.PreEncjeERP.Funkcje.CzyPusty(nazwa) && !string.IsNullOrWhiteSpace(documentItem.SKU))
            {
                nazwa = documentItem.SKU;
            }
            return nazwa;
        }
    }
}
