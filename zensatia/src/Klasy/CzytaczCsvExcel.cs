/*
 * Reads CSV/TXT, XLS and XLSX sheets through ExcelDataReader into a DataTable whose untyped
 * columns are named K0, K1 and so on, in file order. Each public method opens the file and creates
 * the matching reader, then passes it to DoTabeli: directly for CSV, or through Arkusz for
 * workbooks, which first moves to the requested sheet. The stream and reader are disposed once the
 * table is returned.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using ExcelDataReader;

namespace zensatia.Klasy
{
    /// <summary>
    /// Czyta arkusze CSV/TXT, XLS i XLSX do DataTable, w której kolumny mają numery od 0, a
    /// komórki są wartościami z pliku (puste to DBNull).
    /// </summary>
    public class CzytaczCsvExcel
    {
        /// <summary>
        /// Czyta plik CSV/TXT według separatora, kodowania i nagłówka z ustawień.
        /// </summary>
        public DataTable WczytajCSV(string sciezka, UstawieniaCSV ustawienia)
        {
            // Null settings fall back to the defaults: semicolon, utf-8 and a skipped header row.
            ustawienia = ustawienia ?? new UstawieniaCSV();
            // Only the first character of Separator is offered to the reader, and an empty one
            // becomes ';'. FallbackEncoding applies only when the file has no BOM.
            ExcelReaderConfiguration konfiguracja = new ExcelReaderConfiguration()
            {
                FallbackEncoding = Encoding.GetEncoding(ustawienia.Kodowanie),
                AutodetectSeparators = new char[] { string.IsNullOrEmpty(ustawienia.Separator) ? ';' : ustawienia.Separator[0] }
            };
            // FileShare.ReadWrite lets the file be read while another program still has it open
            // for writing.
            using (FileStream strumien = File.Open(sciezka, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader czytnik = ExcelReaderFactory.CreateCsvReader(strumien, konfiguracja))
            {
                return DoTabeli(czytnik, ustawienia.PierwszyWierszNaglowek);
            }
        }

        /// <summary>
        /// Czyta arkusz nrArkusza (od 0) pliku XLS; pierwszy wiersz to nagłówek.
        /// </summary>
        public DataTable WczytajXLS(string sciezka, int nrArkusza)
        {
            using (FileStream strumien = File.Open(sciezka, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader czytnik = ExcelReaderFactory.CreateBinaryReader(strumien))
            {
                return Arkusz(czytnik, nrArkusza);
            }
        }

        /// <summary>
        /// Czyta arkusz nrArkusza (od 0) pliku XLSX; pierwszy wiersz to nagłówek.
        /// </summary>
        public DataTable WczytajExcel(string sciezka, int nrArkusza)
        {
            using (FileStream strumien = File.Open(sciezka, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader czytnik = ExcelReaderFactory.CreateOpenXmlReader(strumien))
            {
                return Arkusz(czytnik, nrArkusza);
            }
        }

        private DataTable Arkusz(IExcelDataReader czytnik, int nrArkusza)
        {
            // Each sheet is one reader result. For nrArkusza 2, NextResult is called twice, moving
            // from sheet 0 to sheet 2. A negative number skips the loop and reads sheet 0.
            for (int i = 0; i < nrArkusza; i++)
            {
                if (!czytnik.NextResult())
                {
                    // Thrown when the workbook has fewer sheets than the requested index needs.
                    throw new Exception("Plik nie ma arkusza nr " + nrArkusza);
                }
            }
            return DoTabeli(czytnik, true);
        }

        private DataTable DoTabeli(IExcelDataReader czytnik, bool pominNaglowek)
        {
            DataTable tabela = new DataTable();
            // The column count comes from the current sheet before any row is read.
            for (int i = 0; i < czytnik.FieldCount; i++)
            {
                tabela.Columns.Add("K" + i, typeof(object));
            }
            while (czytnik.Read())
            {
                if (pominNaglowek)
                {
                    // Only the first row read is dropped; the flag then stays false for the rest.
                    pominNaglowek = false;
                    continue;
                }
                DataRow wiersz = tabela.NewRow();
                for (int i = 0; i < czytnik.FieldCount; i++)
                {
                    // Empty cells are stored as DBNull rather than null.
                    wiersz[i] = czytnik.GetValue(i) ?? DBNull.Value;
                }
                tabela.Rows.Add(wiersz);
            }
            return tabela;
        }
    }
}
