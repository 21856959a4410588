// Zastępnik (stand-in) Subiekt GT / Sfera: towary (tw__Towar) z cenami (tw_Cena) i kodami
// kreskowymi; zastępnik nie prowadzi stanów magazynowych.
using System;
using System.Collections.Generic;

namespace InsERT
{
    /// <summary>
    /// Menedżer towarów.
    /// </summary>
    public class TowaryManager
    {
        private readonly Subiekt sub;

        internal TowaryManager(Subiekt sub)
        {
            this.sub = sub;
        }

        /// <summary>Identyfikator towaru wg identyfikatora lub symbolu (0 gdy brak).</summary>
        private int Znajdz(object idLubSymbol)
        {
            return Polaczenie.Liczba(idLubSymbol is string symbol
                ? sub.Baza.Skalar("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = ?", symbol)
                : sub.Baza.Skalar("SELECT tw_Id FROM tw__Towar WHERE tw_Id = ?", Convert.ToInt32(idLubSymbol)));
        }

        /// <summary>Czy istnieje towar o identyfikatorze (liczba) lub symbolu (tekst).</summary>
        public bool Istnieje(object idLubSymbol)
        {
            return Znajdz(idLubSymbol) > 0;
        }

        /// <summary>Wczytuje towar po identyfikatorze (liczba) lub symbolu (tekst).</summary>
        public Towar WczytajTowar(object idLubSymbol)
        {
            int id = Znajdz(idLubSymbol);
            if (id == 0)
            {
                throw new Exception("Nie znaleziono towaru: " + idLubSymbol + ".");
            }
            var towar = new Towar(sub);
            towar.Wczytaj(id);
            return towar;
        }

        /// <summary>Nowy towar (zapisywany przez Zapisz).</summary>
        public Towar DodajTowar()
        {
            return new Towar(sub);
        }
    }

    /// <summary>
    /// Towar lub usługa z kartoteki. Teksty null zapisuje jako puste.
    /// </summary>
    public class Towar
    {
        internal readonly Subiekt Sub;
        internal readonly Rekord R;

        internal Towar(Subiekt sub)
        {
            Sub = sub;
            R = new Rekord(Sub.Baza, "tw__Towar", "tw_Id");
            Ceny = new TwCeny(this);
            KodyKreskowe = new TwKodyKreskowe(this);
        }

        /// <summary>Wczytuje towar z cenami.</summary>
        internal void Wczytaj(int id)
        {
            R.Wczytaj(id);
            foreach (var c in Sub.Baza.Wiersze("SELECT * FROM tw_Cena WHERE tc_IdTowar = ?", id))
            {
                var cena = Ceny.Poziom(Polaczenie.Liczba(c["tc_Poziom"]));
                cena.netto = Polaczenie.Kwota(c["tc_CenaNetto"]);
                cena.brutto = Polaczenie.Kwota(c["tc_CenaBrutto"]);
                cena.Narzut = Polaczenie.Kwota(c["tc_Narzut"]);
            }
        }

        /// <summary>Ustawia kolumnę tekstową (null jako pusty tekst).</summary>
        private void Ustaw(string kolumna, string wartosc)
        {
            R[kolumna] = wartosc ?? "";
        }

        internal decimal MnoznikVat => 1m + Polaczenie.Kwota(Sub.Baza.Skalar("SELECT vat_Stawka FROM sl_StawkaVat WHERE vat_Id = ?", StawkaVatSprzedazyId)) / 100m;

        /// <summary>Identyfikator (0 przed zapisem).</summary>
        public int Identyfikator => R.Id;

        /// <summary>Symbol (unikalny).</summary>
        public string Symbol { get => R.T("tw_Symbol"); set => Ustaw("tw_Symbol", value); }

        /// <summary>Nazwa.</summary>
        public string Nazwa { get => R.T("tw_Nazwa"); set => Ustaw("tw_Nazwa", value); }

        /// <summary>Opis.</summary>
        public string Opis { get => R.T("tw_Opis"); set => Ustaw("tw_Opis", value); }

        /// <summary>PKWiU.</summary>
        public string PKWiU { get => R.T("tw_PKWiU"); set => Ustaw("tw_PKWiU", value); }

        /// <summary>Symbol u dostawcy.</summary>
        public string SymbolUDostawcy { get => R.T("tw_DostSymbol"); set => Ustaw("tw_DostSymbol", value); }

        /// <summary>Uwagi.</summary>
        public string Uwagi { get => R.T("tw_Uwagi"); set => Ustaw("tw_Uwagi", value); }

        /// <summary>Podstawowa jednostka miary (domyślnie "szt.").</summary>
        public string JednostkaMiary { get => R.T("tw_JednMiary") ?? "szt."; set => Ustaw("tw_JednMiary", value); }

        /// <summary>Czy to usługa (tw_Rodzaj 2), a nie towar (1).</summary>
        public bool Usluga { get => R.L("tw_Rodzaj") == 2; set => R["tw_Rodzaj"] = value ? 2 : 1; }

        /// <summary>Stawka VAT sprzedaży (sl_StawkaVat; domyślnie 1 = 23%).</summary>
        public int StawkaVatSprzedazyId { get => R["tw_IdVatSp"] == null ? 1 : R.L("tw_IdVatSp"); set => R["tw_IdVatSp"] = value; }

        /// <summary>Stawka VAT zakupu (sl_StawkaVat; domyślnie 1 = 23%).</summary>
        public int StawkaVatZakupuId { get => R["tw_IdVatZak"] == null ? 1 : R.L("tw_IdVatZak"); set => R["tw_IdVatZak"] = value; }

        /// <summary>Stawka VAT sprzedaży jako obiekt z ID.</summary>
        public TwStawkaVat EwidencjaVAT_StawkaPrzedSprzedaza => new TwStawkaVat { ID = StawkaVatSprzedazyId };

        /// <summary>Cena kartotekowa (zakupu, netto).</summary>
        public decimal CenaKartotekowa { get => R.K("tw_CenaKartotekowa"); set => R["tw_CenaKartotekowa"] = value; }

        /// <summary>Ceny sprzedaży według poziomów.</summary>
        public TwCeny Ceny { get; }

        /// <summary>Kody kreskowe.</summary>
        public TwKodyKreskowe KodyKreskowe { get; }

        /// <summary>Ustala ceny poziomów (co najmniej 1) z ceny kartotekowej powiększonej o narzut poziomu.</summary>
        public void PrzeliczCenyWgCenyKartotekowej()
        {
            Ceny.Poziom(1);
            foreach (var cena in Ceny.Wszystkie)
            {
                cena.Netto = SuPozycja.Zaokraglij(CenaKartotekowa * (1m + cena.Narzut / 100m));
            }
        }

        /// <summary>Zapisuje towar z cenami; symbol musi być unikalny.</summary>
        public void Zapisz()
        {
            if (string.IsNullOrWhiteSpace(Symbol))
            {
                throw new Exception("Nie podano symbolu towaru.");
            }
            var inny = Sub.Baza.Skalar("SELECT tw_Symbol FROM tw__Towar WHERE tw_Symbol = ? AND tw_Id <> ?", Symbol, R.Id);
            if (inny != null && !(inny is DBNull))
            {
                throw new Exception("Towar o symbolu " + Symbol + " już istnieje.");
            }
            R.Zapisz();
            foreach (var cena in Ceny.Wszystkie)
            {
                Sub.Baza.Wykonaj("INSERT OR REPLACE INTO tw_Cena (tc_IdTowar, tc_Poziom, tc_CenaNetto, tc_CenaBrutto, tc_Narzut) VALUES (?, ?, ?, ?, ?)",
                    R.Id, cena.Numer, cena.netto, cena.brutto, cena.Narzut);
            }
        }

        /// <summary>Zamyka obiekt (zastępnik nie trzyma zasobów).</summary>
        public void Zamknij()
        {
        }
    }

    /// <summary>
    /// Stawka VAT towaru.
    /// </summary>
    public class TwStawkaVat
    {
        /// <summary>Identyfikator stawki (sl_StawkaVat).</summary>
        public int ID { get; set; }
    }

    /// <summary>
    /// Ceny towaru według poziomów (numer poziomu od 1).
    /// </summary>
    public class TwCeny
    {
        private readonly Towar towar;
        private readonly SortedDictionary<int, TwCena> poziomy = new SortedDictionary<int, TwCena>();

        internal TwCeny(Towar towar)
        {
            this.towar = towar;
        }

        /// <summary>Cena poziomu (od 1), tworzona gdy jej brak.</summary>
        internal TwCena Poziom(int numer)
        {
            if (numer < 1)
            {
                throw new Exception("Niepoprawny poziom ceny: " + numer + ".");
            }
            if (!poziomy.TryGetValue(numer, out var cena))
            {
                cena = new TwCena(towar, numer);
                poziomy[numer] = cena;
            }
            return cena;
        }

        internal IEnumerable<TwCena> Wszystkie => poziomy.Values;

        /// <summary>Cena poziomu o numerze (od 1).</summary>
        public TwCena this[int numer] => Poziom(numer);
    }

    /// <summary>
    /// Cena jednego poziomu; ustawienie netto przelicza brutto i odwrotnie (stawka sprzedaży).
    /// </summary>
    public class TwCena
    {
        private readonly Towar towar;
        internal decimal netto;
        internal decimal brutto;

        internal TwCena(Towar towar, int numer)
        {
            this.towar = towar;
            Numer = numer;
        }

        /// <summary>Numer poziomu.</summary>
        public int Numer { get; }

        /// <summary>Narzut od ceny kartotekowej w procentach.</summary>
        public decimal Narzut { get; set; }

        /// <summary>Cena netto (przyjmuje decimal lub decimal?; null pomija).</summary>
        public dynamic Netto
        {
            get { return netto; }
            set
            {
                if (value != null)
                {
                    netto = Convert.ToDecimal(value);
                    brutto = SuPozycja.Zaokraglij(netto * towar.MnoznikVat);
                }
            }
        }

        /// <summary>Cena brutto (przyjmuje decimal lub decimal?; null pomija).</summary>
        public dynamic Brutto
        {
            get { return brutto; }
            set
            {
                if (value != null)
                {
                    brutto = Convert.ToDecimal(value);
                    netto = SuPozycja.Zaokraglij(brutto / towar.MnoznikVat);
                }
            }
        }
    }

    /// <summary>
    /// Kody kreskowe towaru.
    /// </summary>
    public class TwKodyKreskowe
    {
        private readonly Towar towar;

        internal TwKodyKreskowe(Towar towar)
        {
            this.towar = towar;
        }

        /// <summary>Podstawowy kod kreskowy; kod innego towaru zgłasza wyjątek od razu.</summary>
        public string Podstawowy
        {
            get => towar.R.T("tw_PodstKodKresk");
            set
            {
                var inny = towar.Sub.Baza.Skalar("SELECT tw_Symbol FROM tw__Towar LEFT JOIN tw_KodKreskowy ON kk_IdTowar = tw_Id "
                    + "WHERE (tw_PodstKodKresk = ? OR kk_Kod = ?) AND tw_Id <> ?", value, value, towar.R.Id);
                if (!string.IsNullOrEmpty(value) && inny != null && !(inny is DBNull))
                {
                    throw new Exception("Kod kreskowy " + value + " jest już przypisany do towaru " + inny + ".");
                }
                towar.R["tw_PodstKodKresk"] = value ?? "";
            }
        }
    }
}
