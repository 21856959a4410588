using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.DokPozycjaBezKh
{
    /// <summary>
    /// Document of lines only (POZ), without a counterparty: number and date at the root.
    /// </summary>
    public class DOK
    {
        public string NR { get; set; }
        public string DATA { get; set; }
        [XmlElement("POZ")] public List<POZ> POZ { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class POZ
    {
        public string KOD { get; set; }
        public string NAZWA { get; set; }
        public string ILOSC { get; set; }
        public string JM { get; set; }
        public string CENA { get; set; }
        public string VAT { get; set; }
    }
}
