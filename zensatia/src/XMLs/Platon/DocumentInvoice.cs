using System.Collections.Generic;

namespace zensatia.XMLs.Platon
{
    /// <summary>
    /// Platon invoice: header, parties and lines, named as in the EDI Document-Invoice but without
    /// its hyphens (the hyphenated file is the EDI chain's Proman format).
    /// </summary>
    public class DocumentInvoice
    {
        public InvoiceHeader InvoiceHeader { get; set; }
        public InvoiceParties InvoiceParties { get; set; }
        public List<Line> InvoiceLines { get; set; }
    }

    /// <summary>
    /// Number, dates and currency of the invoice.
    /// </summary>
    public class InvoiceHeader
    {
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string SalesDate { get; set; }
        public string InvoiceCurrency { get; set; }
        public string InvoicePaymentDueDate { get; set; }
    }

    /// <summary>
    /// The parties of the invoice; only the seller is read.
    /// </summary>
    public class InvoiceParties
    {
        public Party Seller { get; set; }
    }

    /// <summary>
    /// A party with its tax number and address.
    /// </summary>
    public class Party
    {
        public string TaxID { get; set; }
        public string Name { get; set; }
        public string StreetAndNumber { get; set; }
        public string CityName { get; set; }
        public string PostalCode { get; set; }
    }

    /// <summary>
    /// Wrapper of one invoice line.
    /// </summary>
    public class Line
    {
        public LineItem LineItem { get; set; }
    }

    /// <summary>
    /// One invoice line; InvoiceUnitNetPrice is the net unit price.
    /// </summary>
    public class LineItem
    {
        public string SupplierItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string InvoiceQuantity { get; set; }
        public string UnitOfMeasure { get; set; }
        public string InvoiceUnitNetPrice { get; set; }
        public string TaxRate { get; set; }
    }
}
