using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.SymfoniaEFaktura
{
    /// <summary>
    /// Root of the Symfonia e-invoice file: one or more invoices with both parties.
    /// </summary>
    [XmlRoot(ElementName = "FormatXML")]
    public class FormatXML
    {
        [XmlElement("Dokument")]
        public List<Dokument> Dokument { get; set; }
    }

    /// <summary>
    /// One invoice; dates and amounts are kept as text.
    /// </summary>
    public class Dokument
    {
        public string NumerDokumentu { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
        public Podmiot Sprzedawca { get; set; }
        public Podmiot Nabywca { get; set; }
        [XmlArrayItem("Pozycja")]
        public List<Pozycja> Pozycje { get; set; }
        public string WartoscNetto { get; set; }
        public string WartoscVat { get; set; }
        public string WartoscBrutto { get; set; }
    }

    public class Podmiot
    {
        public string Nazwa { get; set; }
        public string NIP { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
        public string Kraj { get; set; }
    }

    /// <summary>
    /// One position; StawkaVat is the rate as printed ("23", "zw").
    /// </summary>
    public class Pozycja
    {
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVat { get; set; }
        public string WartoscNetto { get; set; }
    }
}
