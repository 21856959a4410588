using System.Collections.Generic;

namespace zensatia.XMLs.Faktura
{
    /// <summary>
    /// Invoice with its data (Dane), the issuer (Wystawca) and its lines (PozycjeFaktury).
    /// </summary>
    public class Faktura
    {
        public Dane Dane { get; set; }
        public Wystawca Wystawca { get; set; }
        public List<PozycjaFaktury> PozycjeFaktury { get; set; }
    }

    /// <summary>
    /// Number, dates and currency of the invoice.
    /// </summary>
    public class Dane
    {
        public string NumerDokumentu { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
    }

    /// <summary>
    /// Issuer of the invoice.
    /// </summary>
    public class Wystawca
    {
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
    }

    /// <summary>
    /// One line; Cena is the net unit price.
    /// </summary>
    public class PozycjaFaktury
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string Cena { get; set; }
        public string StawkaVat { get; set; }
    }
}
