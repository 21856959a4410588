using System.Collections.Generic;

namespace zensatia.XMLs.Sage
{
    /// <summary>
    /// Sage Symfonia document file: the root SageSymfonia holds one Dokument.
    /// </summary>
    public class SageSymfonia
    {
        public Dokument Dokument { get; set; }
    }

    /// <summary>
    /// Header, contractor and lines of a Symfonia document.
    /// </summary>
    public class Dokument
    {
        public string NrDokumentu { get; set; }
        public string Data { get; set; }
        public string DataSprzedazy { get; set; }
        public string Termin { get; set; }
        public string Waluta { get; set; }
        public Kontrahent Kontrahent { get; set; }
        public List<Pozycja> Pozycje { get; set; }
    }

    /// <summary>
    /// Contractor of a Symfonia document; Kod is its symbol.
    /// </summary>
    public class Kontrahent
    {
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
    }

    /// <summary>
    /// One line of a Symfonia document; Cena is the net unit price.
    /// </summary>
    public class Pozycja
    {
        public string KodTowaru { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string Cena { get; set; }
        public string StawkaVat { get; set; }
    }
}
