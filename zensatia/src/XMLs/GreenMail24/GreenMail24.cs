using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
    /// <summary>
    /// GreenMail24 order: number, date, the ordering client and the ordered products.
    /// </summary>
    public class GreenMail24
    {
        public string Numer { get; set; }
        public string Data { get; set; }
        public string Waluta { get; set; }
        public GreenMail24Klient Klient { get; set; }
        [XmlArrayItem("Produkt")]
        public List<GreenMail24Produkt> Produkty { get; set; }
    }

    /// <summary>
    /// The ordering client; Login is its symbol.
    /// </summary>
    public class GreenMail24Klient
    {
        public string Login { get; set; }
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One ordered product; Cena is the net unit price.
    /// </summary>
    public class GreenMail24Produkt
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string Cena { get; set; }
        public string Vat { get; set; }
    }
}
