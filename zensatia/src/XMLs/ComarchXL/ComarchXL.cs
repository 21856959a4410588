using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
    /// <summary>
    /// Comarch XL document file: the root DOKUMENTY holds one DOKUMENT.
    /// </summary>
    [XmlRoot("DOKUMENTY")]
    public class ComarchXL
    {
        public ComarchXLDokument DOKUMENT { get; set; }
    }

    /// <summary>
    /// Header, contractor and lines of a Comarch XL document.
    /// </summary>
    public class ComarchXLDokument
    {
        public string NUMER { get; set; }
        public string DATA_WYSTAWIENIA { get; set; }
        public string DATA_SPRZEDAZY { get; set; }
        public string TERMIN_PLATNOSCI { get; set; }
        public string WALUTA { get; set; }
        public ComarchXLKontrahent KONTRAHENT { get; set; }
        [XmlArrayItem("ELEMENT")]
        public List<ComarchXLElement> ELEMENTY { get; set; }
    }

    /// <summary>
    /// Contractor of a Comarch XL document; AKRONIM is its symbol.
    /// </summary>
    public class ComarchXLKontrahent
    {
        public string AKRONIM { get; set; }
        public string NAZWA { get; set; }
        public string NIP { get; set; }
        public string ULICA { get; set; }
        public string KOD_POCZTOWY { get; set; }
        public string MIASTO { get; set; }
    }

    /// <summary>
    /// One line of a Comarch XL document; CENA is the net unit price.
    /// </summary>
    public class ComarchXLElement
    {
        public string KOD { get; set; }
        public string NAZWA { get; set; }
        public string ILOSC { get; set; }
        public string JM { get; set; }
        public string CENA { get; set; }
        public string STAWKA_VAT { get; set; }
    }
}
