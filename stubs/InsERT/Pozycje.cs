// Zastępnik (stand-in) Subiekt GT / Sfera: pozycje dokumentu (SuPozycje, SuPozycja,
// SuPozycjaKorekty); ceny i wartości liczone z ilości, ceny, stawki VAT i rabatu.
using System;
using System.Collections;
using System.Collections.Generic;

namespace InsERT
{
    /// <summary>
    /// Pozycje dokumentu (indeks od 0).
    /// </summary>
    public class SuPozycje : IEnumerable
    {
        private readonly SuDokument dokument;
        internal readonly List<SuPozycja> Lista = new List<SuPozycja>();

        internal SuPozycje(SuDokument dokument)
        {
            this.dokument = dokument;
        }

        /// <summary>Dodaje pustą pozycję (korekty dla KFS i KFZ).</summary>
        private SuPozycja Nowa()
        {
            var poz = dokument.Typ == 5 || dokument.Typ == 6 ? new SuPozycjaKorekty(dokument) : new SuPozycja(dokument);
            Lista.Add(poz);
            return poz;
        }

        /// <summary>Dodaje pozycję wczytaną z wiersza dok_Pozycja.</summary>
        internal void Wczytaj(Dictionary<string, object> wiersz)
        {
            Nowa().Wczytaj(wiersz);
        }

        /// <summary>Dodaje pozycję z towarem z kartoteki (cena z poziomu 1, przy zakupie cena kartotekowa).</summary>
        public SuPozycja Dodaj(object towarId)
        {
            var towar = dokument.Sub.TowaryManager.WczytajTowar(Convert.ToInt32(towarId));
            var poz = Nowa();
            poz.UstawTowar(towar);
            return poz;
        }

        /// <summary>Dodaje usługę jednorazową (bez towaru z kartoteki), stawka VAT 23%.</summary>
        public SuPozycja DodajUslugeJednorazowa()
        {
            var poz = Nowa();
            poz.VatId = 1;
            return poz;
        }

        /// <summary>Liczba pozycji.</summary>
        public int Liczba => Lista.Count;

        /// <summary>Pozycja o indeksie (od 0).</summary>
        public SuPozycja this[int indeks] => Lista[indeks];

        /// <summary>Nadaje wszystkim pozycjom rabat dokumentu.</summary>
        public void PrzeliczWedlugRabatu()
        {
            foreach (var p in Lista)
            {
                p.RabatProcent = dokument.RabatProcent;
            }
        }

        /// <summary>Wylicza pozycje.</summary>
        public IEnumerator GetEnumerator()
        {
            return Lista.GetEnumerator();
        }
    }

    /// <summary>
    /// Pozycja dokumentu. Ceny i wartości trzymane są w rodzaju wiodącym dokumentu (netto lub
    /// brutto); drugi rodzaj liczony jest ze stawki VAT. Podana wartość pozycji ma pierwszeństwo
    /// przed iloczynem ilości i ceny.
    /// </summary>
    public class SuPozycja
    {
        private readonly SuDokument dokument;
        private int? towarId;
        private bool brutto;
        private decimal ilosc = 1m;
        private decimal vatProcent;
        private int vatId;
        private decimal rabat;
        private decimal cenaPrzed;
        private decimal cenaPo;
        private decimal? wartPrzed;
        private decimal? wartPo;
        private string towarSymbol;
        private string towarNazwa;

        internal SuPozycja(SuDokument dokument)
        {
            this.dokument = dokument;
            brutto = dokument.LiczonyOdCenBrutto;
            Jm = "szt.";
        }

        /// <summary>Zaokrągla do groszy (połówki w górę).</summary>
        internal static decimal Zaokraglij(decimal x)
        {
            return Math.Round(x, 2, MidpointRounding.AwayFromZero);
        }

        private decimal Mnoznik => 1m + vatProcent / 100m;

        /// <summary>Kwota netto lub brutto przeliczona na drugi rodzaj stawką VAT pozycji.</summary>
        private decimal Kwota(decimal x, bool zBrutto, bool naBrutto)
        {
            return zBrutto == naBrutto ? x : naBrutto ? Zaokraglij(x * Mnoznik) : Zaokraglij(x / Mnoznik);
        }

        private decimal WartPrzed => wartPrzed ?? Zaokraglij(ilosc * cenaPrzed);

        private decimal WartPo => wartPo ?? (wartPrzed.HasValue ? Zaokraglij(wartPrzed.Value * (1m - rabat / 100m)) : Zaokraglij(ilosc * cenaPo));

        /// <summary>Cena przed rabatem; cena po rabacie z bieżącego rabatu.</summary>
        private void UstawCenePrzed(decimal x)
        {
            cenaPrzed = x;
            cenaPo = Zaokraglij(x * (1m - rabat / 100m));
            wartPrzed = wartPo = null;
        }

        /// <summary>Cena po rabacie; rabat wyliczany z ceny przed rabatem (brak ceny przed = rabat 0).</summary>
        private void UstawCenePo(decimal x)
        {
            if (cenaPrzed == 0m)
            {
                cenaPrzed = x;
                rabat = 0m;
            }
            else
            {
                rabat = Zaokraglij((1m - x / cenaPrzed) * 100m);
            }
            cenaPo = x;
            wartPrzed = wartPo = null;
        }

        /// <summary>Wartość przed rabatem; ceny wyliczane z ilości.</summary>
        private void UstawWartPrzed(decimal x)
        {
            wartPrzed = x;
            wartPo = null;
            if (ilosc != 0m)
            {
                cenaPrzed = Zaokraglij(x / ilosc);
                cenaPo = Zaokraglij(cenaPrzed * (1m - rabat / 100m));
            }
        }

        /// <summary>Wartość po rabacie; cena po rabacie i rabat wyliczane z niej.</summary>
        private void UstawWartPo(decimal x)
        {
            decimal podstawa = WartPrzed;
            if (ilosc != 0m)
            {
                cenaPo = Zaokraglij(x / ilosc);
            }
            if (podstawa == 0m)
            {
                wartPrzed = x;
                cenaPrzed = cenaPo;
                rabat = 0m;
            }
            else
            {
                rabat = Zaokraglij((1m - x / podstawa) * 100m);
            }
            wartPo = x;
        }

        /// <summary>Przechodzi na ceny netto lub brutto, zachowując kwoty.</summary>
        internal void ZmienTryb(bool naBrutto)
        {
            if (naBrutto == brutto)
            {
                return;
            }
            cenaPrzed = Kwota(cenaPrzed, brutto, naBrutto);
            cenaPo = Kwota(cenaPo, brutto, naBrutto);
            wartPrzed = wartPrzed.HasValue ? Kwota(wartPrzed.Value, brutto, naBrutto) : (decimal?)null;
            wartPo = wartPo.HasValue ? Kwota(wartPo.Value, brutto, naBrutto) : (decimal?)null;
            brutto = naBrutto;
        }

        /// <summary>Ustawia towar, jego jednostkę, stawkę VAT i cenę.</summary>
        internal void UstawTowar(Towar towar)
        {
            towarId = towar.Identyfikator;
            towarSymbol = towar.Symbol;
            towarNazwa = towar.Nazwa;
            Jm = towar.JednostkaMiary;
            VatId = dokument.Rodzaj.Zakup ? towar.StawkaVatZakupuId : towar.StawkaVatSprzedazyId;
            if (dokument.Rodzaj.Zakup)
            {
                UstawCenePrzed(Kwota(towar.CenaKartotekowa, false, brutto));
            }
            else
            {
                var cena = towar.Ceny[1];
                UstawCenePrzed(brutto ? (decimal)cena.Brutto : (decimal)cena.Netto);
            }
        }

        /// <summary>Wczytuje pozycję z wiersza dok_Pozycja.</summary>
        internal void Wczytaj(Dictionary<string, object> w)
        {
            towarId = w["ob_TowId"] is DBNull ? (int?)null : Polaczenie.Liczba(w["ob_TowId"]);
            if (towarId.HasValue)
            {
                var t = dokument.Sub.Baza.Wiersze("SELECT tw_Symbol, tw_Nazwa FROM tw__Towar WHERE tw_Id = ?", towarId.Value);
                if (t.Count > 0)
                {
                    towarSymbol = Polaczenie.Tekst(t[0]["tw_Symbol"]);
                    towarNazwa = Polaczenie.Tekst(t[0]["tw_Nazwa"]);
                }
            }
            UslJednNazwa = Polaczenie.Tekst(w["ob_UslJednNazwa"]);
            UslJednPKWiU = Polaczenie.Tekst(w["ob_UslJednPKWiU"]);
            Jm = Polaczenie.Tekst(w["ob_Jm"]);
            ilosc = Polaczenie.Kwota(w["ob_Ilosc"]);
            vatId = Polaczenie.Liczba(w["ob_VatId"]);
            vatProcent = Polaczenie.Kwota(w["ob_VatProc"]);
            rabat = Polaczenie.Kwota(w["ob_Rabat"]);
            string r = brutto ? "Brutto" : "Netto";
            cenaPrzed = Polaczenie.Kwota(w["ob_Cena" + r + "Przed"]);
            cenaPo = Polaczenie.Kwota(w["ob_Cena" + r]);
            wartPrzed = Polaczenie.Kwota(w["ob_Wart" + r + "Przed"]);
            wartPo = Polaczenie.Kwota(w["ob_Wart" + r]);
            KodDostawy = Polaczenie.Tekst(w["ob_KodDostawy"]);
            Opis = Polaczenie.Tekst(w["ob_Opis"]);
        }

        /// <summary>Zapisuje pozycję jako wiersz dok_Pozycja.</summary>
        internal void Zapisz(int dokId, int lp)
        {
            dokument.Sub.Baza.Wykonaj("INSERT INTO dok_Pozycja (ob_DokHanId, ob_Lp, ob_TowId, ob_UslJednNazwa, ob_UslJednPKWiU, ob_Jm, "
                + "ob_Ilosc, ob_VatId, ob_VatProc, ob_Rabat, ob_CenaNettoPrzed, ob_CenaBruttoPrzed, ob_CenaNetto, ob_CenaBrutto, "
                + "ob_WartNettoPrzed, ob_WartBruttoPrzed, ob_WartNetto, ob_WartBrutto, ob_KodDostawy, ob_Opis) "
                + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                dokId, lp, towarId, UslJednNazwa, UslJednPKWiU, Jm ?? "", ilosc, vatId, vatProcent, rabat,
                CenaNettoPrzedRabatem, CenaBruttoPrzedRabatem, CenaNettoPoRabacie, CenaBruttoPoRabacie,
                WartoscNettoPrzedRabatem, WartoscBruttoPrzedRabatem, (decimal)WartoscNettoPoRabacie, (decimal)WartoscBruttoPoRabacie,
                KodDostawy, Opis);
        }

        /// <summary>Towar z kartoteki (DBNull dla usługi jednorazowej).</summary>
        public dynamic TowarId => towarId.HasValue ? (object)towarId.Value : DBNull.Value;

        /// <summary>Czy to usługa jednorazowa.</summary>
        public bool UslugaJednorazowa => !towarId.HasValue;

        /// <summary>Nazwa usługi jednorazowej.</summary>
        public string UslJednNazwa { get; set; }

        /// <summary>PKWiU usługi jednorazowej.</summary>
        public string UslJednPKWiU { get; set; }

        /// <summary>Symbol towaru (pusty dla usługi jednorazowej).</summary>
        public string TowarSymbol => towarId.HasValue ? towarSymbol : "";

        /// <summary>Nazwa towaru (dla usługi jednorazowej jej nazwa).</summary>
        public string TowarNazwa => towarId.HasValue ? towarNazwa : UslJednNazwa;

        /// <summary>Jednostka miary.</summary>
        public string Jm { get; set; }

        /// <summary>Ilość w jednostce pozycji.</summary>
        public decimal IloscJm
        {
            get { return ilosc; }
            set
            {
                ilosc = value;
                wartPrzed = wartPo = null;
            }
        }

        /// <summary>Stawka VAT w procentach.</summary>
        public decimal VatProcent => vatProcent;

        /// <summary>Identyfikator stawki VAT (sl_StawkaVat); rodzaj wiodący cen zostaje, drugi się przelicza.</summary>
        public int VatId
        {
            get { return vatId; }
            set
            {
                var stawka = dokument.Sub.Baza.Skalar("SELECT vat_Stawka FROM sl_StawkaVat WHERE vat_Id = ?", value);
                if (stawka == null || stawka is DBNull)
                {
                    throw new Exception("Nie istnieje stawka VAT o identyfikatorze " + value + ".");
                }
                vatId = value;
                vatProcent = Polaczenie.Kwota(stawka);
            }
        }

        /// <summary>To samo co VatId.</summary>
        public int StawkaPodatkuVAT
        {
            get { return VatId; }
            set { VatId = value; }
        }

        /// <summary>Rabat w procentach.</summary>
        public decimal RabatProcent
        {
            get { return rabat; }
            set
            {
                rabat = value;
                cenaPo = Zaokraglij(cenaPrzed * (1m - rabat / 100m));
                wartPrzed = wartPo = null;
            }
        }

        /// <summary>Cena netto przed rabatem.</summary>
        public decimal CenaNettoPrzedRabatem
        {
            get { return Kwota(cenaPrzed, brutto, false); }
            set { UstawCenePrzed(Kwota(value, false, brutto)); }
        }

        /// <summary>Cena brutto przed rabatem.</summary>
        public decimal CenaBruttoPrzedRabatem
        {
            get { return Kwota(cenaPrzed, brutto, true); }
            set { UstawCenePrzed(Kwota(value, true, brutto)); }
        }

        /// <summary>Cena netto po rabacie.</summary>
        public decimal CenaNettoPoRabacie
        {
            get { return Kwota(cenaPo, brutto, false); }
            set { UstawCenePo(Kwota(value, false, brutto)); }
        }

        /// <summary>Cena brutto po rabacie.</summary>
        public decimal CenaBruttoPoRabacie
        {
            get { return Kwota(cenaPo, brutto, true); }
            set { UstawCenePo(Kwota(value, true, brutto)); }
        }

        /// <summary>Wartość netto przed rabatem.</summary>
        public decimal WartoscNettoPrzedRabatem
        {
            get { return Kwota(WartPrzed, brutto, false); }
            set { UstawWartPrzed(Kwota(value, false, brutto)); }
        }

        /// <summary>Wartość brutto przed rabatem.</summary>
        public decimal WartoscBruttoPrzedRabatem
        {
            get { return Kwota(WartPrzed, brutto, true); }
            set { UstawWartPrzed(Kwota(value, true, brutto)); }
        }

        /// <summary>Wartość netto po rabacie (przyjmuje decimal lub decimal?; null pomija).</summary>
        public dynamic WartoscNettoPoRabacie
        {
            get { return Kwota(WartPo, brutto, false); }
            set
            {
                if (value != null)
                {
                    UstawWartPo(Kwota(Convert.ToDecimal(value), false, brutto));
                }
            }
        }

        /// <summary>Wartość brutto po rabacie (przyjmuje decimal lub decimal?; null pomija).</summary>
        public dynamic WartoscBruttoPoRabacie
        {
            get { return Kwota(WartPo, brutto, true); }
            set
            {
                if (value != null)
                {
                    UstawWartPo(Kwota(Convert.ToDecimal(value), true, brutto));
                }
            }
        }

        /// <summary>Kod dostawy.</summary>
        public string KodDostawy { get; set; }

        /// <summary>Opis pozycji.</summary>
        public string Opis { get; set; }
    }

    /// <summary>
    /// Pozycja dokumentu korygującego (KFS, KFZ).
    /// </summary>
    public class SuPozycjaKorekty : SuPozycja
    {
        internal SuPozycjaKorekty(SuDokument dokument) : base(dokument)
        {
        }
    }
}
