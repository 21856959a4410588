namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Typ dokumentu handlowo-magazynowego. Kod krótki (FS, PA, ...) i nazwy długie jednego
    /// dokumentu mają jedną wartość. Nazwy stoją rosnąco według wartości, a w grupie kod krótki
    /// stoi tam, gdzie trafia wyszukiwanie binarne Enum.ToString w Mono, więc ToString daje kod
    /// krótki (Importer rozpoznaje po nim typ z pliku). Dodając nazwę, sprawdź test ToString.
    /// </summary>
    public enum ETypDokumentu_HandloMag
    {
        FakturaSprzedazy = FS,
        FakturaVATSprzedazy = FS,
        FS = 0,
        HandloMag_FakturaSprzedazy = FS,
        Paragon = PA,
        PrzyjeciePozaRejestremVAT = PA,
        PA = 1,
        ParagonImienny = PAi,
        PrzyjecieInwentury = PAi,
        PAi = 2,
        ZamowienieKlienta = ZK,
        ZK = 3,
        ZKi = 4,
        WZ = 5,
        WydanieWZ = WZ,
        WydanieZewnetrzneWZ = WZv,
        WZv = 6,
        DostawaLubPrzyjeciePZ = PZ,
        PZ = 7,
        DostawaZewnetrznaPZ = PZv,
        PZv = 8,
        Faktura = FZ,
        FakturaZakupu = FZ,
        FZ = 9,
        PrzyjeciePW = PW,
        PW = 10,
        HandloMag_PrzyjecieWewnetrzne = PW,
        RW = 11,
        RozchodRW = RW,
        HandloMag_RozchodWewnetrzny = RW,
        MM = 12,
        PrzesuniecieMM = MM,
        HandloMag_PrzesuniecieMiedzymagazynowe = MM,
        KorektaFS = FSk,
        FSk = 13,
        FakturaSprzedażyKorekta = FSk,
        KorektaFZ = FZk,
        FZk = 14,
        FakturaZakupuKorekta = FZk,
        RachunekRozchodowy = RR,
        FakturaRR = RR,
        RR = 15,
        ZamowienieOdbiorcy = ZD,
        ZamowienieDostawcy = ZD,
        ZD = 16,
        GO = 17,
        FSz = 18,
        RO = 19,
        PF = 20,
        PP = 21,
        RS = 22,
        RA = 23,
        PZKZ = 24,
        HandloMag_FakturaSprzedazyUsluga = 25,
        HandloMag_FakturaSprzedazyLiczonaOdSumCen = 26
    }

    /// <summary>
    /// Rodzaj transakcji VAT, w dwóch zestawach nazw: jednym ustawianym w dokumencie Subiekta
    /// (RK … TPrK) i jednym odczytywanym z kodu transakcji dokumentu (Krajowa … SelfBilling).
    /// </summary>
    public enum ERodzajTransakcjiVAT
    {
        RK,
        ZagranicaInne,
        WSTO,
        MPP,
        TP,
        SW,
        ORGE,
        ORGI,
        WDT,
        WNT,
        POP,
        WSO,
        WSE,
        ZRK,
        Zakup,
        Nabycie,
        Odwrotne,
        Procedura_VATMarza,
        MarzaBiuroPodrozy,
        TPrK,
        Krajowa,
        WE,
        ZwolnieniePodmiotowe,
        Turystyczne,
        NiepodlegajacesVAT,
        ZwolnienieArt113,
        MarzaBiura,
        OSS,
        ObciazenieNabywcyZachowanePrawoOdliczenia,
        ObciazenieNabywcyNieZachowanePrawoOdliczenia,
        ObciazenieNabywcyNieZachowanePrawoOdliczeniaBezSelfBilling,
        ObciazenieNabywcyNieZachowanePrawoOdliczeniaSelfBilling
    }

    /// <summary>
    /// Rodzaj kartoteki towaru; "usługa" to ta sama usługa co "Usluga".
    /// </summary>
    public enum ERodzajTowaru
    {
        Towar = 0,
        Usluga = 1,
        usługa = Usluga,
        Opakowanie = 2,
        Komplet = 3
    }

    /// <summary>
    /// Rodzaj ceny, którą PreTowar.DodajCeneTowaru nadaje towarowi.
    /// </summary>
    public enum ERodzajCenyTowaru
    {
        /// <summary>Cena kartotekowa (bazowa) netto.</summary>
        Baza
    }

    /// <summary>
    /// Kontrahent jako firma albo osoba fizyczna.
    /// </summary>
    public enum EPreKlientTyp
    {
        Firma,
        Osoba
    }

    /// <summary>
    /// Forma faktury względem KSeF.
    /// </summary>
    public enum EStatusDokKSeF
    {
        Domyslny,
        FakturaTradycyjna,
        FakturaDoKSeF
    }

    /// <summary>
    /// Skutek magazynowy dokumentu: wywołanie albo wycofanie.
    /// </summary>
    public enum ESkutekMagazynowy
    {
        Wywolaj,
        Wycofaj
    }
}
