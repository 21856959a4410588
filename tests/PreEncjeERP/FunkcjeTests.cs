/*
 * Tests the Funkcje parsing rules that reading import fields relies on: amounts, currency symbols,
 * dates, yes/no text, NIP cleaning and percentages. It also tests that the document type enum
 * returns its short codes. Every case is given as InlineData, with null or empty input included
 * for each rule.
 */
using System;
using System.Globalization;
using Xunit;
using zenrilor.PreEncjeERP;

namespace Tests
{
    /// <summary>
    /// Reguły Funkcje, na których opiera się odczyt pól z plików importu.
    /// </summary>
    public class FunkcjeTests
    {
        /// <summary>
        /// In "1.234,56" the dot is read as the thousands mark and the comma as the decimal point,
        /// and "1,234.56 EUR" is read the other way round. "1.234.567", with two dots, gives
        /// 1234567. Spaces, currency text and % are dropped.
        /// </summary>
        [Theory]
        [InlineData("12,50", "12.50")]
        [InlineData("12.50", "12.50")]
        [InlineData(" 1 234,56 zł", "1234.56")]
        [InlineData("1.234,56", "1234.56")]
        [InlineData("1,234.56 EUR", "1234.56")]
        [InlineData("1.234.567", "1234567")]
        [InlineData("-3,5", "-3.5")]
        [InlineData("23%", "23")]
        [InlineData("", null)]
        [InlineData("brak", null)]
        public void Liczba_ZPrzecinkiemKropkaSpacjamiIWaluta(string tekst, string oczekiwana)
        {
            decimal? wynik = Funkcje.PobierzDecimal(tekst);
            decimal odczytana;
            // decimal.TryParse here uses the current culture. The text CzyscDlaDecimal returns
            // must parse to the value PobierzDecimal gives, and must fail to parse where
            // PobierzDecimal gives null.
            bool czyLiczba = decimal.TryParse(Funkcje.CzyscDlaDecimal(tekst), out odczytana);

            // Expected values are parsed with the invariant culture, so they are written with a
            // dot.
            Assert.Equal(oczekiwana == null ? (decimal?)null : decimal.Parse(oczekiwana, CultureInfo.InvariantCulture), wynik);
            Assert.Equal(oczekiwana != null, czyLiczba);
            if (czyLiczba)
            {
                Assert.Equal(wynik.Value, odczytana);
            }
        }

        [Theory]
        [InlineData("100,00 zł", "PLN")]
        [InlineData("€ 5", "EUR")]
        [InlineData("10.5 usd", "USD")]
        [InlineData("12,50", null)]
        public void Waluta_ZTekstuKwoty(string tekst, string oczekiwana)
        {
            // The currency is found from a symbol or from a code in any letter case; a bare number
            // gives null.
            Assert.Equal(oczekiwana, Funkcje.PobierzSymbolWaluty(tekst));
        }

        [Theory]
        [InlineData("2024-03-05", "2024-03-05 00:00:00")]
        [InlineData("05.03.2024", "2024-03-05 00:00:00")]
        [InlineData("05-03-2024", "2024-03-05 00:00:00")]
        [InlineData("20240305", "2024-03-05 00:00:00")]
        [InlineData("2024-03-05 14:30", "2024-03-05 14:30:00")]
        [InlineData("05.03.2024 14:30:15", "2024-03-05 14:30:15")]
        [InlineData("2024-03-05T14:30:15", "2024-03-05 14:30:15")]
        [InlineData("", null)]
        [InlineData("31.02.2024", null)]
        public void Data_WFormatachPlikow(string tekst, string oczekiwana)
        {
            // Day-first and year-first dates, compact yyyyMMdd, and times with or without seconds
            // are accepted. An impossible date such as 31 February gives null rather than an
            // exception.
            DateTime? wynik = Funkcje.PobierzDate(tekst);

            Assert.Equal(oczekiwana, wynik?.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        [Theory]
        [InlineData("tak", true)]
        [InlineData(" TAK ", true)]
        [InlineData("t", true)]
        [InlineData("True", true)]
        [InlineData("1", true)]
        [InlineData("yes", true)]
        [InlineData("nie", false)]
        [InlineData("n", false)]
        [InlineData("false", false)]
        [InlineData("0", false)]
        [InlineData("no", false)]
        [InlineData(null, false)]
        public void TakNie_ZTekstu(string tekst, bool oczekiwana)
        {
            // Surrounding spaces and letter case are ignored, and null reads as false.
            Assert.Equal(oczekiwana, Funkcje.PobierzBool(tekst));
        }

        [Theory]
        [InlineData("526-104-08-28", "5261040828", "5261040828")]
        [InlineData("pl 526 104 08 28", "PL5261040828", "5261040828")]
        [InlineData("DE 123.456.789", "DE123456789", "")]
        [InlineData(null, "", "")]
        public void NIP_CyfryIPrefiksKraju(string tekst, string oczekiwany, string cyfryPolskiego)
        {
            // CzyscDlaNIP keeps an uppercased country prefix in front of the digits. NipCzysty
            // keeps only the digits of a Polish number, with or without PL, and is empty for a
            // foreign or null one.
            Assert.Equal(oczekiwany, Funkcje.CzyscDlaNIP(tekst));
            Assert.Equal(cyfryPolskiego, new PreKlient() { NIP = tekst }.NipCzysty);
        }

        [Theory]
        [InlineData(5, 10, 50)]
        [InlineData(1, 3, 33)]
        [InlineData(10, 10, 100)]
        [InlineData(11, 10, 100)]
        [InlineData(-1, 10, 0)]
        [InlineData(3, 0, 0)]
        [InlineData(int.MaxValue, 1000, 100)]
        public void LiczProcent_ZawszeOd0Do100(int idx, int suma, int oczekiwany)
        {
            // Results stay within 0–100. 1 of 3 gives 33, 11 of 10 is capped at 100, a negative
            // index gives 0 and a zero sum gives 0. int.MaxValue of 1000 gives 100 without
            // overflow.
            Assert.Equal(oczekiwany, Funkcje.LiczProcent(idx, suma));
        }

        /// <summary>
        /// Importer rozpoznaje typ dokumentu z pliku po ToString, więc nazwy długie nie mogą
        /// przesłonić kodu krótkiego.
        /// </summary>
        [Theory]
        [InlineData("FS")]
        [InlineData("PA")]
        [InlineData("PAi")]
        [InlineData("ZK")]
        [InlineData("FZ")]
        [InlineData("RR")]
        [InlineData("ZD")]
        [InlineData("WZ")]
        [InlineData("WZv")]
        [InlineData("PZ")]
        [InlineData("PZv")]
        [InlineData("PW")]
        [InlineData("RW")]
        [InlineData("MM")]
        [InlineData("FSk")]
        [InlineData("FZk")]
        public void TypDokumentu_ToStringDajeKodKrotki(string kod)
        {
            // Parsing each code and calling ToString must give the same code back, so the short
            // code stays the name that ToString chooses for its value.
            Assert.Equal(kod, Enum.Parse(typeof(ETypDokumentu_HandloMag), kod).ToString());
        }
    }
}
