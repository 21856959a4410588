using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Odczyt wartości tekstowych z plików importu: liczby, daty, tak/nie, NIP, kraje.
    /// </summary>
    public static class Funkcje
    {
        /// <summary>
        /// Formaty dat spotykane w plikach: rok-miesiąc-dzień, dzień.miesiąc.rok,
        /// dzień-miesiąc-rok, yyyyMMdd, każdy także z godziną.
        /// </summary>
        private static readonly string[] FormatyDat = (
            from data in new[] { "yyyy-M-d", "d.M.yyyy", "d-M-yyyy", "yyyy.M.d", "d/M/yyyy", "yyyyMMdd" }
            from czas in new[] { "", " H:mm", " H:mm:ss", "'T'H:mm", "'T'H:mm:ss" }
            select data + czas).ToArray();

        /// <summary>
        /// Nazwy krajów po angielsku i niemiecku (małymi literami) z ich nazwą polską.
        /// </summary>
        private static readonly Dictionary<string, string> Kraje = new Dictionary<string, string>()
        {
            { "poland", "Polska" }, { "polen", "Polska" },
            { "germany", "Niemcy" }, { "deutschland", "Niemcy" },
            { "czech republic", "Czechy" }, { "czechia", "Czechy" }, { "tschechien", "Czechy" },
            { "slovakia", "Słowacja" }, { "slowakei", "Słowacja" },
            { "lithuania", "Litwa" }, { "litauen", "Litwa" },
            { "ukraine", "Ukraina" },
            { "austria", "Austria" }, { "österreich", "Austria" },
            { "france", "Francja" }, { "frankreich", "Francja" },
            { "netherlands", "Holandia" }, { "niederlande", "Holandia" },
            { "belgium", "Belgia" }, { "belgien", "Belgia" },
            { "italy", "Włochy" }, { "italien", "Włochy" },
            { "spain", "Hiszpania" }, { "spanien", "Hiszpania" },
            { "united kingdom", "Wielka Brytania" }, { "great britain", "Wielka Brytania" }, { "großbritannien", "Wielka Brytania" },
            { "united states", "Stany Zjednoczone" }, { "usa", "Stany Zjednoczone" }
        };

        /// <summary>
        /// Czy tekst jest null, pusty albo ma same białe znaki.
        /// </summary>
        public static bool CzyPusty(string tekst)
        {
            return string.IsNullOrWhiteSpace(tekst);
        }

        /// <summary>
        /// Procent wykonania idx z suma, zawsze w zakresie 0-100 (0, gdy suma nie jest dodatnia).
        /// </summary>
        public static int LiczProcent(int idx, int suma)
        {
            if (suma <= 0)
            {
                return 0;
            }
            long procent = (long)idx * 100 / suma;
            return (int)Math.Max(0, Math.Min(100, procent));
        }

        /// <summary>
        /// Sprowadza tekst liczby do postaci, którą decimal.TryParse czyta w bieżącej kulturze:
        /// usuwa spacje, walutę i inne znaki, a separator dziesiętny (kropka albo przecinek)
        /// zamienia na separator kultury. Gdy są oba znaki, dziesiętny jest ostatni, a drugi
        /// oddziela tysiące; ten sam znak użyty kilka razy też oddziela tysiące.
        /// </summary>
        public static string CzyscDlaDecimal(string tekst)
        {
            if (CzyPusty(tekst))
            {
                return "";
            }
            string liczba = new string(tekst.Where(z => char.IsDigit(z) || z == ',' || z == '.' || z == '-' || z == '+').ToArray());
            int ostatni = liczba.LastIndexOfAny(new[] { ',', '.' });
            if (ostatni < 0)
            {
                return liczba;
            }
            char separator = liczba[ostatni];
            bool tysiace = liczba.IndexOf(separator) != ostatni;
            string calosc = liczba.Substring(0, ostatni).Replace(",", "").Replace(".", "");
            if (tysiace)
            {
                return calosc + liczba.Substring(ostatni + 1);
            }
            return calosc + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + liczba.Substring(ostatni + 1);
        }

        /// <summary>
        /// Liczba z tekstu (z przecinkiem lub kropką, spacjami, walutą); null, gdy tekst jest
        /// pusty albo nie jest liczbą.
        /// </summary>
        public static decimal? PobierzDecimal(string tekst)
        {
            decimal wartosc;
            if (decimal.TryParse(CzyscDlaDecimal(tekst), NumberStyles.Number, CultureInfo.CurrentCulture, out wartosc))
            {
                return wartosc;
            }
            return null;
        }

        /// <summary>
        /// Kod waluty podany przy kwocie (symbol €, $, £, zł albo trzyliterowy kod); null, gdy
        /// tekst nie podaje waluty.
        /// </summary>
        public static string PobierzSymbolWaluty(string tekst)
        {
            if (CzyPusty(tekst))
            {
                return null;
            }
            if (tekst.IndexOf("zł", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "PLN";
            }
            if (tekst.Contains("€"))
            {
                return "EUR";
            }
            if (tekst.Contains("$"))
            {
                return "USD";
            }
            if (tekst.Contains("£"))
            {
                return "GBP";
            }
            Match kod = Regex.Match(tekst, "(?<![A-Za-z])[A-Za-z]{3}(?![A-Za-z])");
            return kod.Success ? kod.Value.ToUpperInvariant() : null;
        }

        /// <summary>
        /// Data z tekstu w jednym z formatów plików (yyyy-MM-dd, dd.MM.yyyy, dd-MM-yyyy,
        /// yyyyMMdd, też z godziną), a w ostateczności w formacie bieżącej kultury; null, gdy
        /// tekst jest pusty albo nie jest datą.
        /// </summary>
        public static DateTime? PobierzDate(string tekst)
        {
            if (CzyPusty(tekst))
            {
                return null;
            }
            DateTime data;
            if (DateTime.TryParseExact(tekst.Trim(), FormatyDat, CultureInfo.InvariantCulture, DateTimeStyles.None, out data)
                || DateTime.TryParse(tekst, CultureInfo.CurrentCulture, DateTimeStyles.None, out data)
                || DateTime.TryParse(tekst, CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Tak dla "tak", "t", "true", "yes", "y" i "1" (bez względu na wielkość liter i spacje);
        /// każdy inny tekst, także pusty, to nie.
        /// </summary>
        public static bool PobierzBool(string tekst)
        {
            switch ((tekst ?? "").Trim().ToLowerInvariant())
            {
                case "tak":
                case "t":
                case "true":
                case "yes":
                case "y":
                case "1":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// NIP bez kresek, spacji i innych znaków, wielkimi literami; prefiks kraju zostaje
        /// (np. "PL", "DE"), by odróżnić NIP zagraniczny. Null daje pusty tekst.
        /// </summary>
        public static string CzyscDlaNIP(string tekst)
        {
            if (tekst == null)
            {
                return "";
            }
            return new string(tekst.Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        }

        /// <summary>
        /// Polska nazwa kraju podanego po angielsku lub niemiecku; inny tekst wraca bez zmian
        /// (bez spacji na brzegach), null jako pusty tekst.
        /// </summary>
        public static string PrzelumaczKraj(string kraj)
        {
            string nazwa = (kraj ?? "").Trim();
            string polska;
            return Kraje.TryGetValue(nazwa.ToLowerInvariant(), out polska) ? polska : nazwa;
        }
    }
}
