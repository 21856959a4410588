using System.Xml.Serialization;

namespace zensatia.XMLs.KamsoftOsozEdi2012
{
    /// <summary>
    /// The KS-OSOZ EDI 2012 file sent as an XSL stylesheet, which shows itself in a browser: its
    /// template holds the Dokumenty element of the plain file.
    /// </summary>
    [XmlRoot(ElementName = "stylesheet", Namespace = Stylesheet.Xsl)]
    public class Stylesheet
    {
        /// <summary>
        /// The XSL namespace of the stylesheet and its template.
        /// </summary>
        public const string Xsl = "http://www.w3.org/1999/XSL/Transform";

        [XmlElement("template", Namespace = Xsl)]
        public Template Template { get; set; }
    }

    public class Template
    {
        [XmlElement("Dokumenty", Namespace = "")]
        public Dokumenty Dokumenty { get; set; }
    }
}
