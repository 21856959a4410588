using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.ISDOC_CZ
{
    /// <summary>
    /// ISDOC invoice (Czech standard, ISDOC 6 namespace), with only the elements the converter
    /// reads. Amounts are kept as text; the …Field views parse them, missing or unreadable as 0.
    /// </summary>
    [XmlRoot(Namespace = Ns)]
    [XmlType(Namespace = Ns)]
    public class Invoice
    {
        public const string Ns = "http://isdoc.cz/namespace/2013";

        public string ID { get; set; }
        public string IssueDate { get; set; }
        public string TaxPointDate { get; set; }
        public AccountingSupplierParty AccountingSupplierParty { get; set; }
        public InvoiceLines InvoiceLines { get; set; }
        public LegalMonetaryTotal LegalMonetaryTotal { get; set; }
        public PaymentMeans PaymentMeans { get; set; }
    }

    /// <summary>
    /// Supplier of the invoice.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class AccountingSupplierParty
    {
        public Party Party { get; set; }
    }

    /// <summary>
    /// Name, tax number and address of a party.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class Party
    {
        public PartyName PartyName { get; set; }
        public PartyTaxScheme PartyTaxScheme { get; set; }
        public PostalAddress PostalAddress { get; set; }
    }

    /// <summary>
    /// Name of a party.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class PartyName
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Tax registration of a party; CompanyID is its tax number.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class PartyTaxScheme
    {
        public string CompanyID { get; set; }
    }

    /// <summary>
    /// Postal address of a party.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class PostalAddress
    {
        public string StreetName { get; set; }
        public string BuildingNumber { get; set; }
        public string CityName { get; set; }
        public string PostalZone { get; set; }
        public Country Country { get; set; }
    }

    /// <summary>
    /// Country of an address as its ISO code.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class Country
    {
        public string IdentificationCode { get; set; }
    }

    /// <summary>
    /// The invoice lines.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class InvoiceLines
    {
        [XmlElement("InvoiceLine")] public List<InvoiceLine> InvoiceLine { get; set; }
    }

    /// <summary>
    /// One invoice line: quantity, net unit price (UnitPrice), VAT rate and item.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class InvoiceLine
    {
        public string ID { get; set; }
        public InvoicedQuantity InvoicedQuantity { get; set; }
        public string UnitPrice { get; set; }
        [XmlIgnore] public decimal UnitPriceField => zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(UnitPrice) ?? 0;
        public ClassifiedTaxCategory ClassifiedTaxCategory { get; set; }
        public Item Item { get; set; }
    }

    /// <summary>
    /// Quantity as the element text, with the unit in the unitCode attribute.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class InvoicedQuantity
    {
        [XmlAttribute("unitCode")] public string UnitCode { get; set; }
        [XmlText] public string Text { get; set; }
        [XmlIgnore] public decimal TextField => zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(Text) ?? 0;
    }

    /// <summary>
    /// VAT category of a line; Percent is its rate.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class ClassifiedTaxCategory
    {
        public string Percent { get; set; }
    }

    /// <summary>
    /// Item of a line: description and catalogue code.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class Item
    {
        public string Description { get; set; }
        public CatalogueItemIdentification CatalogueItemIdentification { get; set; }
    }

    /// <summary>
    /// Catalogue code of an item.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class CatalogueItemIdentification
    {
        public string ID { get; set; }
    }

    /// <summary>
    /// Totals of the invoice; only the gross total is read.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class LegalMonetaryTotal
    {
        public string TaxInclusiveAmount { get; set; }
        [XmlIgnore] public decimal TaxInclusiveAmountField => zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(TaxInclusiveAmount) ?? 0;
    }

    /// <summary>
    /// Payments of the invoice.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class PaymentMeans
    {
        [XmlElement("Payment")] public List<Payment> Payment { get; set; }
    }

    /// <summary>
    /// One payment with its details.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class Payment
    {
        public Details Details { get; set; }
    }

    /// <summary>
    /// Payment details; only the due date is read.
    /// </summary>
    [XmlType(Namespace = Invoice.Ns)]
    public class Details
    {
        public string PaymentDueDate { get; set; }
    }
}
