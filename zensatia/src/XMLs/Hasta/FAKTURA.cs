using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Hasta
{
    /// <summary>
    /// Root of the Hasta invoice file: a single invoice with both parties. Dates and amounts are
    /// kept as text.
    /// </summary>
    [XmlRoot(ElementName = "FAKTURA")]
    public class FAKTURA
    {
        public string NUMER { get; set; }
        public string DATA_WYSTAWIENIA { get; set; }
        public string DATA_SPRZEDAZY { get; set; }
        public string TERMIN_PLATNOSCI { get; set; }
        public string WALUTA { get; set; }
        public PODMIOT SPRZEDAWCA { get; set; }
        public PODMIOT NABYWCA { get; set; }
        [XmlArrayItem("POZYCJA")]
        public List<POZYCJA> POZYCJE { get; set; }
        public string WARTOSC_NETTO { get; set; }
        public string WARTOSC_VAT { get; set; }
        public string WARTOSC_BRUTTO { get; set; }
    }

    public class PODMIOT
    {
        public string NAZWA { get; set; }
        public string NIP { get; set; }
        public string ULICA { get; set; }
        public string KOD_POCZTOWY { get; set; }
        public string MIASTO { get; set; }
    }

    /// <summary>
    /// One position; STAWKA_VAT is the rate as printed ("23", "zw").
    /// </summary>
    public class POZYCJA
    {
        public string INDEKS { get; set; }
        public string NAZWA { get; set; }
        public string ILOSC { get; set; }
        public string JM { get; set; }
        public string CENA_NETTO { get; set; }
        public string STAWKA_VAT { get; set; }
        public string WARTOSC_NETTO { get; set; }
    }
}
