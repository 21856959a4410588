using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.WortmannInvoice
{
    /// <summary>
    /// Wortmann invoice: one INVOICE with envelope, header and lines. OracleReportInvoices, tried
    /// earlier, has the same root INVOICES.
    /// </summary>
    public class INVOICES
    {
        public INVOICE INVOICE { get; set; }
    }

    /// <summary>
    /// The invoice: envelope, header and lines.
    /// </summary>
    public class INVOICE
    {
        public ENVELOPE ENVELOPE { get; set; }
        public HEADER HEADER { get; set; }
        public LINES LINES { get; set; }
    }

    /// <summary>
    /// Number and date (yyyyMMdd) of the document, purchase currency and shipping address.
    /// </summary>
    public class HEADER
    {
        public string DOCUMENT_ID { get; set; }
        public string DOCUMENT_DATE { get; set; }
        public BUY BUY { get; set; }
        public SHIPMENT SHIPMENT { get; set; }
    }

    /// <summary>
    /// Purchase data; only the currency is read.
    /// </summary>
    public class BUY
    {
        public string CURRENCY { get; set; }
    }

    /// <summary>
    /// Shipment of the invoice.
    /// </summary>
    public class SHIPMENT
    {
        public ADDRESS ADDRESS { get; set; }
    }

    /// <summary>
    /// Delivery address of the shipment.
    /// </summary>
    public class ADDRESS
    {
        public string NAME1 { get; set; }
        public string ADDRESS1 { get; set; }
        public string CONTACT_PERSON { get; set; }
        public string POSTCODE { get; set; }
        public string CITY { get; set; }
    }

    /// <summary>
    /// Summary and lines (LINE repeated without a wrapper element).
    /// </summary>
    public class LINES
    {
        public SUMMARY SUMMARY { get; set; }
        [XmlElement("LINE")] public List<LINE> LINE { get; set; }
    }

    /// <summary>
    /// Net and gross totals of the invoice.
    /// </summary>
    public class SUMMARY
    {
        public string INVOICE_AMOUNT { get; set; }
        public string INVOICE_AMOUNT_INCL_VAT { get; set; }
    }

    /// <summary>
    /// One line: item number, unit, net price, VAT rate and quantity.
    /// </summary>
    public class LINE
    {
        public string ITEM_NO { get; set; }
        public string UNIT { get; set; }
        public string ITEM_PRICE { get; set; }
        public string VAT_PERCENT { get; set; }
        public string QUANTITY { get; set; }
    }
}
