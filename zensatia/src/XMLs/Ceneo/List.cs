using System.Xml.Serialization;

namespace zensatia.XMLs.Ceneo
{
    /// <summary>
    /// Ceneo order (List holding one Order).
    /// </summary>
    public class List
    {
        public Order Order { get; set; }
    }

    /// <summary>
    /// Number, date, currency, buyer and products (Products/Product).
    /// </summary>
    public class Order
    {
        public string Id { get; set; }
        public string CreatedDate { get; set; }
        public string Currency { get; set; }
        public Customer Customer { get; set; }
        [XmlArrayItem("Product")] public Product[] Products { get; set; }
    }

    /// <summary>
    /// Buyer of the order.
    /// </summary>
    public class Customer
    {
        public string Name { get; set; }
        public string Nip { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One product; Price is the net unit price.
    /// </summary>
    public class Product
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string Price { get; set; }
        public string Vat { get; set; }
    }
}
