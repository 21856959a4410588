using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Diamond
{
    /// <summary>
    /// Diamond invoice: Dokument (number, date, currency), Kontrahent and lines (Wiersze/Wiersz).
    /// </summary>
    public class Faktura
    {
        public Dokument Dokument { get; set; }
        public Kontrahent Kontrahent { get; set; }
        [XmlArrayItem("Wiersz")] public List<Wiersz> Wiersze { get; set; }
    }

    /// <summary>
    /// Number, date and currency of the invoice.
    /// </summary>
    public class Dokument
    {
        public string Numer { get; set; }
        public string Data { get; set; }
        public string Waluta { get; set; }
    }

    /// <summary>
    /// Counterparty of the invoice.
    /// </summary>
    public class Kontrahent
    {
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string Kod { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One line; Cena is the net unit price.
    /// </summary>
    public class Wiersz
    {
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string Cena { get; set; }
        public string Vat { get; set; }
    }
}
