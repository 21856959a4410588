using System.Collections.Generic;

namespace zensatia.XMLs.Invoice2
{
    /// <summary>
    /// HBM invoice2: number, dates, supplier and InvoiceLines directly under the root Invoice.
    /// </summary>
    public class Invoice
    {
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string DeliveryDate { get; set; }
        public string DueDate { get; set; }
        public string Currency { get; set; }
        public Supplier Supplier { get; set; }
        public List<InvoiceLine> InvoiceLines { get; set; }
    }

    /// <summary>
    /// Supplier of the invoice.
    /// </summary>
    public class Supplier
    {
        public string Name { get; set; }
        public string VatNumber { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One invoice line; UnitPrice is the net unit price.
    /// </summary>
    public class InvoiceLine
    {
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string UnitPrice { get; set; }
        public string VatRate { get; set; }
    }
}
