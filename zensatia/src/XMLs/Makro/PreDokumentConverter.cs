using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Makro invoice; the seller in the header becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Makro.TAS xml)
        {
            Makro.HEADER h = xml?.HEADER;
            return DokumentZPliku(h?.INVOICE_NO, h?.INVOICE_DATE, null, null, h?.CURRENCY,
                KlientZPliku(null, h?.SELLER_NAME, h?.SELLER_NIP, h?.SELLER_STREET, h?.SELLER_ZIP, h?.SELLER_CITY),
                xml?.ITEMS?.Select(p => PozycjaZPliku(p.ARTICLE_NO, p.DESCRIPTION, p.QUANTITY, p.UNIT, p.NET_PRICE, p.VAT_RATE)));
        }
    }
}
