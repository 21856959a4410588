/*
 * XML-serializable shape of the MD Prefabrykacja file: an EDocument root with header text, Seller
 * and Buyer parties, a list of items and a Summary of three totals, every value kept as a string.
 * The MD Prefabrykacja converter parses item quantity and unit price strictly, and item amount and
 * the totals leniently.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.MDPrefabrykacja
{
    /// <summary>
    /// Root of the MD Prefabrykacja file: a single document named as an EDI document, without
    /// the ErpLinkerDocuments wrapper. Dates and amounts are kept as text.
    /// </summary>
    [XmlRoot(ElementName = "EDocument")]
    public class EDocument
    {
        /// <summary>
        /// Must be non-blank, or SprawdzEdi rejects the file.
        /// </summary>
        public string NumberExternal { get; set; }
        public string CreationDate { get; set; }
        public string DeliveryDate { get; set; }
        public string PaymentDueDate { get; set; }
        public string Currency { get; set; }
        public Kontrahent Buyer { get; set; }
        public Kontrahent Seller { get; set; }
        /// <summary>
        /// Each DocumentItem element inside Items becomes one Pozycja; an absent or empty list
        /// makes SprawdzEdi reject the file.
        /// </summary>
        [XmlArrayItem("DocumentItem")]
        public List<Pozycja> Items { get; set; }
        public Podsumowanie Summary { get; set; }
    }

    public class Kontrahent
    {
        public string CompanyName { get; set; }
        public string TaxID { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }

    public class Pozycja
    {
        public string SKU { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Quantity and UnitPrice go through LiczbaEdi, which throws on missing or unparsable text
        /// and so rejects the whole file.
        /// </summary>
        public string Quantity { get; set; }
        public string UnitOfMeasure { get; set; }
        public string UnitPrice { get; set; }
        public string TaxRate { get; set; }
        /// <summary>
        /// Missing or unparsable text becomes zero through KwotaEdi.
        /// </summary>
        public string Amount { get; set; }
    }

    public class Podsumowanie
    {
        public string Subtotal { get; set; }
        public string Tax { get; set; }
        public string TotalWithTax { get; set; }
    }
}
