using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.TelForceOne
{
    /// <summary>
    /// TelForceOne exchange file holding one document.
    /// </summary>
    public class WYMIANA_DANYCH
    {
        public DOKUMENT DOKUMENT { get; set; }
    }

    /// <summary>
    /// Document header, counterparty and lines (POZYCJE/POZYCJA).
    /// </summary>
    public class DOKUMENT
    {
        public string NUMER { get; set; }
        public string DATA_WYSTAWIENIA { get; set; }
        public string WALUTA { get; set; }
        public KONTRAHENT KONTRAHENT { get; set; }
        [XmlArrayItem("POZYCJA")] public List<POZYCJA> POZYCJE { get; set; }
    }

    /// <summary>
    /// Counterparty of the document.
    /// </summary>
    public class KONTRAHENT
    {
        public string NAZWA { get; set; }
        public string NIP { get; set; }
        public string ULICA { get; set; }
        public string KOD_POCZTOWY { get; set; }
        public string MIEJSCOWOSC { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class POZYCJA
    {
        public string KOD { get; set; }
        public string NAZWA { get; set; }
        public string ILOSC { get; set; }
        public string JM { get; set; }
        public string CENA_NETTO { get; set; }
        public string STAWKA_VAT { get; set; }
    }
}
