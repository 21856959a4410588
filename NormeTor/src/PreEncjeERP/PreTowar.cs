namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Dane kartoteki towaru lub usługi, po których towar jest rozpoznawany albo zakładany.
    /// </summary>
    public class PreTowar
    {
        public PreTowar()
        {
        }

        /// <summary>
        /// Kartoteka danego rodzaju, np. usługa transportu.
        /// </summary>
        public PreTowar(ERodzajTowaru rodzaj)
        {
            Rodzaj = rodzaj;
        }

        public ERodzajTowaru Rodzaj { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string KodKreskowy { get; set; }
        public string SymbolDostawcy { get; set; }
        public string Uwagi { get; set; }
        public string PoleWlasne { get; set; }
        public string PoleIdentyfikacyjne { get; set; }
        public string PKWiU { get; set; }
        public string JM { get; set; }

        /// <summary>
        /// Stawka VAT jako tekst z pliku (np. "23" albo "zw").
        /// </summary>
        public string Vat { get; set; }
        public decimal CenaKartotekowaNetto { get; set; }
        public decimal? CenaNetto { get; set; }
        public decimal? CenaBrutto { get; set; }

        /// <summary>
        /// Czy podano choć jedną cechę, po której można rozpoznać albo założyć kartotekę.
        /// </summary>
        public bool CzyMaDane()
        {
            return !Funkcje.CzyPusty(Symbol) || !Funkcje.CzyPusty(Nazwa) || !Funkcje.CzyPusty(KodKreskowy)
                || !Funkcje.CzyPusty(SymbolDostawcy) || !Funkcje.CzyPusty(Opis) || !Funkcje.CzyPusty(Uwagi)
                || !Funkcje.CzyPusty(PoleWlasne) || !Funkcje.CzyPusty(PoleIdentyfikacyjne);
        }

        /// <summary>
        /// Nadaje cenę danego rodzaju z tekstu liczby; tekst, który nie jest liczbą, nie zmienia
        /// ceny. Zwraca, czy cenę nadano.
        /// </summary>
        public bool DodajCeneTowaru(string cena, ERodzajCenyTowaru rodzaj)
        {
            decimal? wartosc = Funkcje.PobierzDecimal(cena);
            if (!wartosc.HasValue)
            {
                return false;
            }
            if (rodzaj == ERodzajCenyTowaru.Baza)
            {
                CenaKartotekowaNetto = wartosc.Value;
            }
            return true;
        }
    }
}
