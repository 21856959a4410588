using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the order; it needs an order number and at least one line. The customer
        /// becomes the buyer.
        /// </summary>
        public static ErpLinkerDocuments Convert(DocumentOrder3.Order xml)
        {
            if (string.IsNullOrWhiteSpace(xml?.OrderNumber) || !(xml.Lines?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            EDocument dokument = new EDocument
            {
                NumberExternal = xml.OrderNumber,
                CreationDate = xml.OrderDate,
                DeliveryDate = xml.DeliveryDate,
                Currency = xml.Currency,
                Buyer = xml.Customer == null ? null : new AddressData
                {
                    CompanyName = xml.Customer.Name,
                    TaxID = xml.Customer.TaxId,
                    Street = xml.Customer.Street,
                    PostCode = xml.Customer.PostCode,
                    City = xml.Customer.City
                }
            };
            dokument.Summary.Subtotal = Funkcje.PobierzDecimal(xml.TotalNet) ?? 0m;
            dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(xml.TotalGross) ?? 0m;

            foreach (var poz in xml.Lines)
            {
                decimal cena = LiczbaEdi(poz.NetPrice);
                dokument.Items.Add(new DocumentItem
                {
                    SKU = poz.ProductCode,
                    Name = poz.ProductName,
                    Quantity = LiczbaEdi(poz.Quantity),
                    UnitOfMeasure = poz.Unit,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    TaxRate = Funkcje.PobierzDecimal(poz.VatRate)
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }
    }
}
