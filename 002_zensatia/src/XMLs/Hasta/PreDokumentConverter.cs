using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Hasta invoice; it needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(Hasta.FAKTURA xml)
        {
            if (string.IsNullOrWhiteSpace(xml?.NUMER) || !(xml.POZYCJE?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            EDocument dokument = new EDocument
            {
                NumberExternal = xml.NUMER,
                CreationDate = xml.DATA_WYSTAWIENIA,
                DeliveryDate = xml.DATA_SPRZEDAZY,
                PaymentDueDate = xml.TERMIN_PLATNOSCI,
                Currency = xml.WALUTA,
                Seller = AdresEdi(xml.SPRZEDAWCA),
                Buyer = AdresEdi(xml.NABYWCA)
            };
            dokument.Summary.Subtotal = Funkcje.PobierzDecimal(xml.WARTOSC_NETTO) ?? 0m;
            dokument.Summary.Tax = Funkcje.PobierzDecimal(xml.WARTOSC_VAT) ?? 0m;
            dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(xml.WARTOSC_BRUTTO) ?? 0m;

            foreach (var poz in xml.POZYCJE)
            {
                decimal cena = LiczbaEdi(poz.CENA_NETTO);
                dokument.Items.Add(new DocumentItem
                {
                    SKU = poz.INDEKS,
                    Name = poz.NAZWA,
                    Quantity = LiczbaEdi(poz.ILOSC),
                    UnitOfMeasure = poz.JM,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    Amount = Funkcje.PobierzDecimal(poz.WARTOSC_NETTO) ?? 0m,
                    TaxCode = poz.STAWKA_VAT
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }

        private static AddressData AdresEdi(Hasta.PODMIOT p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.NAZWA,
                TaxID = p.NIP,
                Street = p.ULICA,
                PostCode = p.KOD_POCZTOWY,
                City = p.MIASTO
            };
        }
    }
}
