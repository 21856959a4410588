namespace NormeTor
{
    /// <summary>
    /// Cecha, po której towar z pliku jest szukany w kartotece Subiekta.
    /// </summary>
    public enum ERozpoznajTowarWg
    {
        Symbol,
        SymbolDostawcy,
        NazwaTowaru,
        KodKreskowy,
        Uwagi,
        Opis,
        PW1,
        PW2,
        PW3,
        PW4,
        PW5,
        PW6,
        PW7,
        PW8,
        PW_dowolne,
        Dowolne
    }

    /// <summary>
    /// Cecha, po której kontrahent z pliku jest szukany w Subiekcie.
    /// </summary>
    public enum ERozpoznajKontrahentaWg
    {
        Symbol,
        Nazwa,
        NIP,
        EMail,
        PESEL,
        Dowolne
    }

    /// <summary>
    /// Co zrobić z pozycją, której towaru nie znaleziono w kartotece. Obie pisownie usługi
    /// jednorazowej to ta sama opcja.
    /// </summary>
    public enum ETowaryAkcjaGdyNieZnaleziono
    {
        DodajKartoteke,
        Pomijaj,
        DodajJakoUslugeJednorazowa,
        DodajJakoUslugaJednorazowa = DodajJakoUslugeJednorazowa
    }

    /// <summary>
    /// Skutek magazynowy zapisywanego dokumentu. Wydanie to wywołanie skutku; stoi przed
    /// Wywolaj, żeby tekst wartości (wpisywany do statusu dokumentu) brzmiał "Wywolaj".
    /// </summary>
    public enum EOpcjeSkutkuMagazynowego
    {
        Wydanie = 0,
        Wywolaj = Wydanie,
        Wycofaj = 1
    }
}
