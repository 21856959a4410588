using System;
using System.ComponentModel;
using System.Linq;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace NormeTor
{
    /// <summary>
    /// Wyszukiwanie, zakładanie i odczyt kartotek towarów i usług Subiekta.
    /// </summary>
    public class Towary
    {
        private readonly NormeTorCore NormeTor;

        public BackgroundWorker Worker { get; set; }

        public Towary(NormeTorCore normeTor)
        {
            NormeTor = normeTor;
        }

        /// <summary>
        /// Menedżer kartotek towarów Subiekta.
        /// </summary>
        public InsERT.TowaryManager TwManager => NormeTor.Sub.TowaryManager;

        /// <summary>
        /// Podstawowe dane kartoteki: symbol, nazwa, opis, jednostka, PKWiU, kod kreskowy i rodzaj.
        /// </summary>
        public PreTowar PobierzPodstawowe(int towarId)
        {
            return NormeTor.Wczytaj("SELECT tw_Symbol, tw_Nazwa, tw_Opis, tw_JednMiary, tw_PKWiU, tw_PodstKodKresk, tw_Rodzaj FROM tw__Towar WHERE tw_Id = ?",
                p => new PreTowar(Convert.ToInt32(p[6]) == 2 ? ERodzajTowaru.Usluga : ERodzajTowaru.Towar)
                {
                    Symbol = p[0].ToString(),
                    Nazwa = p[1].ToString(),
                    Opis = p[2].ToString(),
                    JM = p[3].ToString(),
                    PKWiU = p[4].ToString(),
                    KodKreskowy = p[5].ToString()
                }, towarId).FirstOrDefault();
        }

        /// <summary>
        /// Kartoteka rozpoznana według ustawienia RozpoznajTwPo_GT albo null. Szukana jest wartość
        /// pola identyfikacyjnego, a gdy go nie podano, pole towaru odpowiadające ustawieniu.
        /// </summary>
        public InsERT.Towar Znajdz(PreTowar towar)
        {
            if (towar == null)
            {
                return null;
            }
            var wg = NormeTor.Ustawienia.RozpoznajTwPo_GT;
            string wartosc = towar.PoleIdentyfikacyjne;
            if (Funkcje.CzyPusty(wartosc))
            {
                switch (wg)
                {
                    case ERozpoznajTowarWg.SymbolDostawcy: wartosc = towar.SymbolDostawcy; break;
                    case ERozpoznajTowarWg.NazwaTowaru: wartosc = towar.Nazwa; break;
                    case ERozpoznajTowarWg.KodKreskowy: wartosc = towar.KodKreskowy; break;
                    case ERozpoznajTowarWg.Uwagi: wartosc = towar.Uwagi; break;
                    case ERozpoznajTowarWg.Opis: wartosc = towar.Opis; break;
                    case ERozpoznajTowarWg.Symbol: case ERozpoznajTowarWg.Dowolne: wartosc = Symbol(towar); break;
                    default: wartosc = towar.PoleWlasne; break;
                }
            }
            return Znajdz(wartosc, wg, true);
        }

        public InsERT.Towar Znajdz(DocumentItem pozycja)
        {
            return Znajdz(NaPreTowar(pozycja));
        }

        /// <summary>
        /// Kartoteka, której pole wskazane przez "wg" równa się tekstowi (przy dokladnie = false:
        /// zawiera go), albo null. "Dowolne" porównuje symbol, symbol dostawcy, nazwę, kody
        /// kreskowe, uwagi, opis i pola własne, a "PW_dowolne" same pola własne.
        /// </summary>
        public InsERT.Towar Znajdz(string tekst, ERozpoznajTowarWg wg, bool dokladnie)
        {
            if (Funkcje.CzyPusty(tekst))
            {
                return null;
            }
            string[] kolumny;
            string[] polaWlasne = Enumerable.Range(1, 8).Select(i => "tw_Pole" + i).ToArray();
            switch (wg)
            {
                case ERozpoznajTowarWg.Symbol: kolumny = new[] { "tw_Symbol" }; break;
                case ERozpoznajTowarWg.SymbolDostawcy: kolumny = new[] { "tw_DostSymbol" }; break;
                case ERozpoznajTowarWg.NazwaTowaru: kolumny = new[] { "tw_Nazwa" }; break;
                case ERozpoznajTowarWg.KodKreskowy: kolumny = new[] { "tw_PodstKodKresk", "kk_Kod" }; break;
                case ERozpoznajTowarWg.Uwagi: kolumny = new[] { "tw_Uwagi" }; break;
                case ERozpoznajTowarWg.Opis: kolumny = new[] { "tw_Opis" }; break;
                case ERozpoznajTowarWg.PW_dowolne: kolumny = polaWlasne; break;
                case ERozpoznajTowarWg.Dowolne:
                    kolumny = new[] { "tw_Symbol", "tw_DostSymbol", "tw_Nazwa", "tw_PodstKodKresk", "kk_Kod", "tw_Uwagi", "tw_Opis" }.Concat(polaWlasne).ToArray();
                    break;
                default: kolumny = new[] { polaWlasne[wg - ERozpoznajTowarWg.PW1] }; break;
            }
            string warunek = string.Join(" OR ", kolumny.Select(k => k + (dokladnie ? " = ?" : " LIKE ?")));
            string szukany = dokladnie ? tekst.Trim() : "%" + tekst.Trim() + "%";
            int id = NormeTor.Wczytaj("SELECT DISTINCT tw_Id FROM tw__Towar LEFT JOIN tw_KodKreskowy ON kk_IdTowar = tw_Id WHERE " + warunek + " ORDER BY tw_Id",
                p => Convert.ToInt32(p[0]), kolumny.Select(k => (object)szukany).ToArray()).DefaultIfEmpty(-1).First();
            return id > 0 ? TwManager.WczytajTowar(id) : null;
        }

        /// <summary>
        /// Zakłada kartotekę (usługę dla rodzaju Usluga) i zwraca jej identyfikator; ceny trafiają
        /// do poziomu ceny sprzedaży z ustawień, a podana stawka VAT do stawki sprzedaży i zakupu.
        /// </summary>
        public int Dodaj(PreTowar towar)
        {
            var tw = TwManager.DodajTowar();
            try
            {
                tw.Symbol = Symbol(towar);
                tw.Nazwa = Funkcje.CzyPusty(towar.Nazwa) ? tw.Symbol : towar.Nazwa;
                tw.Usluga = towar.Rodzaj == ERodzajTowaru.Usluga;
                if (!Funkcje.CzyPusty(towar.Opis)) tw.Opis = towar.Opis;
                if (!Funkcje.CzyPusty(towar.PKWiU)) tw.PKWiU = towar.PKWiU;
                if (!Funkcje.CzyPusty(towar.SymbolDostawcy)) tw.SymbolUDostawcy = towar.SymbolDostawcy;
                if (!Funkcje.CzyPusty(towar.Uwagi)) tw.Uwagi = towar.Uwagi;
                if (!Funkcje.CzyPusty(towar.JM)) tw.JednostkaMiary = towar.JM;
                if (!Funkcje.CzyPusty(towar.KodKreskowy)) tw.KodyKreskowe.Podstawowy = towar.KodKreskowy;
                if (towar.CenaKartotekowaNetto > 0) tw.CenaKartotekowa = towar.CenaKartotekowaNetto;
                if (!Funkcje.CzyPusty(towar.Vat))
                {
                    // Stawka jak na pozycji dokumentu: po symbolu (np. "zw"), potem po wartości;
                    // nieznana zostawia domyślną.
                    string vat = towar.Vat.Trim().ToLower();
                    decimal? stawka = Funkcje.PobierzDecimal(vat);
                    var stawki = NormeTor.StawkiVAT();
                    var stawkaVat = stawki.FirstOrDefault(s => s.Nazwa.ToLower() == vat || s.Symbol.ToLower() == vat)
                        ?? stawki.FirstOrDefault(s => s.Stawka == stawka);
                    if (stawkaVat != null)
                    {
                        tw.StawkaVatSprzedazyId = stawkaVat.ID;
                        tw.StawkaVatZakupuId = stawkaVat.ID;
                    }
                }
                int poziom = NormeTor.Ustawienia.PoziomCenSprzedazy.Numer;
                if (towar.CenaNetto > 0) tw.Ceny[poziom].Netto = towar.CenaNetto.Value;
                if (towar.CenaBrutto > 0) tw.Ceny[poziom].Brutto = towar.CenaBrutto.Value;
                tw.Zapisz();
                return tw.Identyfikator;
            }
            finally
            {
                tw.Zamknij();
            }
        }

        public int Dodaj(DocumentItem pozycja)
        {
            return Dodaj(NaPreTowar(pozycja));
        }

        /// <summary>
        /// Liczba pasujących jednostek towaru (podstawowej i dodatkowych); poniżej 1 znaczy, że
        /// towar tej jednostki nie ma.
        /// </summary>
        public int CzyTowarMaJm(int towarId, string jm)
        {
            return NormeTor.Wczytaj("SELECT COUNT(*) FROM tw__Towar WHERE tw_Id = ? AND tw_JednMiary = ?", p => Convert.ToInt32(p[0]), towarId, jm)[0]
                + NormeTor.Wczytaj("SELECT COUNT(*) FROM tw_JednMiary WHERE jm_IdTowar = ? AND jm_Symbol = ?", p => Convert.ToInt32(p[0]), towarId, jm)[0];
        }

        /// <summary>
        /// Symbol kartoteki; bez symbolu w pliku jest nim początek nazwy, więc towar założony bez
        /// symbolu jest po nim odnajdywany.
        /// </summary>
        private static string Symbol(PreTowar towar)
        {
            string symbol = (Funkcje.CzyPusty(towar.Symbol) ? towar.Nazwa ?? "" : towar.Symbol).Trim();
            return symbol.Length > 20 ? symbol.Substring(0, 20) : symbol;
        }

        private static PreTowar NaPreTowar(DocumentItem pozycja)
        {
            return new PreTowar
            {
                Symbol = pozycja.SKU,
                Nazwa = pozycja.Name,
                KodKreskowy = pozycja.EAN,
                Opis = pozycja.Description,
                PKWiU = pozycja.PKWiU,
                JM = pozycja.UnitOfMeasure,
                CenaNetto = pozycja.UnitPrice
            };
        }
    }
}
