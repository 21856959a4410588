using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Document-Order; it needs an order number and at least one line. The
        /// ordering party becomes the buyer.
        /// </summary>
        public static ErpLinkerDocuments Convert(DocumentOrder2.DocumentOrder xml)
        {
            if (string.IsNullOrWhiteSpace(xml?.OrderHeader?.OrderNumber) || !(xml.OrderLines?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            var kupujacy = xml.OrderParties?.Buyer;
            EDocument dokument = new EDocument
            {
                NumberExternal = xml.OrderHeader.OrderNumber,
                CreationDate = xml.OrderHeader.OrderDate,
                DeliveryDate = xml.OrderHeader.ExpectedDeliveryDate,
                Currency = xml.OrderHeader.OrderCurrency,
                Buyer = kupujacy == null ? null : new AddressData
                {
                    CompanyName = kupujacy.Name,
                    TaxID = kupujacy.TaxID,
                    Street = kupujacy.StreetAndNumber,
                    PostCode = kupujacy.PostalCode,
                    City = kupujacy.CityName,
                    Country = kupujacy.Country
                }
            };
            dokument.Summary.Subtotal = Funkcje.PobierzDecimal(xml.OrderSummary?.TotalNetAmount) ?? 0m;

            foreach (var linia in xml.OrderLines)
            {
                var poz = linia?.LineItem ?? throw new Exception("Błędny plik XML");
                decimal cena = LiczbaEdi(poz.OrderedUnitNetPrice);
                dokument.Items.Add(new DocumentItem
                {
                    SKU = string.IsNullOrWhiteSpace(poz.SupplierItemCode) ? poz.EAN : poz.SupplierItemCode,
                    Name = poz.ItemDescription,
                    Quantity = LiczbaEdi(poz.OrderedQuantity),
                    UnitOfMeasure = poz.UnitOfMeasure,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    TaxRate = Funkcje.PobierzDecimal(poz.TaxRate)
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }
    }
}
