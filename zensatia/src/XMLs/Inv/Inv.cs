using System.Collections.Generic;

namespace zensatia.XMLs.Inv
{
    /// <summary>
    /// Short invoice file Inv: number, dates, seller and items.
    /// </summary>
    public class Inv
    {
        public string No { get; set; }
        public string Date { get; set; }
        public string SaleDate { get; set; }
        public string DueDate { get; set; }
        public string Cur { get; set; }
        public Seller Seller { get; set; }
        public List<Item> Items { get; set; }
    }

    /// <summary>
    /// Seller of the invoice.
    /// </summary>
    public class Seller
    {
        public string Name { get; set; }
        public string TaxNo { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One item; Price is the net unit price.
    /// </summary>
    public class Item
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Qty { get; set; }
        public string Unit { get; set; }
        public string Price { get; set; }
        public string Vat { get; set; }
    }
}
