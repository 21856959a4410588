using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.MarkoBabyProducts
{
    /// <summary>
    /// Marko Baby product list of an order: number and date at the root, no counterparty.
    /// </summary>
    public class PRODUCTS
    {
        public string ORDER_NUMBER { get; set; }
        public string ORDER_DATE { get; set; }
        [XmlElement("PRODUCT")] public List<PRODUCT> PRODUCT { get; set; }
    }

    /// <summary>
    /// One product with its net unit price.
    /// </summary>
    public class PRODUCT
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string QUANTITY { get; set; }
        public string UNIT { get; set; }
        public string PRICE_NET { get; set; }
        public string VAT { get; set; }
    }
}
