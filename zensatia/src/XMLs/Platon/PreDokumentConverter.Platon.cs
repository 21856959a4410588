/*
 * Maps a Platon DocumentInvoice into one PreDokument: number, dates and currency from the header,
 * the client record from the seller, and one line from each LineItem.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Platon invoice; the seller becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Platon.DocumentInvoice xml)
        {
            Platon.InvoiceHeader h = xml?.InvoiceHeader;
            Platon.Party s = xml?.InvoiceParties?.Seller;
            // SalesDate fills the delivery date argument. A Line without its LineItem has neither
            // code nor name, so PozycjaZPliku throws and rejects the file.
            return DokumentZPliku(h?.InvoiceNumber, h?.InvoiceDate, h?.SalesDate, h?.InvoicePaymentDueDate, h?.InvoiceCurrency,
                KlientZPliku(null, s?.Name, s?.TaxID, s?.StreetAndNumber, s?.PostalCode, s?.CityName),
                xml?.InvoiceLines?.Select(l => PozycjaZPliku(l.LineItem?.SupplierItemCode, l.LineItem?.ItemDescription, l.LineItem?.InvoiceQuantity, l.LineItem?.UnitOfMeasure, l.LineItem?.InvoiceUnitNetPrice, l.LineItem?.TaxRate)));
        }
    }
}
