using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an ALSO invoice; the seller becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Also.Invoice xml)
        {
            // ?. lets a file without Header or Seller reach DokumentZPliku with null fields
            // instead of throwing here.
            Also.Header h = xml?.Header;
            Also.Seller s = xml?.Seller;
            // The ALSO seller has no code, so null goes where the Comarch files pass AKRONIM or
            // KOD.
            return DokumentZPliku(h?.InvoiceNo, h?.InvoiceDate, h?.DeliveryDate, h?.DueDate, h?.Currency,
                KlientZPliku(null, s?.Name, s?.VatId, s?.Street, s?.Zip, s?.City),
                xml?.Positions?.Select(p => PozycjaZPliku(p.ArticleNo, p.Description, p.Quantity, p.Unit, p.NetPrice, p.VatPercent)));
        }
    }
}
