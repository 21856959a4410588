using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Marko Baby product list; the file names no counterparty, so Klient stays null.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(MarkoBabyProducts.PRODUCTS xml)
        {
            return DokumentZPliku(xml?.ORDER_NUMBER, xml?.ORDER_DATE, null, null, null, null,
                xml?.PRODUCT?.Select(p => PozycjaZPliku(p.CODE, p.NAME, p.QUANTITY, p.UNIT, p.PRICE_NET, p.VAT)));
        }
    }
}
