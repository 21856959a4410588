/*
 * Converts an EDI Document-Order into ErpLinkerDocuments. It builds one document from the header,
 * the buyer and the net total, and maps each line through a lambda.
 */
using System;
using erpLinker_EDI_XML;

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
            // Runs before the plain xml.OrderHeader dereferences below, which depend on this call
            // for input without an order number.
            SprawdzEdi(xml?.OrderHeader?.OrderNumber, xml?.OrderLines?.Count);
            // Seller, VAT total and gross total are passed as null; the buyer goes through the
            // AdresEdi overload for Proman.Party.
            return DokumentyEdi(DokumentEdi(xml.OrderHeader.OrderNumber, xml.OrderHeader.OrderDate, xml.OrderHeader.ExpectedDeliveryDate, null, xml.OrderHeader.OrderCurrency, null, AdresEdi(xml.OrderParties?.Buyer), xml.OrderSummary?.TotalNetAmount, null, null, xml.OrderLines,
                linia =>
                {
                    // One Line without a Line-Item aborts the whole conversion.
                    var poz = linia?.LineItem ?? throw new Exception("Błędny plik XML");
                    // A blank or whitespace supplier code falls back to the EAN, e.g.
                    // SupplierItemCode " " with EAN "123" gives "123".
                    return PozycjaEdi(string.IsNullOrWhiteSpace(poz.SupplierItemCode) ? poz.EAN : poz.SupplierItemCode, poz.ItemDescription, LiczbaEdi(poz.OrderedQuantity), poz.UnitOfMeasure, LiczbaEdi(poz.OrderedUnitNetPrice), poz.TaxRate, null, null);
                }));
        }
    }
}
