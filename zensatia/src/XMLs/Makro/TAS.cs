using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Makro
{
    /// <summary>
    /// Makro invoice (TAS): a header with the seller, and its articles (ITEMS/ITEM).
    /// </summary>
    public class TAS
    {
        public HEADER HEADER { get; set; }
        [XmlArrayItem("ITEM")] public List<ITEM> ITEMS { get; set; }
    }

    /// <summary>
    /// Number, date, currency and seller.
    /// </summary>
    public class HEADER
    {
        public string INVOICE_NO { get; set; }
        public string INVOICE_DATE { get; set; }
        public string CURRENCY { get; set; }
        public string SELLER_NAME { get; set; }
        public string SELLER_NIP { get; set; }
        public string SELLER_STREET { get; set; }
        public string SELLER_ZIP { get; set; }
        public string SELLER_CITY { get; set; }
    }

    /// <summary>
    /// One article with its net unit price.
    /// </summary>
    public class ITEM
    {
        public string ARTICLE_NO { get; set; }
        public string DESCRIPTION { get; set; }
        public string QUANTITY { get; set; }
        public string UNIT { get; set; }
        public string NET_PRICE { get; set; }
        public string VAT_RATE { get; set; }
    }
}
