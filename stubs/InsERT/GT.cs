// Zastępnik (stand-in) Subiekt GT / Sfera: uruchomienie (GT), sesja (Subiekt), dane firmy
// i dostęp do pliku SQLite, w którym zastępnik trzyma dane jednej firmy.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace InsERT
{
    /// <summary>
    /// Parametry uruchomienia Subiekta; Uruchom otwiera (lub zakłada) plik bazy &lt;Baza&gt;.sqlite.
    /// </summary>
    public class GT
    {
        /// <summary>Nazwa serwera (zastępnik jej nie używa).</summary>
        public string Serwer { get; set; }

        /// <summary>Nazwa bazy danych: od niej pochodzi nazwa pliku.</summary>
        public string Baza { get; set; }

        /// <summary>true = uwierzytelnianie Windows (zastępnik go nie używa).</summary>
        public bool Autentykacja { get; set; }

        /// <summary>Użytkownik serwera (nieużywany).</summary>
        public string Uzytkownik { get; set; }

        /// <summary>Hasło użytkownika serwera (nieużywane).</summary>
        public string UzytkownikHaslo { get; set; }

        /// <summary>Identyfikator operatora; pusty = pierwszy operator.</summary>
        public string Operator { get; set; }

        /// <summary>Hasło operatora (nieużywane).</summary>
        public string OperatorHaslo { get; set; }

        /// <summary>
        /// Ścieżka pliku bazy: &lt;baza&gt;.sqlite w folderze SUBIEKT_DANE (domyślnie ~/.zensatia/subiekt).
        /// </summary>
        public static string PlikBazy(string baza)
        {
            if (string.IsNullOrWhiteSpace(baza))
            {
                throw new Exception("Nie podano nazwy bazy danych.");
            }
            return Path.Combine(FolderDanych(), baza + ".sqlite");
        }

        /// <summary>Folder SUBIEKT_DANE (domyślnie ~/.zensatia/subiekt), zakładany gdy go brak.</summary>
        internal static string FolderDanych()
        {
            string folder = Environment.GetEnvironmentVariable("SUBIEKT_DANE");
            if (string.IsNullOrWhiteSpace(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".zensatia", "subiekt");
            }
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Otwiera połączenie z plikiem; brakujący plik zakłada skryptem Baza.sql.
        /// </summary>
        internal static SqliteConnection OtworzBaze(string plik)
        {
            bool nowy = !File.Exists(plik);
            var polaczenie = new SqliteConnection("Data Source=" + plik + ";Version=3;");
            polaczenie.Open();
            using (var cmd = polaczenie.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout = 5000";
                cmd.ExecuteNonQuery();
            }
            if (nowy)
            {
                using (var cmd = polaczenie.CreateCommand())
                {
                    cmd.CommandText = SkryptBazy();
                    cmd.ExecuteNonQuery();
                }
            }
            return polaczenie;
        }

        /// <summary>Treść skryptu Baza.sql z zasobów biblioteki.</summary>
        private static string SkryptBazy()
        {
            var asm = typeof(GT).Assembly;
            foreach (string nazwa in asm.GetManifestResourceNames())
            {
                if (nazwa.EndsWith("Baza.sql"))
                {
                    using (var czytnik = new StreamReader(asm.GetManifestResourceStream(nazwa)))
                    {
                        return czytnik.ReadToEnd();
                    }
                }
            }
            throw new Exception("Brak skryptu Baza.sql w zasobach.");
        }

        /// <summary>
        /// Otwiera bazę i loguje operatora; zwraca sesję.
        /// </summary>
        public Subiekt Uruchom()
        {
            var baza = new Polaczenie(OtworzBaze(PlikBazy(Baza)));
            var wiersze = string.IsNullOrWhiteSpace(Operator)
                ? baza.Wiersze("SELECT uz_Nazwa FROM pd_Uzytkownik ORDER BY uz_Id")
                : baza.Wiersze("SELECT uz_Nazwa FROM pd_Uzytkownik WHERE uz_Identyfikator = ?", Operator);
            if (wiersze.Count == 0)
            {
                baza.Zamknij();
                throw new Exception("Nie znaleziono operatora: " + Operator);
            }
            return new Subiekt(baza, Polaczenie.Tekst(wiersze[0]["uz_Nazwa"]));
        }
    }

    /// <summary>
    /// Sesja Subiekta: menedżery dokumentów, kontrahentów i towarów oraz dane firmy.
    /// </summary>
    public class Subiekt
    {
        internal Polaczenie Baza { get; }

        internal Subiekt(Polaczenie baza, string operatorNazwa)
        {
            Baza = baza;
            OperatorNazwa = operatorNazwa;
            MagazynId = Polaczenie.Liczba(baza.Skalar("SELECT MIN(mag_Id) FROM sl_Magazyn"));
            SuDokumentyManager = new SuDokumentyManager(this);
            KontrahenciManager = new KontrahenciManager(this);
            TowaryManager = new TowaryManager(this);
        }

        /// <summary>Menedżer dokumentów.</summary>
        public SuDokumentyManager SuDokumentyManager { get; }

        /// <summary>Menedżer kontrahentów.</summary>
        public KontrahenciManager KontrahenciManager { get; }

        /// <summary>Menedżer towarów.</summary>
        public TowaryManager TowaryManager { get; }

        /// <summary>Importer plików EPP (nowy przy każdym odczycie).</summary>
        public Importer Importer => new Importer(this);

        /// <summary>Bieżący magazyn; dostają go nowe dokumenty.</summary>
        public int MagazynId { get; set; }

        /// <summary>Nazwa firmy.</summary>
        public string PodmiotNazwa => DanePodmiotu.Nazwa;

        /// <summary>Dane firmy (NIP).</summary>
        public DanePodmiotu DanePodmiotu
        {
            get
            {
                var w = Baza.Wiersze("SELECT pd_Nazwa, pd_NIP FROM pd__Podmiot ORDER BY pd_Id")[0];
                return new DanePodmiotu { Nazwa = Polaczenie.Tekst(w["pd_Nazwa"]), NIP = Polaczenie.Tekst(w["pd_NIP"]) };
            }
        }

        /// <summary>Wersja programu.</summary>
        public string Wersja => "1.0 (zastępnik)";

        /// <summary>Nazwa zalogowanego operatora.</summary>
        public string OperatorNazwa { get; }

        /// <summary>Kończy sesję i zamyka plik bazy.</summary>
        public void Zakoncz()
        {
            Baza.Zamknij();
        }
    }

    /// <summary>
    /// Dane firmy (podmiotu).
    /// </summary>
    public class DanePodmiotu
    {
        /// <summary>Nazwa firmy.</summary>
        public string Nazwa { get; set; }

        /// <summary>NIP firmy.</summary>
        public string NIP { get; set; }
    }

    /// <summary>
    /// Połączenie z plikiem SQLite z pomocnikami: parametry "?" wiązane po kolei.
    /// </summary>
    internal class Polaczenie
    {
        private readonly SqliteConnection polaczenie;

        public Polaczenie(SqliteConnection polaczenie)
        {
            this.polaczenie = polaczenie;
        }

        /// <summary>Polecenie z parametrami; bool jako 0/1, data jako tekst ISO.</summary>
        private SqliteCommand Polecenie(string sql, object[] parametry)
        {
            var cmd = polaczenie.CreateCommand();
            cmd.CommandText = sql;
            foreach (object p in parametry)
            {
                object wartosc = p ?? DBNull.Value;
                if (p is bool b)
                {
                    wartosc = b ? 1 : 0;
                }
                else if (p is DateTime d)
                {
                    wartosc = d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd") : d.ToString("yyyy-MM-dd HH:mm:ss");
                }
                cmd.Parameters.Add(new SqliteParameter { Value = wartosc });
            }
            return cmd;
        }

        /// <summary>Wykonuje polecenie bez wyniku.</summary>
        public void Wykonaj(string sql, params object[] parametry)
        {
            using (var cmd = Polecenie(sql, parametry))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Wykonuje INSERT i zwraca identyfikator nowego wiersza.</summary>
        public int Dodaj(string sql, params object[] parametry)
        {
            Wykonaj(sql, parametry);
            return Liczba(Skalar("SELECT last_insert_rowid()"));
        }

        /// <summary>Pierwsza kolumna pierwszego wiersza (DBNull/null gdy brak).</summary>
        public object Skalar(string sql, params object[] parametry)
        {
            using (var cmd = Polecenie(sql, parametry))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Wszystkie wiersze wyniku jako słowniki kolumna → wartość.</summary>
        public List<Dictionary<string, object>> Wiersze(string sql, params object[] parametry)
        {
            var wynik = new List<Dictionary<string, object>>();
            using (var cmd = Polecenie(sql, parametry))
            using (var czytnik = cmd.ExecuteReader())
            {
                while (czytnik.Read())
                {
                    var wiersz = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < czytnik.FieldCount; i++)
                    {
                        wiersz[czytnik.GetName(i)] = czytnik.GetValue(i);
                    }
                    wynik.Add(wiersz);
                }
            }
            return wynik;
        }

        /// <summary>Zamyka połączenie.</summary>
        public void Zamknij()
        {
            polaczenie.Close();
        }

        /// <summary>Wartość jako int (0 dla NULL).</summary>
        public static int Liczba(object v)
        {
            return v == null || v is DBNull ? 0 : Convert.ToInt32(v);
        }

        /// <summary>Wartość jako decimal (0 dla NULL).</summary>
        public static decimal Kwota(object v)
        {
            return v == null || v is DBNull ? 0m : Convert.ToDecimal(v);
        }

        /// <summary>Wartość jako tekst (null dla NULL).</summary>
        public static string Tekst(object v)
        {
            return v == null || v is DBNull ? null : Convert.ToString(v);
        }

        /// <summary>Wartość jako data (null dla NULL).</summary>
        public static DateTime? Data(object v)
        {
            if (v == null || v is DBNull)
            {
                return null;
            }
            return v is DateTime d ? d : DateTime.Parse(Convert.ToString(v), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
    /// <summary>
    /// Wiersz jednej tabeli trzymany jako słownik kolumna → wartość; Zapisz wstawia lub aktualizuje.
    /// </summary>
    internal class Rekord
    {
        private readonly Polaczenie baza;
        private readonly string tabela;
        private readonly string kolumnaId;
        private readonly Dictionary<string, object> pola = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Rekord(Polaczenie baza, string tabela, string kolumnaId)
        {
            this.baza = baza;
            this.tabela = tabela;
            this.kolumnaId = kolumnaId;
        }

        /// <summary>Identyfikator zapisanego wiersza (0 przed zapisem).</summary>
        public int Id { get; set; }

        /// <summary>Wartość kolumny (null, gdy nie ustawiono).</summary>
        public object this[string kolumna]
        {
            get { return pola.TryGetValue(kolumna, out object v) ? v : null; }
            set { pola[kolumna] = value; }
        }

        /// <summary>Kolumna jako tekst.</summary>
        public string T(string k) { return Polaczenie.Tekst(this[k]); }

        /// <summary>Kolumna jako liczba całkowita.</summary>
        public int L(string k) { return Polaczenie.Liczba(this[k]); }

        /// <summary>Kolumna jako kwota.</summary>
        public decimal K(string k) { return Polaczenie.Kwota(this[k]); }

        /// <summary>Kolumna jako znacznik (0/1).</summary>
        public bool B(string k) { return L(k) != 0; }

        /// <summary>Kolumna jako data.</summary>
        public DateTime? D(string k) { return Polaczenie.Data(this[k]); }

        /// <summary>Wczytuje wiersz o identyfikatorze; false, gdy go nie ma.</summary>
        public bool Wczytaj(int id)
        {
            var wiersze = baza.Wiersze("SELECT * FROM " + tabela + " WHERE " + kolumnaId + " = ?", id);
            if (wiersze.Count == 0)
            {
                return false;
            }
            foreach (var kv in wiersze[0])
            {
                pola[kv.Key] = kv.Value;
            }
            pola.Remove(kolumnaId);
            Id = id;
            return true;
        }

        /// <summary>Zapisuje ustawione kolumny (INSERT albo UPDATE).</summary>
        public void Zapisz()
        {
            var kolumny = new List<string>(pola.Keys);
            var wartosci = new List<object>(pola.Values);
            if (Id > 0)
            {
                wartosci.Add(Id);
                baza.Wykonaj("UPDATE " + tabela + " SET " + string.Join(", ", kolumny.ConvertAll(k => k + " = ?"))
                    + " WHERE " + kolumnaId + " = ?", wartosci.ToArray());
            }
            else
            {
                Id = baza.Dodaj("INSERT INTO " + tabela + " (" + string.Join(", ", kolumny) + ") VALUES ("
                    + string.Join(", ", kolumny.ConvertAll(k => "?")) + ")", wartosci.ToArray());
            }
        }
    }
}
