using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Netkom invoices; each needs a number and at least one item.
        /// </summary>
        public static ErpLinkerDocuments Convert(Netkom.Invoices xml)
        {
            if (!(xml?.Invoice?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            foreach (var faktura in xml.Invoice)
            {
                if (string.IsNullOrWhiteSpace(faktura?.Number) || !(faktura.Items?.Count > 0))
                {
                    throw new Exception("Błędny plik XML");
                }

                EDocument dokument = new EDocument
                {
                    NumberExternal = faktura.Number,
                    CreationDate = faktura.IssueDate,
                    DeliveryDate = faktura.SaleDate,
                    PaymentDueDate = faktura.PaymentDate,
                    Currency = faktura.Currency,
                    Seller = AdresEdi(faktura.Seller),
                    Buyer = AdresEdi(faktura.Buyer)
                };
                dokument.Summary.Subtotal = Funkcje.PobierzDecimal(faktura.NetTotal) ?? 0m;
                dokument.Summary.Tax = Funkcje.PobierzDecimal(faktura.VatTotal) ?? 0m;
                dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(faktura.GrossTotal) ?? 0m;

                foreach (var poz in faktura.Items)
                {
                    decimal cena = LiczbaEdi(poz.NetPrice);
                    dokument.Items.Add(new DocumentItem
                    {
                        SKU = poz.Code,
                        Name = poz.Name,
                        Quantity = LiczbaEdi(poz.Quantity),
                        UnitOfMeasure = poz.Unit,
                        UnitPrice = cena,
                        UnitPriceAfterDiscount = cena,
                        Amount = Funkcje.PobierzDecimal(poz.NetValue) ?? 0m,
                        TaxRate = Funkcje.PobierzDecimal(poz.VatRate)
                    });
                }
                wynik.Documents.Add(dokument);
            }
            return wynik;
        }

        private static AddressData AdresEdi(Netkom.Party p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Name,
                TaxID = p.TaxId,
                Street = p.Street,
                PostCode = p.PostCode,
                City = p.City,
                Country = p.Country
            };
        }
    }
}
