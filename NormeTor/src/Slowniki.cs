namespace NormeTor
{
    /// <summary>
    /// Identyfikator i pełny numer dokumentu znalezionego w bazie.
    /// </summary>
    public class DbRetUni
    {
        public int ID { get; set; }
        public string Numer { get; set; }

        public DbRetUni(int id, string numer)
        {
            ID = id;
            Numer = numer;
        }
    }

    /// <summary>
    /// Magazyn Subiekta (zapisywany także w schemacie importu).
    /// </summary>
    public class Magazyn
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Kategoria dokumentu Subiekta (zapisywana także w schemacie importu).
    /// </summary>
    public class KategoriaDokumentu
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Forma płatności; Typ: 0 termin, 1 i 2 karta, 3 raty, 98 przelew, 99 gotówka.
    /// </summary>
    public class FormaPlatnosci
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public int Typ { get; set; }
    }

    /// <summary>
    /// Stawka VAT; IdPanstwo jest puste dla stawek krajowych.
    /// </summary>
    public class StawkaVAT
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public string Symbol { get; set; }
        public decimal Stawka { get; set; }
        public int? IdPanstwo { get; set; }
    }

    /// <summary>
    /// Państwo ze słownika Subiekta z kodem UE.
    /// </summary>
    public class Panstwo
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public string KodUE { get; set; }
    }

    /// <summary>
    /// Poziom ceny kartoteki (numer ceny towaru).
    /// </summary>
    public class PoziomCen
    {
        public int Numer { get; set; }
    }
}
