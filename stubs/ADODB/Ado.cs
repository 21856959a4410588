// Zamiennik (replacement) Microsoft ADO (ADODB): Connection, Recordset, Command, Parameters, Fields
// i wyliczenia; SQL wykonywany jest na pliku SQLite zastępnika Subiekta (Mono.Data.Sqlite).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace ADODB
{
    /// <summary>Położenie kursora (zamiennik zawsze czyta wszystkie wiersze od razu).</summary>
    public enum CursorLocationEnum
    {
        adUseClient = 3
    }

    /// <summary>Rodzaj kursora.</summary>
    public enum CursorTypeEnum
    {
        adOpenUnspecified = -1,
        adOpenForwardOnly = 0
    }

    /// <summary>Rodzaj blokady.</summary>
    public enum LockTypeEnum
    {
        adLockUnspecified = -1,
        adLockReadOnly = 1
    }

    /// <summary>Rodzaj polecenia.</summary>
    public enum CommandTypeEnum
    {
        adCmdUnspecified = -1,
        adCmdText = 1
    }

    /// <summary>Typ parametru.</summary>
    public enum DataTypeEnum
    {
        adInteger = 3,
        adVarWChar = 202
    }

    /// <summary>Kierunek parametru.</summary>
    public enum ParameterDirectionEnum
    {
        adParamInput = 1
    }

    /// <summary>
    /// Połączenie; Open bierze nazwę bazy z "Initial Catalog" (lub "Database") i otwiera jej plik.
    /// </summary>
    public class Connection
    {
        internal SqliteConnection Sqlite;

        /// <summary>Otwiera plik bazy wskazanej w ciągu połączenia.</summary>
        public void Open(string ConnectionString, string UserID = "", string Password = "", int Options = -1)
        {
            var parser = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            object baza;
            if (!parser.TryGetValue("Initial Catalog", out baza) && !parser.TryGetValue("Database", out baza))
            {
                throw new Exception("Ciąg połączenia nie wskazuje bazy (Initial Catalog).");
            }
            Sqlite = InsERT.GT.OtworzBaze(InsERT.GT.PlikBazy(Convert.ToString(baza)));
        }

        /// <summary>Zamyka połączenie.</summary>
        public void Close()
        {
            Sqlite?.Close();
            Sqlite = null;
        }
    }

    /// <summary>
    /// Zbiór wierszy wyniku zapytania (wczytany w całości przy Open).
    /// </summary>
    public class Recordset
    {
        private List<object[]> wiersze = new List<object[]>();
        private int biezacy;

        /// <summary>Położenie kursora.</summary>
        public CursorLocationEnum CursorLocation { get; set; }

        /// <summary>Pola bieżącego wiersza.</summary>
        public Fields Fields { get; } = new Fields();

        /// <summary>Czy za ostatnim wierszem.</summary>
        public bool EOF => biezacy >= wiersze.Count;

        /// <summary>
        /// Wykonuje zapytanie: Source to tekst SQL (wtedy ActiveConnection to Connection) albo Command.
        /// </summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
            LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            SqliteCommand cmd;
            if (Source is Command polecenie)
            {
                cmd = polecenie.Utworz();
            }
            else if (ActiveConnection is Connection polaczenie && polaczenie.Sqlite != null)
            {
                cmd = polaczenie.Sqlite.CreateCommand();
                cmd.CommandText = Convert.ToString(Source);
            }
            else
            {
                throw new Exception("Recordset.Open: brak otwartego połączenia.");
            }
            wiersze = new List<object[]>();
            using (cmd)
            using (var czytnik = cmd.ExecuteReader())
            {
                var nazwy = new string[czytnik.FieldCount];
                for (int i = 0; i < nazwy.Length; i++)
                {
                    nazwy[i] = czytnik.GetName(i);
                }
                Fields.Nazwy = nazwy;
                while (czytnik.Read())
                {
                    var w = new object[nazwy.Length];
                    for (int i = 0; i < w.Length; i++)
                    {
                        w[i] = Wartosc(czytnik.GetValue(i));
                    }
                    wiersze.Add(w);
                }
            }
            biezacy = 0;
            Fields.Wiersz = wiersze.Count > 0 ? wiersze[0] : null;
        }

        /// <summary>Liczby całkowite mieszczące się w int jako int, ułamki jako decimal (jak w ADO).</summary>
        private static object Wartosc(object v)
        {
            if (v is long l && l >= int.MinValue && l <= int.MaxValue)
            {
                return (int)l;
            }
            if (v is double d)
            {
                return (decimal)d;
            }
            return v;
        }

        /// <summary>Przechodzi do następnego wiersza.</summary>
        public void MoveNext()
        {
            biezacy++;
            Fields.Wiersz = EOF ? null : wiersze[biezacy];
        }

        /// <summary>Zamyka zbiór.</summary>
        public void Close()
        {
            wiersze.Clear();
            Fields.Wiersz = null;
        }
    }

    /// <summary>
    /// Pola bieżącego wiersza; indeks to nazwa kolumny (bez względu na wielkość liter) lub numer od 0.
    /// </summary>
    public class Fields
    {
        internal string[] Nazwy = new string[0];
        internal object[] Wiersz;

        /// <summary>Liczba pól.</summary>
        public int Count => Nazwy.Length;

        /// <summary>Pole o nazwie lub numerze.</summary>
        public Field this[object indeks]
        {
            get
            {
                int i = indeks is string nazwa
                    ? Array.FindIndex(Nazwy, n => string.Equals(n, nazwa, StringComparison.OrdinalIgnoreCase))
                    : Convert.ToInt32(indeks);
                if (i < 0 || i >= Nazwy.Length)
                {
                    throw new Exception("Nie znaleziono pola: " + indeks);
                }
                if (Wiersz == null)
                {
                    throw new Exception("Brak bieżącego wiersza (BOF lub EOF).");
                }
                return new Field { Value = Wiersz[i] };
            }
        }
    }

    /// <summary>
    /// Pole wiersza.
    /// </summary>
    public class Field
    {
        /// <summary>Wartość (DBNull dla NULL).</summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// Polecenie SQL z parametrami "?" wiązanymi po kolei.
    /// </summary>
    public class Command
    {
        /// <summary>Połączenie.</summary>
        public Connection ActiveConnection { get; set; }

        /// <summary>Rodzaj polecenia.</summary>
        public CommandTypeEnum CommandType { get; set; }

        /// <summary>Tekst SQL.</summary>
        public string CommandText { get; set; }

        /// <summary>Parametry.</summary>
        public Parameters Parameters { get; } = new Parameters();

        /// <summary>Nowy parametr (dodawany przez Parameters.Append).</summary>
        public Parameter CreateParameter(string Name = "", DataTypeEnum Type = DataTypeEnum.adVarWChar,
            ParameterDirectionEnum Direction = ParameterDirectionEnum.adParamInput, int Size = 0, object Value = null)
        {
            return new Parameter { Value = Value };
        }

        /// <summary>Polecenie SQLite z parametrami w kolejności dodania.</summary>
        internal SqliteCommand Utworz()
        {
            if (ActiveConnection?.Sqlite == null)
            {
                throw new Exception("Command: brak otwartego połączenia.");
            }
            var cmd = ActiveConnection.Sqlite.CreateCommand();
            cmd.CommandText = CommandText;
            foreach (Parameter p in Parameters)
            {
                cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            }
            return cmd;
        }
    }

    /// <summary>
    /// Parametry polecenia.
    /// </summary>
    public class Parameters : IEnumerable
    {
        private readonly List<Parameter> lista = new List<Parameter>();

        /// <summary>Dodaje parametr na koniec.</summary>
        public void Append(object Object)
        {
            lista.Add((Parameter)Object);
        }

        /// <summary>Wylicza parametry.</summary>
        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    /// <summary>
    /// Parametr polecenia (zamiennik wiąże tylko wartość).
    /// </summary>
    public class Parameter
    {
        /// <summary>Wartość.</summary>
        public object Value { get; set; }
    }
}
