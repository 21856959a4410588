using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an HBM invoice2; the supplier becomes the client record. An ALSO invoice, which
        /// shares the root Invoice, has no InvoiceNumber and no InvoiceLines, so it is refused here.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Invoice2.Invoice xml)
        {
            Invoice2.Supplier s = xml?.Supplier;
            return DokumentZPliku(xml?.InvoiceNumber, xml?.InvoiceDate, xml?.DeliveryDate, xml?.DueDate, xml?.Currency,
                KlientZPliku(null, s?.Name, s?.VatNumber, s?.Street, s?.PostalCode, s?.City),
                xml?.InvoiceLines?.Select(p => PozycjaZPliku(p.ItemCode, p.Description, p.Quantity, p.Unit, p.UnitPrice, p.VatRate)));
        }
    }
}
