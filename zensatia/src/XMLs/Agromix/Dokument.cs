using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Agromix
{
    /// <summary>
    /// Root of the Agromix file: a single document with both parties. Dates and amounts are
    /// kept as text.
    /// </summary>
    [XmlRoot(ElementName = "Dokument")]
    public class Dokument
    {
        public string Numer { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
        public Kontrahent Sprzedawca { get; set; }
        public Kontrahent Nabywca { get; set; }
        [XmlArrayItem("Pozycja")]
        public List<Pozycja> Pozycje { get; set; }
        public string WartoscNetto { get; set; }
        public string WartoscBrutto { get; set; }
    }

    public class Kontrahent
    {
        public string Nazwa { get; set; }
        public string NIP { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One position; StawkaVat is the rate as printed ("23", "zw").
    /// </summary>
    public class Pozycja
    {
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVat { get; set; }
        public string WartoscNetto { get; set; }
    }
}
