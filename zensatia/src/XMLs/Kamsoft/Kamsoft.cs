using System.Collections.Generic;

namespace zensatia.XMLs.Kamsoft
{
    /// <summary>
    /// Kamsoft wholesaler invoice: header, supplier and lines.
    /// </summary>
    public class Kamsoft
    {
        public Naglowek Naglowek { get; set; }
        public Dostawca Dostawca { get; set; }
        public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Number and dates of a Kamsoft invoice.
    /// </summary>
    public class Naglowek
    {
        public string NrFaktury { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
    }

    /// <summary>
    /// Supplier of a Kamsoft invoice.
    /// </summary>
    public class Dostawca
    {
        public string Nazwa { get; set; }
        public string NIP { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
    }

    /// <summary>
    /// One line of a Kamsoft invoice; CenaNetto is the net unit price.
    /// </summary>
    public class Pozycja
    {
        public string KodTowaru { get; set; }
        public string NazwaTowaru { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVAT { get; set; }
    }
}
