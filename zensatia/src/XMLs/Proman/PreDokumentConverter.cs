/*
 * Turns a Proman Document-Invoice into ErpLinkerDocuments. The header and summary fill one EDI
 * document, seller and buyer become AddressData, and a lambda maps each line to a position.
 * Quantity and unit price go through LiczbaEdi, and the line net amount goes through KwotaEdi.
 */
using System;
using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Proman Document-Invoice; it needs an invoice number and at least one line.
        /// </summary>
        public static ErpLinkerDocuments Convert(Proman.DocumentInvoice xml)
        {
            // This runs before the unguarded reads of xml.InvoiceHeader below. A missing header or
            // missing lines reach it as nulls, not as an exception at this point.
            SprawdzEdi(xml?.InvoiceHeader?.InvoiceNumber, xml?.InvoiceLines?.Count);
            var naglowek = xml.InvoiceHeader;
            return DokumentyEdi(DokumentEdi(naglowek.InvoiceNumber, naglowek.InvoiceDate, naglowek.SalesDate, naglowek.InvoicePaymentDueDate, naglowek.InvoiceCurrency, AdresEdi(xml.InvoiceParties?.Seller), AdresEdi(xml.InvoiceParties?.Buyer), xml.InvoiceSummary?.TotalNetAmount, xml.InvoiceSummary?.TotalTaxAmount, xml.InvoiceSummary?.TotalGrossAmount, xml.InvoiceLines,
                linia =>
                {
                    // A Line with no Line-Item stops the whole conversion instead of being
                    // skipped.
                    var poz = linia?.LineItem ?? throw new Exception("Błędny plik XML");
                    // For example, SupplierItemCode "  " with EAN "123" gives "123". TaxRate fills
                    // the sixth argument and null fills the seventh, the reverse of the Symfonia
                    // mapping.
                    return PozycjaEdi(string.IsNullOrWhiteSpace(poz.SupplierItemCode) ? poz.EAN : poz.SupplierItemCode, poz.ItemDescription, LiczbaEdi(poz.InvoiceQuantity), poz.UnitOfMeasure, LiczbaEdi(poz.InvoiceUnitNetPrice), poz.TaxRate, null, KwotaEdi(poz.NetAmount));
                }));
        }

        private static AddressData AdresEdi(Proman.Party p)
        {
            // A null party yields a null address.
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
