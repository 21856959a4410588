using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
    /// <summary>
    /// Inter Cars invoice: header, seller and lines.
    /// </summary>
    public class InterCars
    {
        public InterCarsNaglowek Naglowek { get; set; }
        public InterCarsSprzedawca Sprzedawca { get; set; }
        [XmlArrayItem("Pozycja")]
        public List<InterCarsPozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Number, dates and currency of an Inter Cars invoice.
    /// </summary>
    public class InterCarsNaglowek
    {
        public string NumerFaktury { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
    }

    /// <summary>
    /// Seller of an Inter Cars invoice.
    /// </summary>
    public class InterCarsSprzedawca
    {
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One line of an Inter Cars invoice; Indeks is the part number.
    /// </summary>
    public class InterCarsPozycja
    {
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVat { get; set; }
    }
}
