using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Delha
{
    /// <summary>
    /// Delha document: a header with the supplier, and its lines (POZYCJE/POZYCJA).
    /// </summary>
    public class DOKUMENT
    {
        public NAGLOWEK NAGLOWEK { get; set; }
        [XmlArrayItem("POZYCJA")] public List<POZYCJA> POZYCJE { get; set; }
    }

    /// <summary>
    /// Number, date, currency and supplier.
    /// </summary>
    public class NAGLOWEK
    {
        public string NUMER { get; set; }
        public string DATA { get; set; }
        public string WALUTA { get; set; }
        public string DOSTAWCA_NAZWA { get; set; }
        public string DOSTAWCA_NIP { get; set; }
        public string DOSTAWCA_ULICA { get; set; }
        public string DOSTAWCA_KOD { get; set; }
        public string DOSTAWCA_MIASTO { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class POZYCJA
    {
        public string INDEKS { get; set; }
        public string NAZWA { get; set; }
        public string ILOSC { get; set; }
        public string JM { get; set; }
        public string CENA_NETTO { get; set; }
        public string VAT { get; set; }
    }
}
