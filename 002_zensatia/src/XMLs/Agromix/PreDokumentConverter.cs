using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Agromix document; it needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(Agromix.Dokument xml)
        {
            if (string.IsNullOrWhiteSpace(xml?.Numer) || !(xml.Pozycje?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            EDocument dokument = new EDocument
            {
                NumberExternal = xml.Numer,
                CreationDate = xml.DataWystawienia,
                DeliveryDate = xml.DataSprzedazy,
                PaymentDueDate = xml.TerminPlatnosci,
                Currency = xml.Waluta,
                Seller = AdresEdi(xml.Sprzedawca),
                Buyer = AdresEdi(xml.Nabywca)
            };
            dokument.Summary.Subtotal = Funkcje.PobierzDecimal(xml.WartoscNetto) ?? 0m;
            dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(xml.WartoscBrutto) ?? 0m;

            foreach (var poz in xml.Pozycje)
            {
                decimal cena = LiczbaEdi(poz.CenaNetto);
                dokument.Items.Add(new DocumentItem
                {
                    SKU = poz.Indeks,
                    Name = poz.Nazwa,
                    Quantity = LiczbaEdi(poz.Ilosc),
                    UnitOfMeasure = poz.Jm,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    Amount = Funkcje.PobierzDecimal(poz.WartoscNetto) ?? 0m,
                    TaxCode = poz.StawkaVat
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }

        private static AddressData AdresEdi(Agromix.Kontrahent p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Nazwa,
                TaxID = p.NIP,
                Street = p.Ulica,
                PostCode = p.KodPocztowy,
                City = p.Miasto
            };
        }
    }
}
