using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
    /// <summary>
    /// Comarch Optima offline document file (ROOT in the Optima namespace); the first DOKUMENT is
    /// read.
    /// </summary>
    [XmlRoot("ROOT", Namespace = "http://www.comarch.pl/cdn/optima/offline")]
    public class ComarchOptima
    {
        [XmlArray("DOKUMENTY"), XmlArrayItem("DOKUMENT")]
        public List<ComarchOptimaDokument> DOKUMENTY { get; set; }
    }

    /// <summary>
    /// One Optima document: its header and lines. Also used by the file without a namespace.
    /// </summary>
    public class ComarchOptimaDokument
    {
        public ComarchOptimaNaglowek NAGLOWEK { get; set; }
        [XmlArrayItem("POZYCJA")]
        public List<ComarchOptimaPozycja> POZYCJE { get; set; }
    }

    /// <summary>
    /// Number, dates, currency and seller of an Optima document.
    /// </summary>
    public class ComarchOptimaNaglowek
    {
        public string NUMER_PELNY { get; set; }
        public string DATA_DOKUMENTU { get; set; }
        public string DATA_OPERACJI { get; set; }
        public string TERMIN_PLATNOSCI { get; set; }
        public ComarchOptimaWaluta WALUTA { get; set; }
        public ComarchOptimaPodmiot SPRZEDAWCA { get; set; }
    }

    /// <summary>
    /// Currency of an Optima document.
    /// </summary>
    public class ComarchOptimaWaluta
    {
        public string SYMBOL { get; set; }
    }

    /// <summary>
    /// A party of an Optima document with its address.
    /// </summary>
    public class ComarchOptimaPodmiot
    {
        public string KOD { get; set; }
        public string NIP { get; set; }
        public string NAZWA { get; set; }
        public ComarchOptimaAdres ADRES { get; set; }
    }

    /// <summary>
    /// Address of an Optima party.
    /// </summary>
    public class ComarchOptimaAdres
    {
        public string ULICA { get; set; }
        public string KOD_POCZTOWY { get; set; }
        public string MIASTO { get; set; }
    }

    /// <summary>
    /// One Optima line: product, VAT rate, prices, quantity and unit.
    /// </summary>
    public class ComarchOptimaPozycja
    {
        public ComarchOptimaTowar TOWAR { get; set; }
        public ComarchOptimaStawkaVat STAWKA_VAT { get; set; }
        public ComarchOptimaCeny CENY { get; set; }
        public string ILOSC { get; set; }
        public string JM { get; set; }
    }

    /// <summary>
    /// Product of an Optima line.
    /// </summary>
    public class ComarchOptimaTowar
    {
        public string KOD { get; set; }
        public string NAZWA { get; set; }
    }

    /// <summary>
    /// VAT rate of an Optima line, in percent.
    /// </summary>
    public class ComarchOptimaStawkaVat
    {
        public string STAWKA { get; set; }
    }

    /// <summary>
    /// Prices of an Optima line; the net price after discount in the document currency is read.
    /// </summary>
    public class ComarchOptimaCeny
    {
        public string PO_RABACIE_WAL_DOKUMENTU { get; set; }
    }
}
