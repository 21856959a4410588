using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Środowisko jednego testu: świeży folder SUBIEKT_DANE (nowa baza zastępnika Subiekta) i
    /// NormeTorCore uruchomiony na niej metodą Uruchom; Dispose kończy sesję i usuwa folder.
    /// </summary>
    public sealed class Srodowisko : IDisposable
    {
        public const string Baza = "Test";

        public string Folder { get; }
        public NormeTor.NormeTorCore ERP { get; }
        private readonly ADODB.Connection polaczenie = new ADODB.Connection();

        public Srodowisko()
        {
            Folder = Path.Combine(Path.GetTempPath(), "zensatia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("SUBIEKT_DANE", Folder);
            ERP = new NormeTor.NormeTorCore();
            ERP.Uruchom(false, "(local)", Baza, true, "", "", "Szef", "");
            polaczenie.Open("Provider=SQLOLEDB;Data Source=(local);Initial Catalog=" + Baza + ";Integrated Security=SSPI");
        }

        /// <summary>
        /// Ścieżka pliku danych testu (tests/dane/..., kopiowanych do folderu wyjściowego).
        /// </summary>
        public static string Dane(params string[] czesci)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", Path.Combine(czesci));
        }

        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza zapytania do bazy firmy albo null.
        /// </summary>
        public object Wartosc(string sql)
        {
            var rs = new ADODB.Recordset();
            rs.Open(sql, polaczenie);
            object wynik = rs.EOF ? null : rs.Fields[0].Value;
            rs.Close();
            return wynik is DBNull ? null : wynik;
        }

        public void Dispose()
        {
            polaczenie.Close();
            ERP.Zakoncz();
            try { Directory.Delete(Folder, true); } catch (Exception) { }
        }
    }
}
