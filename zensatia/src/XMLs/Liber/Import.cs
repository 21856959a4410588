using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Liber
{
    /// <summary>
    /// Liber import file holding one document.
    /// </summary>
    public class Import
    {
        public Dokument Dokument { get; set; }
    }

    /// <summary>
    /// Number, date, currency, counterparty and lines (Pozycje/Pozycja).
    /// </summary>
    public class Dokument
    {
        public string Numer { get; set; }
        public string Data { get; set; }
        public string Waluta { get; set; }
        public Kontrahent Kontrahent { get; set; }
        [XmlArrayItem("Pozycja")] public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Counterparty of the document.
    /// </summary>
    public class Kontrahent
    {
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class Pozycja
    {
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVat { get; set; }
    }
}
