// Zamiennik (replacement) wyszukiwarki firm w rejestrze GUS: zamiast usługi sieciowej czyta lokalny
// plik rejestru wskazany zmienną środowiskową GUS_DANE.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace GusGetterClient
{
    /// <summary>
    /// Wyszukiwanie firmy po NIP w pliku GUS_DANE (UTF-8, pola rozdzielone ";", pierwszy wiersz to
    /// nagłówek z nazwami kolumn).
    /// </summary>
    public static class GusGetter
    {
        /// <summary>Dane firmy o podanym NIP (porównywane same cyfry) albo null.</summary>
        public static Task<DaneGus> GetByNIP(string nip)
        {
            return Task.FromResult(Znajdz(nip));
        }

        /// <summary>Same cyfry tekstu.</summary>
        private static string Cyfry(string tekst)
        {
            return new string((tekst ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>Szuka NIP w pliku rejestru.</summary>
        private static DaneGus Znajdz(string nip)
        {
            string plik = Environment.GetEnvironmentVariable("GUS_DANE");
            string szukany = Cyfry(nip);
            if (string.IsNullOrWhiteSpace(plik) || !File.Exists(plik) || szukany.Length == 0)
            {
                return null;
            }
            string[] linie = File.ReadAllLines(plik, Encoding.UTF8);
            if (linie.Length == 0)
            {
                return null;
            }
            string[] kolumny = linie[0].Split(';').Select(k => k.Trim()).ToArray();
            foreach (string linia in linie.Skip(1))
            {
                string[] pola = linia.Split(';');
                Func<string, string> pole = nazwa =>
                {
                    int i = Array.IndexOf(kolumny, nazwa);
                    return i >= 0 && i < pola.Length ? pola[i].Trim() : "";
                };
                if (Cyfry(pole("NIP")) == szukany)
                {
                    return new DaneGus
                    {
                        Nazwa = pole("Nazwa"),
                        Wojewodztwo = pole("Wojewodztwo"),
                        Powiat = pole("Powiat"),
                        MiejscowoscPoczty = pole("MiejscowoscPoczty"),
                        KodPocztowy = pole("KodPocztowy"),
                        Ulica = pole("Ulica"),
                        NrNieruchomosci = pole("NrNieruchomosci"),
                        NrLokalu = pole("NrLokalu")
                    };
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Dane firmy z rejestru.
    /// </summary>
    public class DaneGus
    {
        /// <summary>Nazwa firmy.</summary>
        public string Nazwa { get; set; }

        /// <summary>Województwo.</summary>
        public string Wojewodztwo { get; set; }

        /// <summary>Powiat.</summary>
        public string Powiat { get; set; }

        /// <summary>Miejscowość poczty.</summary>
        public string MiejscowoscPoczty { get; set; }

        /// <summary>Kod pocztowy.</summary>
        public string KodPocztowy { get; set; }

        /// <summary>Ulica.</summary>
        public string Ulica { get; set; }

        /// <summary>Numer nieruchomości.</summary>
        public string NrNieruchomosci { get; set; }

        /// <summary>Numer lokalu.</summary>
        public string NrLokalu { get; set; }
    }
}
