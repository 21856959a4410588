namespace zensatia.Klasy
{
    /// <summary>
    /// Jak czytać plik CSV/TXT schematu.
    /// </summary>
    public class UstawieniaCSV
    {
        /// <summary>
        /// Znak rozdzielający kolumny (liczy się pierwszy znak).
        /// </summary>
        public string Separator { get; set; } = ";";

        /// <summary>
        /// Nazwa kodowania dla Encoding.GetEncoding, np. "utf-8" lub "windows-1250"; plik z BOM
        /// czyta się według BOM.
        /// </summary>
        public string Kodowanie { get; set; } = "utf-8";

        /// <summary>
        /// Czy pierwszy wiersz to nagłówek (pomijany).
        /// </summary>
        public bool PierwszyWierszNaglowek { get; set; } = true;
    }
}
