using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace zensatia.Klasy
{
    /// <summary>
    /// Dane serwera FTP schematu (FtpWebRequest). Pliki do importu są pobierane do folderu
    /// tymczasowego o nazwie z serwera, portu i folderu (tej samej przy każdym imporcie), który
    /// WyczyscTemp usuwa po imporcie.
    /// </summary>
    public class PolaczenieFTP
    {
        public string Serwer { get; set; }
        public int Port { get; set; } = 21;
        public string Uzytkownik { get; set; }
        public string Haslo { get; set; }
        /// <summary>
        /// Folder na serwerze; pusty oznacza folder startowy.
        /// </summary>
        public string Folder { get; set; }
        /// <summary>
        /// Nazwa jednego pliku do pobrania (dla jednego pliku z wieloma dokumentami); pusta - wszystkie pliki folderu.
        /// </summary>
        public string FTP_Plik { get; set; }

        private string folderTemp;

        /// <summary>
        /// Czy serwer odpowiada na listowanie folderu.
        /// </summary>
        public bool SprawdzPolaczenie()
        {
            try
            {
                ListaPlikow();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Pobiera podany plik, albo przy null wszystkie pliki folderu, i zwraca ścieżki kopii lokalnych.
        /// </summary>
        public List<string> PrzygotujPlikiDlaImportu(string nazwaPliku)
        {
            folderTemp = folderTemp ?? Path.Combine(Path.GetTempPath(), ("zensatia_ftp_" + Serwer + "_" + Port + "_" + Folder).CzyscDlaNazwyPliku());
            Directory.CreateDirectory(folderTemp);
            List<string> sciezki = new List<string>();
            foreach (string nazwa in nazwaPliku == null ? ListaPlikow() : new List<string>() { nazwaPliku })
            {
                string sciezka = Path.Combine(folderTemp, nazwa);
                using (WebResponse odpowiedz = Zadanie(nazwa, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (Stream zrodlo = odpowiedz.GetResponseStream())
                using (FileStream cel = File.Create(sciezka))
                {
                    zrodlo.CopyTo(cel);
                }
                sciezki.Add(sciezka);
            }
            return sciezki;
        }

        /// <summary>
        /// Usuwa plik o podanej nazwie z folderu na serwerze.
        /// </summary>
        public void UsunPlik(string nazwaPliku)
        {
            Zadanie(nazwaPliku, WebRequestMethods.Ftp.DeleteFile).GetResponse().Close();
        }

        /// <summary>
        /// Usuwa lokalne kopie pobranych plików.
        /// </summary>
        public void WyczyscTemp()
        {
            if (folderTemp != null && Directory.Exists(folderTemp))
            {
                Directory.Delete(folderTemp, true);
            }
            folderTemp = null;
        }

        private List<string> ListaPlikow()
        {
            List<string> nazwy = new List<string>();
            using (WebResponse odpowiedz = Zadanie("", WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (StreamReader czytnik = new StreamReader(odpowiedz.GetResponseStream()))
            {
                string linia;
                while ((linia = czytnik.ReadLine()) != null)
                {
                    if (linia.Trim() != "")
                    {
                        nazwy.Add(Path.GetFileName(linia.Trim()));
                    }
                }
            }
            return nazwy;
        }

        private FtpWebRequest Zadanie(string nazwaPliku, string metoda)
        {
            string folder = string.IsNullOrWhiteSpace(Folder) ? "" : Folder.Trim('/') + "/";
            FtpWebRequest zadanie = (FtpWebRequest)WebRequest.Create("ftp://" + Serwer + ":" + Port + "/" + folder + nazwaPliku);
            zadanie.Method = metoda;
            zadanie.Credentials = new NetworkCredential(string.IsNullOrEmpty(Uzytkownik) ? "anonymous" : Uzytkownik, Haslo ?? "");
            return zadanie;
        }
    }
}
