// Zastępnik (stand-in) usługi licencji i statystyk dostawcy programu: bez sieci; sprawdzenie
// licencji zawsze odmawia (program działa w trybie demo), logi i zgłoszenia trafiają do pliku
// uslugi_dostawcy.txt w folderze SUBIEKT_DANE.
using System;
using System.IO;
using System.Linq;

namespace zenrilor.Uslugi
{
    /// <summary>
    /// Klient usługi dostawcy; wszystkie odpowiedzi są lokalne.
    /// </summary>
    public class ApiZenrilorKlient
    {
        /// <summary>Sprawdzenie licencji: zawsze false.</summary>
        public bool CzyWaznaLicencja(string nip)
        {
            return false;
        }

        /// <summary>Publiczny adres IP: zawsze 127.0.0.1.</summary>
        public string GetPublicIP()
        {
            return "127.0.0.1";
        }

        /// <summary>NIP bez znaków innych niż cyfry.</summary>
        public string FormatujNip(string nip)
        {
            return new string((nip ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>Zapisuje log użycia programu.</summary>
        public void WyslijLog(string symbol, string nip, string wersja, string ip, string hostName, string podmiot)
        {
            Dopisz("LOG", symbol, nip, wersja, ip, hostName, podmiot);
        }

        /// <summary>Zapisuje zgłoszenie błędu.</summary>
        public void ZglosBlad(string nip, string symbolDodatku, string tekst)
        {
            Dopisz("BLAD", symbolDodatku, nip, tekst);
        }

        /// <summary>Zapisuje sugestię.</summary>
        public void ZglosSugestie(string nip, string symbolDodatku, string tekst)
        {
            Dopisz("SUGESTIA", symbolDodatku, nip, tekst);
        }

        /// <summary>Dopisuje jedną linię (pola rozdzielone tabulatorem, bez końców linii w polach).</summary>
        private static void Dopisz(params string[] pola)
        {
            string linia = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t"
                + string.Join("\t", pola.Select(p => (p ?? "").Replace("\r", " ").Replace("\n", " ")));
            File.AppendAllText(Path.Combine(InsERT.GT.FolderDanych(), "uslugi_dostawcy.txt"), linia + Environment.NewLine);
        }
    }
}
