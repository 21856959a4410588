using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.OracleReportInvoices
{
    /// <summary>
    /// Wortmann's invoices as an Oracle Reports XML report: the groups LIST_G_INVOICE/G_INVOICE and
    /// LIST_G_LINE/G_LINE. WortmannInvoice has the same root INVOICES but no LIST_G_ groups.
    /// </summary>
    public class INVOICES
    {
        [XmlArrayItem("G_INVOICE")] public List<G_INVOICE> LIST_G_INVOICE { get; set; }
    }

    /// <summary>
    /// One invoice with its vendor.
    /// </summary>
    public class G_INVOICE
    {
        public string INVOICE_NUMBER { get; set; }
        public string INVOICE_DATE { get; set; }
        public string CURRENCY_CODE { get; set; }
        public string VENDOR_NAME { get; set; }
        public string VENDOR_TAX_ID { get; set; }
        public string VENDOR_ADDRESS { get; set; }
        public string VENDOR_POSTAL_CODE { get; set; }
        public string VENDOR_CITY { get; set; }
        [XmlArrayItem("G_LINE")] public List<G_LINE> LIST_G_LINE { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class G_LINE
    {
        public string ITEM_NUMBER { get; set; }
        public string DESCRIPTION { get; set; }
        public string QUANTITY { get; set; }
        public string UOM { get; set; }
        public string UNIT_PRICE { get; set; }
        public string TAX_RATE { get; set; }
    }
}
