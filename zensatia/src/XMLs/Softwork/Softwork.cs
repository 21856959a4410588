using System.Collections.Generic;

namespace zensatia.XMLs.Softwork
{
    /// <summary>
    /// Softwork document: header, contractor and lines.
    /// </summary>
    public class Softwork
    {
        public Naglowek Naglowek { get; set; }
        public Kontrahent Kontrahent { get; set; }
        public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Number, dates and currency of a Softwork document.
    /// </summary>
    public class Naglowek
    {
        public string Numer { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
    }

    /// <summary>
    /// Contractor of a Softwork document.
    /// </summary>
    public class Kontrahent
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One line of a Softwork document; CenaNetto is the net unit price.
    /// </summary>
    public class Pozycja
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string Vat { get; set; }
    }
}
