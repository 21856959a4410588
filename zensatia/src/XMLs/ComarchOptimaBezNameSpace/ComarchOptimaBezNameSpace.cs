using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.ComarchOptimaBezNameSpace
{
    /// <summary>
    /// The Comarch Optima document file without its XML namespace; the elements are those of
    /// ComarchOptima.
    /// </summary>
    [XmlRoot("ROOT")]
    public class ComarchOptimaBezNameSpace
    {
        [XmlArray("DOKUMENTY"), XmlArrayItem("DOKUMENT")]
        public List<ComarchOptimaDokument> DOKUMENTY { get; set; }
    }
}
