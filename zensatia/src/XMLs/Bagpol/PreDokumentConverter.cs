using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Bagpol invoice; the seller in the header becomes the client record. An AB file,
        /// which shares the root Root, has no Header, so it is refused here.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Bagpol.Root xml)
        {
            Bagpol.Header h = xml?.Header;
            return DokumentZPliku(h?.Number, h?.Date, null, null, h?.Currency,
                KlientZPliku(null, h?.SellerName, h?.SellerTaxId, h?.SellerStreet, h?.SellerPostCode, h?.SellerCity),
                xml?.Lines?.Select(p => PozycjaZPliku(p.Code, p.Name, p.Quantity, p.Unit, p.NetPrice, p.VatRate)));
        }
    }
}
