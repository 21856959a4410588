using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.BRStalco
{
    /// <summary>
    /// Root of the BR Stalco delivery note (WZ): the issuing supplier, the recipient and the
    /// released positions. Dates and amounts are kept as text. Both parties have the shape of the
    /// Hasta party.
    /// </summary>
    [XmlRoot(ElementName = "DOKUMENT_WZ")]
    public class DOKUMENT_WZ
    {
        public string NUMER { get; set; }
        public string DATA_WYSTAWIENIA { get; set; }
        public string DATA_WYDANIA { get; set; }
        public Hasta.PODMIOT DOSTAWCA { get; set; }
        public Hasta.PODMIOT ODBIORCA { get; set; }
        [XmlArrayItem("POZYCJA")]
        public List<POZYCJA> POZYCJE { get; set; }
    }

    /// <summary>
    /// One released position; a delivery note may leave out the price.
    /// </summary>
    public class POZYCJA
    {
        public string INDEKS { get; set; }
        public string NAZWA { get; set; }
        public string ILOSC { get; set; }
        public string JM { get; set; }
        public string CENA_NETTO { get; set; }
        public string STAWKA_VAT { get; set; }
    }
}
