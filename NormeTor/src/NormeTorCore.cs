/*
 * Holds a Subiekt session together with a separate ADO connection to the same company database.
 * Uruchom must run first: it starts the session, opens the connection, and only then builds the
 * document, contractor and product helpers, which query back through this object. Until then, and
 * again after Zakoncz, Sub, SubConn and the helpers are null. Wczytaj is the single SQL path, used
 * by the dictionary methods here and by Klienci, and each dictionary call queries the database
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeTor
{
    /// <summary>
    /// Sesja Subiekta wraz z połączeniem ADO do jego bazy, pomocnikami dokumentów, kontrahentów i
    /// towarów, ustawieniami importu oraz słownikami firmy.
    /// </summary>
    public class NormeTorCore
    {
        /// <summary>
        /// Set only by Uruchom and cleared by Zakoncz.
        /// </summary>
        public InsERT.Subiekt Sub { get; private set; }
        public DokumentyHelper Dokumenty { get; private set; }
        public Klienci Klienci { get; private set; }
        public Towary Towary { get; private set; }
        /// <summary>
        /// Created with the object, so settings exist before Uruchom and survive Zakoncz.
        /// </summary>
        public Ustawienia Ustawienia { get; } = new Ustawienia();
        public HResultTlumacz HResultTlumacz { get; } = new HResultTlumacz();

        /// <summary>
        /// Połączenie ADO z bazą firmy, na którym działa SQL pomocników.
        /// </summary>
        internal ADODB.Connection SubConn { get; private set; }

        /// <summary>
        /// Uruchamia Subiekta z wartościami profilu uruchomienia i otwiera połączenie ADO z tą samą
        /// bazą. Przy ustawieniach automatycznych sposób logowania do serwera SQL dobiera Subiekt.
        /// </summary>
        public void Uruchom(bool ustawieniaAutomatyczne, string serwer, string baza, bool autentykacjaWindows, string uzytkownik, string haslo, string operatorNazwa, string operatorHaslo)
        {
            var gt = new InsERT.GT();
            gt.Serwer = serwer;
            gt.Baza = baza;
            // In automatic mode the login fields keep whatever GT holds; they are read back below
            // for the ADO connection.
            if (!ustawieniaAutomatyczne)
            {
                gt.Autentykacja = autentykacjaWindows;
                gt.Uzytkownik = uzytkownik;
                gt.UzytkownikHaslo = haslo;
            }
            gt.Operator = operatorNazwa;
            gt.OperatorHaslo = operatorHaslo;
            Sub = gt.Uruchom();

            // Server, database and login come from gt rather than from the parameters, so ADO logs
            // in the same way Subiekt did, including the automatic case.
            string logowanie = gt.Autentykacja ? "Integrated Security=SSPI" : "User ID=" + gt.Uzytkownik + ";Password=" + gt.UzytkownikHaslo;
            SubConn = new ADODB.Connection();
            SubConn.Open("Provider=SQLOLEDB;Data Source=" + gt.Serwer + ";Initial Catalog=" + gt.Baza + ";" + logowanie);

            // The helpers are created only after SubConn is open because they run queries through
            // this object.
            Dokumenty = new DokumentyHelper(this);
            Klienci = new Klienci(this);
            Towary = new Towary(this);
        }

        /// <summary>
        /// Zamyka połączenie ADO i kończy sesję Subiekta.
        /// </summary>
        public void Zakoncz()
        {
            // An error while closing the connection is ignored so the session still ends. Clearing
            // both fields afterwards lets a repeated Zakoncz do nothing through the ?. calls.
            try { SubConn?.Close(); } catch (Exception) { }
            Sub?.Zakoncz();
            SubConn = null;
            Sub = null;
        }

        public string PobierzNazwePodmiotu()
        {
            return Sub.PodmiotNazwa;
        }

        /// <summary>
        /// Czy NIP jest NIP-em firmy otwartej w Subiekcie; myślniki nie mają znaczenia.
        /// </summary>
        public bool CzyPoprawnyNIP(string nip)
        {
            // Both sides drop dashes and treat null as empty, e.g. "123-456-78-90" matches a
            // company NIP of "1234567890".
            return (nip ?? "").Replace("-", "") == (Sub.DanePodmiotu.NIP ?? "").Replace("-", "");
        }

        public List<Magazyn> Magazyny()
        {
            return Wczytaj("SELECT mag_Id, mag_Symbol, mag_Nazwa FROM sl_Magazyn ORDER BY mag_Id",
                p => new Magazyn { Id = Convert.ToInt32(p[0]), Symbol = p[1].ToString(), Nazwa = p[2].ToString() });
        }

        public List<KategoriaDokumentu> KategorieDokumentow()
        {
            return Wczytaj("SELECT kat_Id, kat_Nazwa FROM sl_KategoriaDokumentu ORDER BY kat_Id",
                p => new KategoriaDokumentu { ID = Convert.ToInt32(p[0]), Nazwa = p[1].ToString() });
        }

        public List<FormaPlatnosci> FormyPlatnosci()
        {
            return Wczytaj("SELECT fp_Id, fp_Nazwa, fp_Typ FROM sl_FormaPlatnosci ORDER BY fp_Id",
                p => new FormaPlatnosci { ID = Convert.ToInt32(p[0]), Nazwa = p[1].ToString(), Typ = Convert.ToInt32(p[2]) });
        }

        public List<StawkaVAT> StawkiVAT()
        {
            return Wczytaj("SELECT vat_Id, vat_Nazwa, vat_Symbol, vat_Stawka, vat_IdPanstwo FROM sl_StawkaVat ORDER BY vat_Id",
                p => new StawkaVAT
                {
                    ID = Convert.ToInt32(p[0]),
                    Nazwa = p[1].ToString(),
                    Symbol = p[2].ToString(),
                    Stawka = Convert.ToDecimal(p[3]),
                    IdPanstwo = p[4] is DBNull ? (int?)null : Convert.ToInt32(p[4])
                });
        }

        public List<Panstwo> Panstwa()
        {
            return Wczytaj("SELECT pa_Id, pa_Nazwa, pa_KodPanstwaUE FROM sl_Panstwo ORDER BY pa_Id", NowePanstwo);
        }

        public Panstwo PobierzPanstwoPL()
        {
            // First throws InvalidOperationException when no country has the EU code "PL".
            return Wczytaj("SELECT pa_Id, pa_Nazwa, pa_KodPanstwaUE FROM sl_Panstwo WHERE pa_KodPanstwaUE = ?", NowePanstwo, "PL").First();
        }

        private static Panstwo NowePanstwo(object[] p)
        {
            // A NULL EU code becomes "" so callers can lower-case it; Klienci.Wypelnij does this.
            return new Panstwo { ID = Convert.ToInt32(p[0]), Nazwa = p[1].ToString(), KodUE = p[2] is DBNull ? "" : p[2].ToString() };
        }

        /// <summary>
        /// Wykonuje zapytanie z parametrami "?" (wiązanymi po kolei) i zamienia każdy wiersz,
        /// podany jako tablica wartości kolumn, na element listy.
        /// </summary>
        public List<T> Wczytaj<T>(string sql, Func<object[], T> wiersz, params object[] wartosci)
        {
            var polecenie = new ADODB.Command();
            polecenie.ActiveConnection = SubConn;
            polecenie.CommandType = ADODB.CommandTypeEnum.adCmdText;
            polecenie.CommandText = sql;
            foreach (object wartosc in wartosci)
            {
                // Boxed ints are bound as 4-byte integers, and everything else is bound as text in
                // the order of the "?" marks.
                if (wartosc is int)
                {
                    polecenie.Parameters.Append(polecenie.CreateParameter("", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 4, wartosc));
                }
                else
                {
                    // Null is bound as an empty string, so it compares as '' and not as SQL NULL.
                    string tekst = wartosc?.ToString() ?? "";
                    // The size is at least 1 even for empty text.
                    polecenie.Parameters.Append(polecenie.CreateParameter("", ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, tekst.Length), tekst));
                }
            }

            var lista = new List<T>();
            var rs = new ADODB.Recordset();
            rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            rs.Open(polecenie, Type.Missing, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, -1);
            while (!rs.EOF)
            {
                // Each row is copied into a fresh array, and DBNull values are passed through
                // unchanged for the mapper to test, as StawkiVAT and NowePanstwo do.
                var pola = new object[rs.Fields.Count];
                for (int i = 0; i < pola.Length; i++)
                {
                    pola[i] = rs.Fields[i].Value;
                }
                lista.Add(wiersz(pola));
                rs.MoveNext();
            }
            rs.Close();
            return lista;
        }
    }
}
