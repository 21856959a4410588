using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.PdmSuw
{
    /// <summary>
    /// PdmSuw table written as a DataTable: one Pozycja row per line, each repeating the document
    /// header.
    /// </summary>
    public class DocumentElement
    {
        [XmlElement("Pozycja")] public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// One row: document and counterparty data, and one line with its net unit price.
    /// </summary>
    public class Pozycja
    {
        public string NrDokumentu { get; set; }
        public string DataDokumentu { get; set; }
        public string Kontrahent { get; set; }
        public string NIP { get; set; }
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string Vat { get; set; }
    }
}
