using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.KamsoftXsl
{
    /// <summary>
    /// Kamsoft invoice in its XSL-ready layout: the values are attributes, the lines repeated
    /// Pozycja elements.
    /// </summary>
    public class KamsoftXsl
    {
        [XmlAttribute]
        public string Numer { get; set; }
        [XmlAttribute]
        public string DataWystawienia { get; set; }
        [XmlAttribute]
        public string DataSprzedazy { get; set; }
        [XmlAttribute]
        public string TerminPlatnosci { get; set; }
        public Dostawca Dostawca { get; set; }
        [XmlElement("Pozycja")]
        public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Supplier of the invoice.
    /// </summary>
    public class Dostawca
    {
        [XmlAttribute]
        public string Nazwa { get; set; }
        [XmlAttribute]
        public string NIP { get; set; }
        [XmlAttribute]
        public string Ulica { get; set; }
        [XmlAttribute]
        public string KodPocztowy { get; set; }
        [XmlAttribute]
        public string Miejscowosc { get; set; }
    }

    /// <summary>
    /// One line; CenaNetto is the net unit price.
    /// </summary>
    public class Pozycja
    {
        [XmlAttribute]
        public string Kod { get; set; }
        [XmlAttribute]
        public string Nazwa { get; set; }
        [XmlAttribute]
        public string Ilosc { get; set; }
        [XmlAttribute]
        public string Jm { get; set; }
        [XmlAttribute]
        public string CenaNetto { get; set; }
        [XmlAttribute]
        public string Vat { get; set; }
    }
}
