// Zastępnik (stand-in) Subiekt GT / Sfera: importer dokumentów z plików EPP (EDI++).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace InsERT
{
    /// <summary>
    /// Importer EPP. Czyta sekcje [NAGLOWEK] i [ZAWARTOSC] (pola rozdzielone przecinkami, teksty
    /// w cudzysłowach). Z nagłówka bierze: pole 1 typ, 7 pełny numer (zapisywany jako numer
    /// oryginalny), 12 symbol kontrahenta, 14 jego nazwę, 18 NIP, 22 datę wystawienia; z pozycji:
    /// pole 3 symbol towaru, 9 rabat %, 11 ilość, 14 cenę netto, 16 stawkę VAT %.
    /// </summary>
    public class Importer
    {
        private readonly Subiekt sub;
        private readonly List<DokumentEpp> dokumenty = new List<DokumentEpp>();

        internal Importer(Subiekt sub)
        {
            this.sub = sub;
            BledyWykonania = new ImBledyWykonania();
        }

        private class DokumentEpp
        {
            public string[] Naglowek;
            public List<string[]> Pozycje = new List<string[]>();
        }

        /// <summary>Błędy ostatniego wczytania lub zapisu.</summary>
        public ImBledyWykonania BledyWykonania { get; }

        /// <summary>Wczytuje dokumenty z pliku; false, gdy wystąpiły błędy.</summary>
        public bool WczytajPlik(string sciezka, WczytajEnum rodzaj)
        {
            dokumenty.Clear();
            BledyWykonania.Lista.Clear();
            if (!File.Exists(sciezka))
            {
                BledyWykonania.Dodaj("Nie znaleziono pliku " + sciezka + ".");
                return false;
            }
            string sekcja = null;
            DokumentEpp dok = null;
            foreach (string linia in CzytajTekst(sciezka).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                if (linia.Trim().Length == 0)
                {
                    continue;
                }
                if (linia.StartsWith("["))
                {
                    sekcja = linia.Trim().ToUpperInvariant();
                    continue;
                }
                if (sekcja == "[NAGLOWEK]")
                {
                    // Nagłówek z jednym polem (np. "KONTRAHENCI") otwiera słownik, nie dokument: pomijany.
                    string[] pola = Pola(linia);
                    dok = pola.Length > 1 ? new DokumentEpp { Naglowek = pola } : null;
                    if (dok != null)
                    {
                        dokumenty.Add(dok);
                    }
                }
                else if (sekcja == "[ZAWARTOSC]" && dok != null)
                {
                    dok.Pozycje.Add(Pola(linia));
                }
            }
            if (dokumenty.Count == 0)
            {
                BledyWykonania.Dodaj("Plik nie zawiera dokumentów (brak sekcji [NAGLOWEK]).");
            }
            foreach (var d in dokumenty)
            {
                if (d.Naglowek.Length < 22)
                {
                    BledyWykonania.Dodaj("Niepełny nagłówek dokumentu " + Pole(d.Naglowek, 7) + ".");
                }
                foreach (var p in d.Pozycje)
                {
                    if (p.Length < 16)
                    {
                        BledyWykonania.Dodaj("Niepełna pozycja dokumentu " + Pole(d.Naglowek, 7) + ".");
                    }
                    else if (!sub.TowaryManager.Istnieje(Pole(p, 3)))
                    {
                        BledyWykonania.Dodaj("Nie znaleziono towaru o symbolu " + Pole(p, 3) + ".");
                    }
                }
            }
            return BledyWykonania.Liczba == 0;
        }

        /// <summary>
        /// Zapisuje wczytane dokumenty jako dokumenty podanego rodzaju: indeks -1 = wszystkie,
        /// inaczej ten jeden (od 0). Nieznanego kontrahenta zakłada z danych nagłówka.
        /// </summary>
        public bool ZapiszObiekt(int indeks, SubiektDokumentEnum rodzaj)
        {
            BledyWykonania.Lista.Clear();
            string symbol = rodzaj.ToString().Replace("gtaSubiektDokument", "");
            for (int i = 0; i < dokumenty.Count; i++)
            {
                if (indeks >= 0 && i != indeks)
                {
                    continue;
                }
                var d = dokumenty[i];
                try
                {
                    var dok = sub.SuDokumentyManager.Dodaj(symbol);
                    dok.NumerOryginalny = Pole(d.Naglowek, 7);
                    dok.DataWystawienia = Data(Pole(d.Naglowek, 22));
                    dok.DataMagazynowa = dok.DataWystawienia;
                    dok.DataZakonczeniaDostawy = dok.DataWystawienia;
                    dok.PlatnoscKredytTermin = dok.DataWystawienia;
                    dok.KontrahentId = Kontrahent(d.Naglowek);
                    foreach (var p in d.Pozycje)
                    {
                        var towar = sub.TowaryManager.WczytajTowar(Pole(p, 3));
                        var poz = dok.Pozycje.Dodaj(towar.Identyfikator);
                        decimal stawka = Liczba(Pole(p, 16));
                        var vatId = sub.Baza.Skalar("SELECT vat_Id FROM sl_StawkaVat WHERE vat_Stawka = ? AND vat_IdPanstwo IS NULL ORDER BY vat_Id", stawka);
                        if (vatId != null && !(vatId is DBNull))
                        {
                            poz.VatId = Polaczenie.Liczba(vatId);
                        }
                        poz.IloscJm = Liczba(Pole(p, 11));
                        poz.CenaNettoPrzedRabatem = Liczba(Pole(p, 14));
                        poz.RabatProcent = Liczba(Pole(p, 9));
                    }
                    dok.Zapisz();
                }
                catch (Exception e)
                {
                    BledyWykonania.Dodaj("Dokument " + Pole(d.Naglowek, 7) + ": " + e.Message);
                }
            }
            return BledyWykonania.Liczba == 0;
        }

        /// <summary>Zamyka importer.</summary>
        public void Zamknij()
        {
            dokumenty.Clear();
        }

        /// <summary>Kontrahent nagłówka wg symbolu lub NIP; nieznany jest zakładany.</summary>
        private int Kontrahent(string[] naglowek)
        {
            string symbol = Pole(naglowek, 12);
            string nip = Pole(naglowek, 18);
            var id = sub.Baza.Skalar("SELECT kh_Id FROM kh__Kontrahent WHERE kh_Symbol = ? OR (kh_NIP = ? AND kh_NIP <> '') ORDER BY kh_Symbol = ? DESC", symbol, nip, symbol);
            if (id != null && !(id is DBNull))
            {
                return Polaczenie.Liczba(id);
            }
            var kh = sub.KontrahenciManager.DodajKontrahenta();
            kh.Symbol = symbol;
            kh.Nazwa = Pole(naglowek, 13);
            kh.NazwaPelna = Pole(naglowek, 14);
            kh.Miejscowosc = Pole(naglowek, 15);
            kh.KodPocztowy = Pole(naglowek, 16);
            kh.Ulica = Pole(naglowek, 17);
            kh.NIP = nip;
            kh.Zapisz();
            return kh.Identyfikator;
        }

        /// <summary>Treść pliku: UTF-8, a gdy nim nie jest, Windows-1250.</summary>
        private static string CzytajTekst(string sciezka)
        {
            byte[] bajty = File.ReadAllBytes(sciezka);
            try
            {
                return new UTF8Encoding(false, true).GetString(bajty);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(1250).GetString(bajty);
            }
        }

        /// <summary>Dzieli linię na pola; cudzysłów w tekście zapisany jest podwójnie.</summary>
        private static string[] Pola(string linia)
        {
            var pola = new List<string>();
            foreach (Match m in Regex.Matches(linia + ",", "(\"(?:[^\"]|\"\")*\"|[^,]*),"))
            {
                string pole = m.Groups[1].Value.Trim();
                pola.Add(pole.StartsWith("\"") ? pole.Substring(1, pole.Length - 2).Replace("\"\"", "\"") : pole);
            }
            return pola.ToArray();
        }

        /// <summary>Pole o numerze od 1 (pusty tekst, gdy go brak).</summary>
        private static string Pole(string[] pola, int numer)
        {
            return numer <= pola.Length ? pola[numer - 1].Trim() : "";
        }

        /// <summary>Liczba z kropką (lub przecinkiem) dziesiętną; pusta = 0.</summary>
        private static decimal Liczba(string tekst)
        {
            return tekst.Length == 0 ? 0m : decimal.Parse(tekst.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>Data w postaci rrrrMMddGGmmss, rrrrMMdd lub rrrr-MM-dd.</summary>
        private static DateTime Data(string tekst)
        {
            string[] formaty = { "yyyyMMddHHmmss", "yyyyMMdd", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss" };
            return DateTime.ParseExact(tekst, formaty, CultureInfo.InvariantCulture, DateTimeStyles.None).Date;
        }
    }

    /// <summary>
    /// Błędy importera.
    /// </summary>
    public class ImBledyWykonania : IEnumerable
    {
        internal readonly List<ImBladWykonania> Lista = new List<ImBladWykonania>();

        /// <summary>Dodaje błąd o podanym opisie.</summary>
        internal void Dodaj(string opis)
        {
            Lista.Add(new ImBladWykonania { Opis = opis });
        }

        /// <summary>Liczba błędów.</summary>
        public int Liczba => Lista.Count;

        /// <summary>Wylicza błędy.</summary>
        public IEnumerator GetEnumerator()
        {
            return Lista.GetEnumerator();
        }
    }

    /// <summary>
    /// Błąd importera.
    /// </summary>
    public class ImBladWykonania
    {
        /// <summary>Opis błędu.</summary>
        public string Opis { get; set; }
    }
}
