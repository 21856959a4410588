using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Hydro invoice; the seller becomes the client record. Its Number at the root
        /// differs from the Invoice2 and Also invoices that share the root Invoice.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(InvoiceHydro.Invoice xml)
        {
            InvoiceHydro.Seller s = xml?.Seller;
            return DokumentZPliku(xml?.Number, xml?.IssueDate, null, null, xml?.Currency,
                KlientZPliku(null, s?.Name, s?.TaxNumber, s?.Street, s?.PostCode, s?.City),
                xml?.Positions?.Select(p => PozycjaZPliku(p.Index, p.Name, p.Quantity, p.Unit, p.NetPrice, p.Vat)));
        }
    }
}
