using System.Collections.Generic;

namespace zensatia.XMLs.Wapro
{
    /// <summary>
    /// WAPRO document file: the root Wapro holds one Dokument.
    /// </summary>
    public class Wapro
    {
        public Dokument Dokument { get; set; }
    }

    /// <summary>
    /// Header, contractor and lines of a WAPRO document.
    /// </summary>
    public class Dokument
    {
        public string Numer { get; set; }
        public string DataWystawienia { get; set; }
        public string DataSprzedazy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
        public Kontrahent Kontrahent { get; set; }
        public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Contractor of a WAPRO document.
    /// </summary>
    public class Kontrahent
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string NIP { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
    }

    /// <summary>
    /// One line of a WAPRO document; Indeks is the product code.
    /// </summary>
    public class Pozycja
    {
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string CenaNetto { get; set; }
        public string StawkaVat { get; set; }
    }
}
