using System.Collections.Generic;

namespace zensatia.XMLs.Mistral
{
    /// <summary>
    /// Mistral invoice: number, dates, seller and lines directly under the root Faktura.
    /// </summary>
    public class Faktura
    {
        public string Numer { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
        public Sprzedawca Sprzedawca { get; set; }
        public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Seller of a Mistral invoice.
    /// </summary>
    public class Sprzedawca
    {
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One line of a Mistral invoice; CenaNetto is the net unit price.
    /// </summary>
    public class Pozycja
    {
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string Vat { get; set; }
    }
}
