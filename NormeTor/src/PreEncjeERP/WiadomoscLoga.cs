namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Rodzaj wiadomości w logu. Nazwy jednego rodzaju mają jedną wartość: błąd (A_Krytyczna),
    /// ostrzeżenie (B_Niepoprawna), powodzenie (C_UwagaPobrane), wyróżniona uwaga (D_UwagaWyslane),
    /// informacja i zwykła wiadomość.
    /// </summary>
    public enum ERodzajInfo
    {
        Wiadomosc = 0,
        A_Krytyczna = 1,
        Blad = A_Krytyczna,
        B_Niepoprawna = 2,
        Ostrzezenie = B_Niepoprawna,
        C_UwagaPobrane = 3,
        sukces = C_UwagaPobrane,
        D_UwagaWyslane = 4,
        Informacja = 5
    }

    /// <summary>
    /// Wiadomość dla logu albo postęp prac, przekazywana jako UserState w ReportProgress.
    /// </summary>
    public class WiadomoscLoga
    {
        /// <summary>
        /// Wiadomość tekstowa danego rodzaju.
        /// </summary>
        public WiadomoscLoga(string wiadomosc, ERodzajInfo rodzaj)
        {
            Wiadomosc = wiadomosc;
            RodzajInfo = rodzaj;
        }

        /// <summary>
        /// Postęp prac bez tekstu do logu: wykonana operacja z sumy operacji i opis prac.
        /// </summary>
        public WiadomoscLoga(int wykonanaOperacja, int sumaOperacji, string opisPrac)
        {
            WykonanaOperacja = wykonanaOperacja;
            SumaOperacji = sumaOperacji;
            OpisPrac = opisPrac;
        }

        public string Wiadomosc { get; set; }
        public ERodzajInfo RodzajInfo { get; set; }
        public int WykonanaOperacja { get; set; }
        public int SumaOperacji { get; set; }
        public string OpisPrac { get; set; }
    }
}
