using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the MD Prefabrykacja document; it needs an external number and at least one
        /// item.
        /// </summary>
        public static ErpLinkerDocuments Convert(MDPrefabrykacja.EDocument xml)
        {
            if (string.IsNullOrWhiteSpace(xml?.NumberExternal) || !(xml.Items?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            EDocument dokument = new EDocument
            {
                NumberExternal = xml.NumberExternal,
                CreationDate = xml.CreationDate,
                DeliveryDate = xml.DeliveryDate,
                PaymentDueDate = xml.PaymentDueDate,
                Currency = xml.Currency,
                Buyer = AdresEdi(xml.Buyer),
                Seller = AdresEdi(xml.Seller)
            };
            dokument.Summary.Subtotal = Funkcje.PobierzDecimal(xml.Summary?.Subtotal) ?? 0m;
            dokument.Summary.Tax = Funkcje.PobierzDecimal(xml.Summary?.Tax) ?? 0m;
            dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(xml.Summary?.TotalWithTax) ?? 0m;

            foreach (var poz in xml.Items)
            {
                decimal cena = LiczbaEdi(poz.UnitPrice);
                dokument.Items.Add(new DocumentItem
                {
                    SKU = poz.SKU,
                    Name = poz.Name,
                    Quantity = LiczbaEdi(poz.Quantity),
                    UnitOfMeasure = poz.UnitOfMeasure,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    Amount = Funkcje.PobierzDecimal(poz.Amount) ?? 0m,
                    TaxRate = Funkcje.PobierzDecimal(poz.TaxRate)
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }

        private static AddressData AdresEdi(MDPrefabrykacja.Kontrahent p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.CompanyName,
                TaxID = p.TaxID,
                Street = p.Street,
                PostCode = p.PostCode,
                City = p.City,
                Country = p.Country
            };
        }
    }
}
