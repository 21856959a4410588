using System.Collections.Generic;

namespace zensatia.XMLs.Firmatec
{
    /// <summary>
    /// Firmatec document: number, dates, supplier and products.
    /// </summary>
    public class Firmatec
    {
        public string NumerDokumentu { get; set; }
        public string DataDokumentu { get; set; }
        public string DataDostawy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
        public Dostawca Dostawca { get; set; }
        public List<Towar> Towary { get; set; }
    }

    /// <summary>
    /// Supplier of a Firmatec document.
    /// </summary>
    public class Dostawca
    {
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Adres { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One product line; Cena is the net unit price.
    /// </summary>
    public class Towar
    {
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Ilosc { get; set; }
        public string Jm { get; set; }
        public string Cena { get; set; }
        public string Vat { get; set; }
    }
}
