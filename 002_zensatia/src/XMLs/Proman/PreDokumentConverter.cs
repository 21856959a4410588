using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Proman Document-Invoice; it needs an invoice number and at least one line.
        /// </summary>
        public static ErpLinkerDocuments Convert(Proman.DocumentInvoice xml)
        {
            if (string.IsNullOrWhiteSpace(xml?.InvoiceHeader?.InvoiceNumber) || !(xml.InvoiceLines?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            EDocument dokument = new EDocument
            {
                NumberExternal = xml.InvoiceHeader.InvoiceNumber,
                CreationDate = xml.InvoiceHeader.InvoiceDate,
                DeliveryDate = xml.InvoiceHeader.SalesDate,
                PaymentDueDate = xml.InvoiceHeader.InvoicePaymentDueDate,
                Currency = xml.InvoiceHeader.InvoiceCurrency,
                Seller = AdresEdi(xml.InvoiceParties?.Seller),
                Buyer = AdresEdi(xml.InvoiceParties?.Buyer)
            };
            dokument.Summary.Subtotal = Funkcje.PobierzDecimal(xml.InvoiceSummary?.TotalNetAmount) ?? 0m;
            dokument.Summary.Tax = Funkcje.PobierzDecimal(xml.InvoiceSummary?.TotalTaxAmount) ?? 0m;
            dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(xml.InvoiceSummary?.TotalGrossAmount) ?? 0m;

            foreach (var linia in xml.InvoiceLines)
            {
                var poz = linia?.LineItem ?? throw new Exception("Błędny plik XML");
                decimal cena = LiczbaEdi(poz.InvoiceUnitNetPrice);
                dokument.Items.Add(new DocumentItem
                {
                    SKU = string.IsNullOrWhiteSpace(poz.SupplierItemCode) ? poz.EAN : poz.SupplierItemCode,
                    Name = poz.ItemDescription,
                    Quantity = LiczbaEdi(poz.InvoiceQuantity),
                    UnitOfMeasure = poz.UnitOfMeasure,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    Amount = Funkcje.PobierzDecimal(poz.NetAmount) ?? 0m,
                    TaxRate = Funkcje.PobierzDecimal(poz.TaxRate)
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }

        private static AddressData AdresEdi(Proman.Party p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Name,
                TaxID = p.TaxID,
                Street = p.StreetAndNumber,
                PostCode = p.PostalCode,
                City = p.CityName,
                Country = p.Country
            };
        }
    }
}
