// Zastępnik (stand-in) Subiekt GT / Sfera: menedżer dokumentów i dokument (SuDokument)
// zapisywany w tabelach dok__Dokument i dok_Pozycja.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace InsERT
{
    /// <summary>
    /// Rodzaj dokumentu: symbol numeracji, kod typu i podtypu oraz to, czy jest to dokument zakupu.
    /// </summary>
    internal class RodzajDokumentu
    {
        public string Symbol;
        public int Typ;
        public int Podtyp;
        public bool Zakup;

        public static readonly RodzajDokumentu[] Wszystkie =
        {
            new RodzajDokumentu { Symbol = "FZ", Typ = 1, Zakup = true },
            new RodzajDokumentu { Symbol = "RR", Typ = 1, Podtyp = 1, Zakup = true },
            new RodzajDokumentu { Symbol = "FS", Typ = 2 },
            new RodzajDokumentu { Symbol = "KFZ", Typ = 5, Zakup = true },
            new RodzajDokumentu { Symbol = "KFS", Typ = 6 },
            new RodzajDokumentu { Symbol = "MM", Typ = 9 },
            new RodzajDokumentu { Symbol = "PZ", Typ = 10, Zakup = true },
            new RodzajDokumentu { Symbol = "PZv", Typ = 10, Podtyp = 1, Zakup = true },
            new RodzajDokumentu { Symbol = "WZ", Typ = 11 },
            new RodzajDokumentu { Symbol = "WZv", Typ = 11, Podtyp = 1 },
            new RodzajDokumentu { Symbol = "PW", Typ = 12 },
            new RodzajDokumentu { Symbol = "RW", Typ = 13 },
            new RodzajDokumentu { Symbol = "ZD", Typ = 15, Zakup = true },
            new RodzajDokumentu { Symbol = "ZK", Typ = 16 },
            new RodzajDokumentu { Symbol = "PA", Typ = 21 },
            new RodzajDokumentu { Symbol = "PAi", Typ = 21, Podtyp = 1 }
        };

        /// <summary>Rodzaj o podanym symbolu (wielkość liter bez znaczenia) albo null.</summary>
        public static RodzajDokumentu WgSymbolu(string symbol)
        {
            return Wszystkie.FirstOrDefault(r => r.Symbol == symbol)
                ?? Wszystkie.FirstOrDefault(r => string.Equals(r.Symbol, symbol, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Menedżer dokumentów: tworzy, wczytuje i sprawdza dokumenty.
    /// </summary>
    public class SuDokumentyManager
    {
        private readonly Subiekt sub;

        internal SuDokumentyManager(Subiekt sub)
        {
            this.sub = sub;
        }

        /// <summary>Czy istnieje dokument o podanym identyfikatorze.</summary>
        public bool Istnieje(object id)
        {
            return Polaczenie.Liczba(sub.Baza.Skalar("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Id = ?", Convert.ToInt32(id))) > 0;
        }

        /// <summary>Wczytuje zapisany dokument.</summary>
        public SuDokument Wczytaj(object id)
        {
            return SuDokument.Wczytaj(sub, Convert.ToInt32(id));
        }

        /// <summary>Nowy dokument rodzaju o podanym symbolu.</summary>
        internal SuDokument Dodaj(string symbol)
        {
            return new SuDokument(sub, RodzajDokumentu.WgSymbolu(symbol));
        }

        /// <summary>Nowa faktura sprzedaży.</summary>
        public SuDokument DodajFS() { return Dodaj("FS"); }

        /// <summary>Nowa korekta faktury sprzedaży.</summary>
        public SuDokument DodajKFS() { return Dodaj("KFS"); }

        /// <summary>Nowa faktura zakupu.</summary>
        public SuDokument DodajFZ() { return Dodaj("FZ"); }

        /// <summary>Nowa korekta faktury zakupu.</summary>
        public SuDokument DodajKFZ() { return Dodaj("KFZ"); }

        /// <summary>Nowe przesunięcie międzymagazynowe.</summary>
        public SuDokument DodajMM() { return Dodaj("MM"); }

        /// <summary>Nowy paragon.</summary>
        public SuDokument DodajPA() { return Dodaj("PA"); }

        /// <summary>Nowy paragon imienny.</summary>
        public SuDokument DodajPAi() { return Dodaj("PAi"); }

        /// <summary>Nowy przychód wewnętrzny.</summary>
        public SuDokument DodajPW() { return Dodaj("PW"); }

        /// <summary>Nowe przyjęcie zewnętrzne.</summary>
        public SuDokument DodajPZ() { return Dodaj("PZ"); }

        /// <summary>Nowe przyjęcie zewnętrzne z VAT.</summary>
        public SuDokument DodajPZv() { return Dodaj("PZv"); }

        /// <summary>Nowy rozchód wewnętrzny.</summary>
        public SuDokument DodajRW() { return Dodaj("RW"); }

        /// <summary>Nowe wydanie zewnętrzne.</summary>
        public SuDokument DodajWZ() { return Dodaj("WZ"); }

        /// <summary>Nowe wydanie zewnętrzne z VAT.</summary>
        public SuDokument DodajWZv() { return Dodaj("WZv"); }

        /// <summary>Nowe zamówienie od klienta.</summary>
        public SuDokument DodajZK() { return Dodaj("ZK"); }

        /// <summary>Nowe zamówienie do dostawcy.</summary>
        public SuDokument DodajZD() { return Dodaj("ZD"); }

        /// <summary>Nowa faktura RR.</summary>
        public SuDokument DodajRR() { return Dodaj("RR"); }
    }

    /// <summary>
    /// Dokument handlowy lub magazynowy z pozycjami; Zapisz nadaje numer (np. "FS 1/2026").
    /// Identyfikatory 0 zapisuje jako NULL.
    /// </summary>
    public class SuDokument
    {
        internal readonly Subiekt Sub;
        internal readonly RodzajDokumentu Rodzaj;
        private readonly Rekord r;
        private int? numer;

        internal SuDokument(Subiekt sub, RodzajDokumentu rodzaj, Rekord rekord = null)
        {
            Sub = sub;
            Rodzaj = rodzaj;
            r = rekord ?? new Rekord(sub.Baza, "dok__Dokument", "dok_Id");
            if (rekord == null)
            {
                r["dok_Symbol"] = rodzaj.Symbol;
                r["dok_Typ"] = rodzaj.Typ;
                r["dok_Podtyp"] = rodzaj.Podtyp;
                r["dok_MagId"] = sub.MagazynId;
                r["dok_Waluta"] = "PLN";
                r["dok_WalutaKurs"] = 1m;
                DataWystawienia = DataMagazynowa = DataOtrzymania = DataZakonczeniaDostawy = DateTime.Today;
            }
            else
            {
                numer = r.L("dok_Nr");
            }
            Pozycje = new SuPozycje(this);
            PozycjeBrakujace = new SuBraki();
        }

        /// <summary>Wczytuje nagłówek i pozycje zapisanego dokumentu.</summary>
        internal static SuDokument Wczytaj(Subiekt sub, int id)
        {
            var rekord = new Rekord(sub.Baza, "dok__Dokument", "dok_Id");
            if (!rekord.Wczytaj(id))
            {
                throw new Exception("Dokument o identyfikatorze " + id + " nie istnieje.");
            }
            var dok = new SuDokument(sub, RodzajDokumentu.WgSymbolu(rekord.T("dok_Symbol")), rekord);
            foreach (var p in sub.Baza.Wiersze("SELECT * FROM dok_Pozycja WHERE ob_DokHanId = ? ORDER BY ob_Lp", id))
            {
                dok.Pozycje.Wczytaj(p);
            }
            return dok;
        }

        /// <summary>Identyfikator do zapisu: 0 i mniej jako NULL.</summary>
        private static object Id(int wartosc)
        {
            return wartosc > 0 ? (object)wartosc : null;
        }

        /// <summary>Kod typu dokumentu (np. 2 = FS).</summary>
        public int Typ => Rodzaj.Typ;

        /// <summary>Podtyp dokumentu (np. 1 = RR przy typie 1).</summary>
        public int Podtyp => Rodzaj.Podtyp;

        /// <summary>Numer w obrębie symbolu i roku; ustawienie numeru zajętego zgłasza wyjątek.</summary>
        public dynamic Numer
        {
            get { return numer ?? 0; }
            set
            {
                int? nowy = value == null ? (int?)null : Convert.ToInt32(value);
                if (nowy.HasValue)
                {
                    SprawdzNumer(nowy.Value, DataWystawienia.Year);
                }
                numer = nowy;
            }
        }

        /// <summary>Pełny numer, np. "FS 1/2026" (nadawany przy zapisie).</summary>
        public string NumerPelny => r.T("dok_NrPelny");

        /// <summary>Numer oryginalny (obcy) dokumentu.</summary>
        public string NumerOryginalny { get => r.T("dok_NrPelnyOryg") ?? ""; set => r["dok_NrPelnyOryg"] = value ?? ""; }

        /// <summary>Magazyn dokumentu.</summary>
        public int MagazynNadawczyId { get => r.L("dok_MagId"); set => r["dok_MagId"] = value; }

        /// <summary>Magazyn odbiorczy (MM).</summary>
        public int MagazynOdbiorczyId { get => r.L("dok_DoMagId"); set => r["dok_DoMagId"] = Id(value); }

        /// <summary>Kontrahent (DBNull gdy nie wybrano); ustawia też odbiorcę, gdy ten jest pusty.</summary>
        public dynamic KontrahentId
        {
            get { return r.L("dok_PlatnikId") > 0 ? (object)r.L("dok_PlatnikId") : DBNull.Value; }
            set
            {
                r["dok_PlatnikId"] = value is DBNull ? null : Id(Convert.ToInt32(value));
                if (OdbiorcaId <= 0)
                {
                    OdbiorcaId = r.L("dok_PlatnikId");
                }
            }
        }

        /// <summary>Odbiorca dokumentu.</summary>
        public int OdbiorcaId { get => r.L("dok_OdbiorcaId"); set => r["dok_OdbiorcaId"] = Id(value); }

        /// <summary>Rola odbiorcy.</summary>
        public RolaOdbiorcaEnum OdbiorcaRola { get => (RolaOdbiorcaEnum)r.L("dok_RolaOdbiorcy"); set => r["dok_RolaOdbiorcy"] = (int)value; }

        /// <summary>Adres dostawy (identyfikator z adr_Historia; 0 = brak).</summary>
        public int AdresDostawyId { get => r.L("dok_AdresDostawyId"); set => r["dok_AdresDostawyId"] = Id(value); }

        /// <summary>Kategoria dokumentu.</summary>
        public int KategoriaId { get => r.L("dok_KatId"); set => r["dok_KatId"] = Id(value); }

        /// <summary>Automatyczne przeliczanie (zastępnik liczy zawsze).</summary>
        public bool AutoPrzeliczanie { get; set; }

        /// <summary>Data wystawienia.</summary>
        public DateTime DataWystawienia { get => r.D("dok_DataWyst").Value; set => r["dok_DataWyst"] = value; }

        /// <summary>Data magazynowa.</summary>
        public DateTime DataMagazynowa { get => r.D("dok_DataMag").Value; set => r["dok_DataMag"] = value; }

        /// <summary>Data otrzymania.</summary>
        public DateTime DataOtrzymania { get => r.D("dok_DataOtrzym").Value; set => r["dok_DataOtrzym"] = value; }

        /// <summary>Data zakończenia dostawy.</summary>
        public DateTime DataZakonczeniaDostawy { get => r.D("dok_DataZakonczenia").Value; set => r["dok_DataZakonczenia"] = value; }

        /// <summary>Termin realizacji (zamówienia).</summary>
        public DateTime? TerminRealizacji { get => r.D("dok_TerminRealizacji"); set => r["dok_TerminRealizacji"] = value; }

        /// <summary>Termin płatności.</summary>
        public DateTime? PlatnoscKredytTermin { get => r.D("dok_PlatTermin"); set => r["dok_PlatTermin"] = value; }

        /// <summary>Forma dokumentu.</summary>
        public FormaDokumentuEnum FormaDokumentu { get => (FormaDokumentuEnum)r.L("dok_FormaDokumentu"); set => r["dok_FormaDokumentu"] = (int)value; }

        /// <summary>Czy ceny pozycji liczone są od brutto; zmiana przelicza pozycje.</summary>
        public bool LiczonyOdCenBrutto
        {
            get { return r.B("dok_CenyNaliczBrutto"); }
            set
            {
                foreach (SuPozycja p in Pozycje)
                {
                    p.ZmienTryb(value);
                }
                r["dok_CenyNaliczBrutto"] = value;
            }
        }

        /// <summary>Czy ceny pozycji liczone są od netto.</summary>
        public bool LiczonyOdCenNetto { get => !LiczonyOdCenBrutto; set => LiczonyOdCenBrutto = !value; }

        /// <summary>Metoda kasowa.</summary>
        public bool MetodaKasowa { get => r.B("dok_MetodaKasowa"); set => r["dok_MetodaKasowa"] = value; }

        /// <summary>Mechanizm podzielonej płatności.</summary>
        public bool PodzielonaPlatnosc { get => r.B("dok_PodzielonaPlatnosc"); set => r["dok_PodzielonaPlatnosc"] = value; }

        /// <summary>Poziom cen dla nowych pozycji (zastępnik bierze zawsze poziom 1).</summary>
        public int PoziomCenyId { get; set; }

        /// <summary>Rabat dokumentu w procentach (patrz SuPozycje.PrzeliczWedlugRabatu).</summary>
        public decimal RabatProcent { get => r.K("dok_Rabat"); set => r["dok_Rabat"] = value; }

        /// <summary>Rezerwacja towaru.</summary>
        public bool Rezerwacja { get => r.B("dok_Rezerwacja"); set => r["dok_Rezerwacja"] = value; }

        /// <summary>Status dokumentu.</summary>
        public SubiektDokumentStatusEnum StatusDokumentu { get => (SubiektDokumentStatusEnum)r.L("dok_Status"); set => r["dok_Status"] = (int)value; }

        /// <summary>Kod rodzaju transakcji.</summary>
        public int TransakcjaKod { get => r.L("dok_TransakcjaKod"); set => r["dok_TransakcjaKod"] = value; }

        /// <summary>Rodzaj operacji VAT: przyjmuje DokVatTransakcjaVATEnum lub liczbę, zwraca liczbę.</summary>
        public dynamic TransakcjaRodzajOperacjiVat { get => r.L("dok_RodzajOperacjiVat"); set => r["dok_RodzajOperacjiVat"] = Convert.ToInt32(value); }

        /// <summary>Uwagi.</summary>
        public string Uwagi { get => r.T("dok_Uwagi") ?? ""; set => r["dok_Uwagi"] = value ?? ""; }

        /// <summary>Symbol waluty.</summary>
        public string WalutaSymbol { get => r.T("dok_Waluta"); set => r["dok_Waluta"] = value ?? "PLN"; }

        /// <summary>Kurs waluty.</summary>
        public decimal WalutaKurs { get => r.K("dok_WalutaKurs"); set => r["dok_WalutaKurs"] = value; }

        /// <summary>Płatność gotówką.</summary>
        public decimal PlatnoscGotowkaKwota { get => r.K("dok_PlatGotowka"); set => r["dok_PlatGotowka"] = value; }

        /// <summary>Płatność przelewem.</summary>
        public decimal PlatnoscPrzelewKwota { get => r.K("dok_PlatPrzelew"); set => r["dok_PlatPrzelew"] = value; }

        /// <summary>Forma płatności kartą.</summary>
        public int PlatnoscKartaId { get => r.L("dok_PlatKartaId"); set => r["dok_PlatKartaId"] = value; }

        /// <summary>Płatność kartą.</summary>
        public decimal PlatnoscKartaKwota { get => r.K("dok_PlatKarta"); set => r["dok_PlatKarta"] = value; }

        /// <summary>Forma płatności kredytem kupieckim.</summary>
        public int PlatnoscKredytId { get => r.L("dok_PlatKredytId"); set => r["dok_PlatKredytId"] = value; }

        /// <summary>Płatność kredytem kupieckim.</summary>
        public decimal PlatnoscKredytKwota { get => r.K("dok_PlatKredyt"); set => r["dok_PlatKredyt"] = value; }

        /// <summary>Forma płatności ratalnej.</summary>
        public int PlatnoscRatyId { get => r.L("dok_PlatRatyId"); set => r["dok_PlatRatyId"] = value; }

        /// <summary>Płatność w ratach.</summary>
        public decimal PlatnoscRatyKwota { get => r.K("dok_PlatRaty"); set => r["dok_PlatRaty"] = value; }

        /// <summary>Pozycje dokumentu.</summary>
        public SuPozycje Pozycje { get; }

        /// <summary>Braki magazynowe: zawsze puste (zastępnik nie prowadzi stanów).</summary>
        public SuBraki PozycjeBrakujace { get; }

        /// <summary>Suma wartości netto pozycji po rabacie.</summary>
        public decimal WartoscNetto => Pozycje.Lista.Sum(p => (decimal)p.WartoscNettoPoRabacie);

        /// <summary>Suma wartości brutto pozycji po rabacie.</summary>
        public decimal WartoscBrutto => Pozycje.Lista.Sum(p => (decimal)p.WartoscBruttoPoRabacie);

        /// <summary>Brutto pomniejszone o zapłatę gotówką i kartą.</summary>
        public decimal KwotaDoZaplaty => Math.Max(0m, WartoscBrutto - PlatnoscGotowkaKwota - PlatnoscKartaKwota);

        /// <summary>
        /// Nadaje pozycjom jednakowy rabat tak, by wartość dokumentu (brutto) równała się podanej;
        /// różnicę zaokrągleń przejmuje ostatnia pozycja.
        /// </summary>
        public void NadajRabatDoWartosci(object wartosc)
        {
            decimal cel = Convert.ToDecimal(wartosc);
            var lista = Pozycje.Lista;
            decimal przed = lista.Sum(p => p.WartoscBruttoPrzedRabatem);
            if (lista.Count == 0 || przed == 0m)
            {
                throw new Exception("Nie można nadać rabatu dokumentowi o zerowej wartości.");
            }
            decimal rabat = SuPozycja.Zaokraglij((1m - cel / przed) * 100m);
            foreach (var p in lista)
            {
                p.RabatProcent = rabat;
            }
            var ostatnia = lista[lista.Count - 1];
            ostatnia.WartoscBruttoPoRabacie = (decimal)ostatnia.WartoscBruttoPoRabacie + cel - WartoscBrutto;
        }

        /// <summary>Kurs waluty: zastępnik nie ma tabeli kursów, więc zawsze zgłasza brak kursu.</summary>
        public void PobierzKursWalutyWgParametrow()
        {
            throw new Exception("Brak kursu waluty " + WalutaSymbol + " na dzień " + DataWystawienia.ToShortDateString() + ".");
        }

        /// <summary>Przelicza dokument (wartości liczone są na bieżąco).</summary>
        public void Przelicz()
        {
        }

        /// <summary>Wyświetla dokument: zastępnik niczego nie pokazuje.</summary>
        public void Wyswietl(bool modalnie)
        {
        }

        /// <summary>Zamyka dokument (zastępnik nie trzyma zasobów).</summary>
        public void Zamknij()
        {
        }

        /// <summary>Usuwa zapisany dokument razem z pozycjami.</summary>
        public void Usun(bool pytaj)
        {
            if (r.Id > 0)
            {
                Sub.Baza.Wykonaj("DELETE FROM dok_Pozycja WHERE ob_DokHanId = ?", r.Id);
                Sub.Baza.Wykonaj("DELETE FROM dok__Dokument WHERE dok_Id = ?", r.Id);
                r.Id = 0;
            }
        }

        /// <summary>Zgłasza wyjątek, gdy numer jest niedodatni albo zajęty w symbolu i roku.</summary>
        private void SprawdzNumer(int nr, int rok)
        {
            if (nr <= 0)
            {
                throw new Exception("Niepoprawny numer dokumentu: " + nr);
            }
            var zajety = Sub.Baza.Skalar("SELECT dok_Id FROM dok__Dokument WHERE dok_Symbol = ? AND dok_Rok = ? AND dok_Nr = ? AND dok_Id <> ?",
                Rodzaj.Symbol, rok, nr, r.Id);
            if (zajety != null && !(zajety is DBNull))
            {
                throw new Exception("Numer " + nr + " jest już zajęty przez inny dokument " + Rodzaj.Symbol + " w roku " + rok + ".");
            }
        }

        /// <summary>
        /// Zapisuje nagłówek i pozycje; bez podanego numeru (albo po zmianie roku) nadaje kolejny
        /// numer w obrębie symbolu i roku wystawienia.
        /// </summary>
        public void Zapisz()
        {
            int rok = DataWystawienia.Year;
            if (numer.HasValue && (r.Id == 0 || r.L("dok_Rok") == rok))
            {
                SprawdzNumer(numer.Value, rok);
            }
            else
            {
                numer = Polaczenie.Liczba(Sub.Baza.Skalar("SELECT MAX(dok_Nr) FROM dok__Dokument WHERE dok_Symbol = ? AND dok_Rok = ?", Rodzaj.Symbol, rok)) + 1;
            }
            r["dok_Nr"] = numer;
            r["dok_Rok"] = rok;
            r["dok_NrPelny"] = Rodzaj.Symbol + " " + numer + "/" + rok;
            r["dok_WartNetto"] = WartoscNetto;
            r["dok_WartBrutto"] = WartoscBrutto;
            r["dok_WartVat"] = WartoscBrutto - WartoscNetto;
            r["dok_KwDoZaplaty"] = KwotaDoZaplaty;
            int poprzednieId = r.Id;
            Sub.Baza.Wykonaj("BEGIN");
            try
            {
                r.Zapisz();
                Sub.Baza.Wykonaj("DELETE FROM dok_Pozycja WHERE ob_DokHanId = ?", r.Id);
                int lp = 1;
                foreach (var p in Pozycje.Lista)
                {
                    p.Zapisz(r.Id, lp++);
                }
                Sub.Baza.Wykonaj("COMMIT");
            }
            catch
            {
                Sub.Baza.Wykonaj("ROLLBACK");
                r.Id = poprzednieId;
                throw;
            }
        }
    }

    /// <summary>
    /// Braki towarów na dokumencie: zastępnik nie prowadzi stanów, więc lista jest zawsze pusta.
    /// </summary>
    public class SuBraki : IEnumerable
    {
        /// <summary>Pomijanie rezerwacji przy liczeniu braków.</summary>
        public bool PomijanieRezerwacji { get; set; }

        /// <summary>Wylicza braki (żadnych).</summary>
        public IEnumerator GetEnumerator()
        {
            return new List<SuBrak>().GetEnumerator();
        }
    }

    /// <summary>
    /// Brak towaru na dokumencie.
    /// </summary>
    public class SuBrak
    {
        /// <summary>Symbol towaru.</summary>
        public string TowarSymbol { get; set; }

        /// <summary>Nazwa towaru.</summary>
        public string TowarNazwa { get; set; }

        /// <summary>Brakująca ilość.</summary>
        public decimal Brak { get; set; }

        /// <summary>Jednostka miary.</summary>
        public string Jm { get; set; }
    }
}
