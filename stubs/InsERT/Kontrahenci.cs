// Zastępnik (stand-in) Subiekt GT / Sfera: kontrahenci (kh__Kontrahent) i ich adresy dostaw
// (kh_AdresyDostawy + adr_Historia).
using System;
using System.Collections.Generic;

namespace InsERT
{
    /// <summary>
    /// Menedżer kontrahentów.
    /// </summary>
    public class KontrahenciManager
    {
        private readonly Subiekt sub;

        internal KontrahenciManager(Subiekt sub)
        {
            this.sub = sub;
        }

        /// <summary>Czy istnieje kontrahent o podanym identyfikatorze.</summary>
        public bool Istnieje(object id)
        {
            return new Rekord(sub.Baza, "kh__Kontrahent", "kh_Id").Wczytaj(Convert.ToInt32(id));
        }

        /// <summary>Wczytuje kontrahenta.</summary>
        public Kontrahent Wczytaj(object id)
        {
            var kh = new Kontrahent(sub);
            if (!kh.R.Wczytaj(Convert.ToInt32(id)))
            {
                throw new Exception("Kontrahent o identyfikatorze " + id + " nie istnieje.");
            }
            return kh;
        }

        /// <summary>Nowy kontrahent (zapisywany przez Zapisz).</summary>
        public Kontrahent DodajKontrahenta()
        {
            return new Kontrahent(sub);
        }
    }

    /// <summary>
    /// Kontrahent; pusty symbol dostaje przy zapisie postać "KH&lt;id&gt;". Teksty null zapisuje jako puste.
    /// </summary>
    public class Kontrahent
    {
        private readonly Subiekt sub;
        internal readonly Rekord R;

        internal Kontrahent(Subiekt sub)
        {
            this.sub = sub;
            R = new Rekord(sub.Baza, "kh__Kontrahent", "kh_Id");
            AdresyDostaw = new KhAdresyDostaw(sub);
        }

        /// <summary>Ustawia kolumnę tekstową (null jako pusty tekst).</summary>
        private void Ustaw(string kolumna, string wartosc)
        {
            R[kolumna] = wartosc ?? "";
        }

        /// <summary>Identyfikator (0 przed zapisem).</summary>
        public int Identyfikator => R.Id;

        /// <summary>Symbol (unikalny).</summary>
        public string Symbol { get => R.T("kh_Symbol"); set => Ustaw("kh_Symbol", value); }

        /// <summary>Nazwa skrócona.</summary>
        public string Nazwa { get => R.T("kh_Nazwa"); set => Ustaw("kh_Nazwa", value); }

        /// <summary>Nazwa pełna.</summary>
        public string NazwaPelna { get => R.T("kh_NazwaPelna"); set => Ustaw("kh_NazwaPelna", value); }

        /// <summary>NIP.</summary>
        public string NIP { get => R.T("kh_NIP"); set => Ustaw("kh_NIP", value); }

        /// <summary>PESEL.</summary>
        public string PESEL { get => R.T("kh_PESEL"); set => Ustaw("kh_PESEL", value); }

        /// <summary>Ulica.</summary>
        public string Ulica { get => R.T("kh_Ulica"); set => Ustaw("kh_Ulica", value); }

        /// <summary>Numer domu.</summary>
        public string NrDomu { get => R.T("kh_NrDomu"); set => Ustaw("kh_NrDomu", value); }

        /// <summary>Numer lokalu.</summary>
        public string NrLokalu { get => R.T("kh_NrLokalu"); set => Ustaw("kh_NrLokalu", value); }

        /// <summary>Kod pocztowy.</summary>
        public string KodPocztowy { get => R.T("kh_KodPocztowy"); set => Ustaw("kh_KodPocztowy", value); }

        /// <summary>Miejscowość.</summary>
        public string Miejscowosc { get => R.T("kh_Miejscowosc"); set => Ustaw("kh_Miejscowosc", value); }

        /// <summary>Województwo.</summary>
        public string Wojewodztwo { get => R.T("kh_Wojewodztwo"); set => Ustaw("kh_Wojewodztwo", value); }

        /// <summary>Powiat.</summary>
        public string Powiat { get => R.T("kh_Powiat"); set => Ustaw("kh_Powiat", value); }

        /// <summary>Telefon.</summary>
        public string Telefon { get => R.T("kh_Telefon"); set => Ustaw("kh_Telefon", value); }

        /// <summary>Adres e-mail.</summary>
        public string Email { get => R.T("kh_Email"); set => Ustaw("kh_Email", value); }

        /// <summary>Imię osoby.</summary>
        public string OsobaImie { get => R.T("kh_Imie"); set => Ustaw("kh_Imie", value); }

        /// <summary>Nazwisko osoby.</summary>
        public string OsobaNazwisko { get => R.T("kh_Nazwisko"); set => Ustaw("kh_Nazwisko", value); }

        /// <summary>Państwo (identyfikator z sl_Panstwo; domyślnie 1 = Polska).</summary>
        public int Panstwo { get => R["kh_IdPanstwo"] == null ? 1 : R.L("kh_IdPanstwo"); set => R["kh_IdPanstwo"] = value; }

        /// <summary>Czy kontrahent jest osobą fizyczną (kh_Typ 2).</summary>
        public bool Osoba { get => R.L("kh_Typ") == 2; set => R["kh_Typ"] = value ? 2 : 1; }

        /// <summary>Nabywca-płatnik (DBNull gdy brak).</summary>
        public dynamic NabywcaPlatnikId
        {
            get { return R.L("kh_IdNabywcaPlatnik") > 0 ? (object)R.L("kh_IdNabywcaPlatnik") : DBNull.Value; }
            set { R["kh_IdNabywcaPlatnik"] = value is DBNull ? null : value; }
        }

        /// <summary>Adresy dostaw kontrahenta.</summary>
        public KhAdresyDostaw AdresyDostaw { get; }

        /// <summary>Zapisuje kontrahenta; symbol musi być unikalny.</summary>
        public void Zapisz()
        {
            if (string.IsNullOrWhiteSpace(Symbol))
            {
                Symbol = "KH" + (Polaczenie.Liczba(sub.Baza.Skalar("SELECT MAX(kh_Id) FROM kh__Kontrahent")) + 1);
            }
            var inny = sub.Baza.Skalar("SELECT kh_Id FROM kh__Kontrahent WHERE kh_Symbol = ? AND kh_Id <> ?", Symbol, R.Id);
            if (inny != null && !(inny is DBNull))
            {
                throw new Exception("Kontrahent o symbolu " + Symbol + " już istnieje.");
            }
            R.Zapisz();
        }

        /// <summary>Zamyka obiekt (zastępnik nie trzyma zasobów).</summary>
        public void Zamknij()
        {
        }
    }

    /// <summary>
    /// Adresy dostaw kontrahenta; nowe adresy zapisuje Zapisz.
    /// </summary>
    public class KhAdresyDostaw
    {
        private readonly Subiekt sub;
        private readonly List<KhAdresDostawy> nowe = new List<KhAdresDostawy>();

        internal KhAdresyDostaw(Subiekt sub)
        {
            this.sub = sub;
        }

        /// <summary>Nowy adres dostawy kontrahenta.</summary>
        public KhAdresDostawy Dodaj(int khId)
        {
            var adres = new KhAdresDostawy { KontrahentId = khId, Panstwo = 1 };
            nowe.Add(adres);
            return adres;
        }

        /// <summary>Zapisuje dodane adresy (adr_Historia i kh_AdresyDostawy); teksty null jako puste.</summary>
        public void Zapisz()
        {
            foreach (var a in nowe)
            {
                int idAdresu = sub.Baza.Dodaj("INSERT INTO adr_Historia (adrh_Nazwa, adrh_Ulica, adrh_NrDomu, adrh_Kod, adrh_Miejscowosc, "
                    + "adrh_IdPanstwo, adrh_Telefon) VALUES (?, ?, ?, ?, ?, ?, ?)", a.Nazwa ?? "", a.Ulica ?? "", a.NrDomu ?? "",
                    a.KodPocztowy ?? "", a.Miejscowosc ?? "", a.Panstwo > 0 ? a.Panstwo : 1, a.Telefon ?? "");
                if (a.UstawJakoDomyslny)
                {
                    sub.Baza.Wykonaj("UPDATE kh_AdresyDostawy SET adk_Domyslny = 0 WHERE adk_IdKhnt = ?", a.KontrahentId);
                }
                sub.Baza.Wykonaj("INSERT INTO kh_AdresyDostawy (adk_IdKhnt, adk_IdAdresuHist, adk_Domyslny) VALUES (?, ?, ?)",
                    a.KontrahentId, idAdresu, a.UstawJakoDomyslny);
            }
            nowe.Clear();
        }
    }

    /// <summary>
    /// Adres dostawy kontrahenta.
    /// </summary>
    public class KhAdresDostawy
    {
        internal int KontrahentId;

        /// <summary>Nazwa adresata.</summary>
        public string Nazwa { get; set; }

        /// <summary>Ulica.</summary>
        public string Ulica { get; set; }

        /// <summary>Numer domu.</summary>
        public string NrDomu { get; set; }

        /// <summary>Kod pocztowy.</summary>
        public string KodPocztowy { get; set; }

        /// <summary>Miejscowość.</summary>
        public string Miejscowosc { get; set; }

        /// <summary>Państwo (identyfikator z sl_Panstwo).</summary>
        public int Panstwo { get; set; }

        /// <summary>Telefon.</summary>
        public string Telefon { get; set; }

        /// <summary>Czy adres ma być domyślnym adresem dostawy.</summary>
        public bool UstawJakoDomyslny { get; set; }
    }
}
