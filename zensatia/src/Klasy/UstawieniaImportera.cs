namespace zensatia
{
    /// <summary>
    /// Ustawienia okna na czas importu: import automatyczny, logi i usuwanie plików.
    /// </summary>
    public static class UstawieniaImportera
    {
        public static bool AutoImport { get; set; }
        public static int AutoImportCoMinut { get; set; }

        public static bool Logi_Dysk { get; set; }
        /// <summary>
        /// Folder, w którym zapisywany jest plik logi.txt.
        /// </summary>
        public static string Logi_Dysk_Sciezka { get; set; }
        public static bool Logi_Email { get; set; }
        public static string Logi_Email_Adres { get; set; }

        public static bool UsuwajPlikiPoImporcie { get; set; }
    }
}
