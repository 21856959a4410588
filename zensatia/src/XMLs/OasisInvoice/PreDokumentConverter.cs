/*
 * Maps one Oasis invoice into a PreDokument through the shared file helpers, with the seller as
 * the client record.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an Oasis invoice; the seller becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(OasisInvoice.OasisInvoice xml)
        {
            OasisInvoice.Seller s = xml?.Seller;
            // The file has no sale or due date, so both are null; a null xml still reaches
            // DokumentZPliku, which throws on the missing number.
            return DokumentZPliku(xml?.InvoiceNumber, xml?.InvoiceDate, null, null, xml?.Currency,
                KlientZPliku(null, s?.Name, s?.VatId, s?.Street, s?.PostCode, s?.City),
                xml?.Lines?.Select(p => PozycjaZPliku(p.Sku, p.Description, p.Quantity, p.Unit, p.UnitNetPrice, p.VatRate)));
        }
    }
}
