using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using zenrilor.Uslugi;

namespace zensatia
{
    /// <summary>
    /// Stan wspólny programu: połączenie z ERP, usługa dostawcy (licencja, logi użycia), folder
    /// schematów i linki.
    /// </summary>
    public static class UstawieniaGlobalne
    {
        /// <summary>
        /// Połączenie z Subiektem; tworzy je okno przy starcie.
        /// </summary>
        public static NormeTor.NormeTorCore ERPHelper { get; set; }

        /// <summary>
        /// Klient usługi licencji i statystyk dostawcy.
        /// </summary>
        public static ApiZenrilorKlient ApiZenrilor { get; } = new ApiZenrilorKlient();

        public static string Wersja
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public static string LinkPobierz = "https://www.dodatki-erp.example/pobierz";
        public static string LinkKup = "https://www.dodatki-erp.example/kup";

        /// <summary>
        /// Folder plików schematów, zakończony separatorem (nazwa pliku jest doklejana wprost).
        /// </summary>
        public static string FolderSchematow { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "zensatia", "Schematy") + Path.DirectorySeparatorChar;

        /// <summary>
        /// Nazwy schematów z folderu, odświeżane przy każdym wczytaniu listy.
        /// </summary>
        public static List<string> NazwySchematow { get; set; } = new List<string>();

        /// <summary>
        /// NIP ważnej licencji; pusty, dopóki usługa licencji nie potwierdzi licencji.
        /// </summary>
        public static string NipLicencji { get; private set; }

        /// <summary>
        /// Pyta usługę dostawcy o licencję dla NIP. Bez ważnej licencji program działa w trybie demo.
        /// </summary>
        public static bool CzyWaznaLicencja(string nip)
        {
            bool wazna = ApiZenrilor.CzyWaznaLicencja(nip);
            NipLicencji = wazna ? ApiZenrilor.FormatujNip(nip) : null;
            return wazna;
        }

        public static DaneDodatku Pobierz_DaneDodatku()
        {
            return new DaneDodatku() { Symbol = "ImportWieluDokumentow" };
        }
    }
}
