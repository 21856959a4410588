using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Baselinker
{
    /// <summary>
    /// Root of the Baselinker invoice export; the elements carry the field names of the
    /// Baselinker invoice (getInvoices). Dates and amounts are kept as text.
    /// </summary>
    [XmlRoot(ElementName = "invoices")]
    public class Invoices
    {
        /// <summary>
        /// Each invoice element sits directly under invoices, without a wrapper.
        /// </summary>
        [XmlElement("invoice")]
        public List<Invoice> Invoice { get; set; }
    }

    /// <summary>
    /// One sales invoice; the invoice_* fields describe the buyer.
    /// </summary>
    public class Invoice
    {
        /// <summary>
        /// XmlSerializer matches element names case-sensitively, so these lower-case snake_case
        /// names must match the file exactly.
        /// </summary>
        [XmlElement("number")]
        public string Number { get; set; }
        [XmlElement("date_add")]
        public string DateAdd { get; set; }
        [XmlElement("date_sell")]
        public string DateSell { get; set; }
        [XmlElement("date_pay_to")]
        public string DatePayTo { get; set; }
        [XmlElement("currency")]
        public string Currency { get; set; }
        /// <summary>
        /// The person's name is used only when invoice_company is blank.
        /// </summary>
        [XmlElement("invoice_fullname")]
        public string InvoiceFullname { get; set; }
        [XmlElement("invoice_company")]
        public string InvoiceCompany { get; set; }
        [XmlElement("invoice_nip")]
        public string InvoiceNip { get; set; }
        [XmlElement("invoice_address")]
        public string InvoiceAddress { get; set; }
        [XmlElement("invoice_postcode")]
        public string InvoicePostcode { get; set; }
        [XmlElement("invoice_city")]
        public string InvoiceCity { get; set; }
        /// <summary>
        /// This is the only country field here. The converter passes it as the buyer's Country.
        /// </summary>
        [XmlElement("invoice_country_code")]
        public string InvoiceCountryCode { get; set; }
        /// <summary>
        /// Only the gross total is mapped; this class reads no net total.
        /// </summary>
        [XmlElement("total_price_brutto")]
        public string TotalPriceBrutto { get; set; }
        /// <summary>
        /// Items are read from items as item elements. A missing items element leaves the list
        /// null.
        /// </summary>
        [XmlArray("items"), XmlArrayItem("item")]
        public List<Item> Items { get; set; }
    }

    public class Item
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("sku")]
        public string Sku { get; set; }
        [XmlElement("quantity")]
        public string Quantity { get; set; }
        [XmlElement("price_netto")]
        public string PriceNetto { get; set; }
        [XmlElement("tax_rate")]
        public string TaxRate { get; set; }
    }
}
