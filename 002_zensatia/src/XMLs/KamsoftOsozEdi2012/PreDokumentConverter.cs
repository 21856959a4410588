using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the documents held in the template of a KS-OSOZ EDI 2012 stylesheet.
        /// </summary>
        public static ErpLinkerDocuments Convert(KamsoftOsozEdi2012.Stylesheet xml)
        {
            return Convert(xml?.Template?.Dokumenty);
        }

        /// <summary>
        /// Converts the KS-OSOZ EDI 2012 documents; each needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(KamsoftOsozEdi2012.Dokumenty xml)
        {
            if (!(xml?.Dokument?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            foreach (var dok in xml.Dokument)
            {
                if (string.IsNullOrWhiteSpace(dok?.Numer) || !(dok.Pozycje?.Count > 0))
                {
                    throw new Exception("Błędny plik XML");
                }

                EDocument dokument = new EDocument
                {
                    NumberExternal = dok.Numer,
                    CreationDate = dok.DataWystawienia,
                    DeliveryDate = dok.DataSprzedazy,
                    PaymentDueDate = dok.TerminPlatnosci,
                    Currency = dok.Waluta,
                    Seller = AdresEdi(dok.Sprzedawca),
                    Buyer = AdresEdi(dok.Nabywca)
                };
                dokument.Summary.Subtotal = Funkcje.PobierzDecimal(dok.WartoscNetto) ?? 0m;
                dokument.Summary.Tax = Funkcje.PobierzDecimal(dok.WartoscVat) ?? 0m;
                dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(dok.WartoscBrutto) ?? 0m;

                foreach (var poz in dok.Pozycje)
                {
                    decimal cena = LiczbaEdi(poz.CenaNetto);
                    dokument.Items.Add(new DocumentItem
                    {
                        SKU = poz.KodEAN,
                        Name = poz.Nazwa,
                        Quantity = LiczbaEdi(poz.Ilosc),
                        UnitOfMeasure = poz.Jm,
                        UnitPrice = cena,
                        UnitPriceAfterDiscount = cena,
                        Amount = Funkcje.PobierzDecimal(poz.WartoscNetto) ?? 0m,
                        TaxCode = poz.StawkaVat
                    });
                }
                wynik.Documents.Add(dokument);
            }
            return wynik;
        }

        private static AddressData AdresEdi(KamsoftOsozEdi2012.Kontrahent p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Nazwa,
                TaxID = p.NIP,
                Street = p.Ulica,
                PostCode = p.KodPocztowy,
                City = p.Miejscowosc
            };
        }
    }
}
