using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Azymut
{
    /// <summary>
    /// Azymut invoice of books: number, date, currency, supplier and books (Ksiazki/Ksiazka).
    /// </summary>
    public class Faktura
    {
        public string NrFaktury { get; set; }
        public string DataFaktury { get; set; }
        public string Waluta { get; set; }
        public Dostawca Dostawca { get; set; }
        [XmlArrayItem("Ksiazka")] public List<Ksiazka> Ksiazki { get; set; }
    }

    /// <summary>
    /// Supplier of the invoice.
    /// </summary>
    public class Dostawca
    {
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One book: EAN, title and net unit price.
    /// </summary>
    public class Ksiazka
    {
        public string Ean { get; set; }
        public string Tytul { get; set; }
        public string Ilosc { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVat { get; set; }
    }
}
