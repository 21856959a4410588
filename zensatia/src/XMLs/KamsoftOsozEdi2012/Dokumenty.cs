using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.KamsoftOsozEdi2012
{
    /// <summary>
    /// Root of the KS-OSOZ EDI 2012 file: one or more documents with both parties.
    /// </summary>
    [XmlRoot(ElementName = "Dokumenty")]
    public class Dokumenty
    {
        [XmlElement("Dokument")]
        public List<Dokument> Dokument { get; set; }
    }

    /// <summary>
    /// One document; dates and amounts are kept as text.
    /// </summary>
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
        public string WartoscVat { get; set; }
        public string WartoscBrutto { get; set; }
    }

    public class Kontrahent
    {
        public string Nazwa { get; set; }
        public string NIP { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
    }

    /// <summary>
    /// One position; the product is identified by its EAN code, StawkaVat is the rate as
    /// printed ("8", "zw").
    /// </summary>
    public class Pozycja
    {
        public string KodEAN { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVat { get; set; }
        public string WartoscNetto { get; set; }
    }
}
