/*
 * XML-serializable shape of the Netkom file: an Invoices root with repeated Invoice elements, each
 * holding header text, Seller and Buyer parties, an Items list and three totals, all as strings.
 * Netkom's converter turns each Invoice into one EDI document.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Netkom
{
    /// <summary>
    /// Root of the Netkom invoice file: one or more invoices with both parties.
    /// </summary>
    [XmlRoot(ElementName = "Invoices")]
    public class Invoices
    {
        /// <summary>
        /// XmlElement places Invoice elements directly under the root with no wrapper; a file with
        /// none makes DokumentyEdi reject it.
        /// </summary>
        [XmlElement("Invoice")]
        public List<Invoice> Invoice { get; set; }
    }

    /// <summary>
    /// One invoice; dates and amounts are kept as text.
    /// </summary>
    public class Invoice
    {
        public string Number { get; set; }
        public string IssueDate { get; set; }
        public string SaleDate { get; set; }
        public string PaymentDate { get; set; }
        public string Currency { get; set; }
        public Party Seller { get; set; }
        public Party Buyer { get; set; }
        [XmlArrayItem("Item")]
        public List<Item> Items { get; set; }
        /// <summary>
        /// NetTotal, VatTotal and GrossTotal may be missing: KwotaEdi turns absent or unparsable
        /// text into zero.
        /// </summary>
        public string NetTotal { get; set; }
        public string VatTotal { get; set; }
        public string GrossTotal { get; set; }
    }

    public class Party
    {
        public string Name { get; set; }
        public string TaxId { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }

    public class Item
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Quantity and NetPrice must parse; LiczbaEdi throws otherwise, rejecting the whole file,
        /// not only this invoice.
        /// </summary>
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string VatRate { get; set; }
        public string NetValue { get; set; }
    }
}
