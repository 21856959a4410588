using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.PromonotesCrm
{
    /// <summary>
    /// Invoice from the Promonotes CRM: number, date, currency, customer and products (Products/Product).
    /// </summary>
    public class DocumentInvoice
    {
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string Currency { get; set; }
        public Customer Customer { get; set; }
        [XmlArrayItem("Product")] public List<Product> Products { get; set; }
    }

    /// <summary>
    /// Customer the invoice is issued to.
    /// </summary>
    public class Customer
    {
        public string Name { get; set; }
        public string Nip { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One product with its net unit price.
    /// </summary>
    public class Product
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string Vat { get; set; }
    }
}
