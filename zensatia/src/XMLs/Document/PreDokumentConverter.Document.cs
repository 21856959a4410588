/*
 * Maps a Distribook document to a PreDokument, with the seller as client and each book item as a
 * position.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Distribook document; the seller becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Document xml)
        {
            // A missing document or Seller leaves every client field null rather than throwing.
            DocumentParty s = xml?.Seller;
            // Issue, sale and payment dates fill the three date slots; the ISBN becomes the
            // product code.
            return DokumentZPliku(xml?.Number, xml?.IssueDate, xml?.SaleDate, xml?.PaymentDate, xml?.Currency,
                KlientZPliku(null, s?.Name, s?.TaxId, s?.Street, s?.PostCode, s?.City),
                xml?.Items?.Select(p => PozycjaZPliku(p.Isbn, p.Title, p.Quantity, p.Unit, p.NetPrice, p.VatRate)));
        }
    }
}
