using System;
using System.Collections.Generic;
using System.Linq;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Builds the document of a one-document file; a file without a number or without lines
        /// is not of this format.
        /// </summary>
        private static PreDokument DokumentZPliku(string numer, string dataWystawienia, string dataDostawy, string terminPlatnosci, string waluta, PreKlient klient, IEnumerable<PrePozycja> pozycje)
        {
            List<PrePozycja> lista = pozycje?.ToList();
            if (string.IsNullOrWhiteSpace(numer) || lista == null || lista.Count == 0)
            {
                throw new Exception("Błędny plik XML");
            }

            PreDokument result = new PreDokument
            {
                NumerZewnetrzny = numer.Trim(),
                DataDostawy = Funkcje.PobierzDate(dataDostawy),
                TerminPlatnosci = Funkcje.PobierzDate(terminPlatnosci),
                Klient = klient
            };

            DateTime? data = Funkcje.PobierzDate(dataWystawienia);
            if (data.HasValue)
            {
                result.DataUtworzenia = data.Value;
            }

            if (result.DataUtworzenia < result.TerminPlatnosci)
            {
                result.RodzajPlatnosci = "Kredyt kupiecki";
            }

            if (!string.IsNullOrWhiteSpace(waluta) && waluta.Trim().ToUpper() != "PLN")
            {
                result.Waluta = waluta.Trim();
            }

            result.Produkty.AddRange(lista);
            return result;
        }

        /// <summary>
        /// Builds the counterparty with its main address; without a symbol the NIP is the symbol.
        /// A file that names no counterparty gives null.
        /// </summary>
        private static PreKlient KlientZPliku(string symbol, string nazwa, string nip, string ulica, string kod, string miasto)
        {
            if (string.IsNullOrWhiteSpace(symbol) && string.IsNullOrWhiteSpace(nazwa) && string.IsNullOrWhiteSpace(nip))
            {
                return null;
            }

            return new PreKlient
            {
                Symbol = string.IsNullOrWhiteSpace(symbol) ? nip : symbol,
                Nazwa = nazwa,
                NIP = nip,
                AdresGlowny = new PreAdres
                {
                    Nazwa = nazwa,
                    Ulica = ulica,
                    Kod = kod,
                    Miasto = miasto
                }
            };
        }

        /// <summary>
        /// Builds one line from its text values; a VAT text that is not a number (zw, np) becomes
        /// the VAT symbol. A line with neither code nor name is not of this format.
        /// </summary>
        private static PrePozycja PozycjaZPliku(string symbol, string nazwa, string ilosc, string jm, string cenaNetto, string vat)
        {
            if (string.IsNullOrWhiteSpace(symbol) && string.IsNullOrWhiteSpace(nazwa))
            {
                throw new Exception("Błędny plik XML");
            }

            PreTowar pt = new PreTowar
            {
                Symbol = string.IsNullOrWhiteSpace(symbol) ? nazwa : symbol,
                Nazwa = string.IsNullOrWhiteSpace(nazwa) ? symbol : nazwa,
                JM = jm,
                Vat = vat
            };
            pt.DodajCeneTowaru(cenaNetto, ERodzajCenyTowaru.Baza);

            decimal cena = Funkcje.PobierzDecimal(cenaNetto) ?? throw new Exception("Błąd odczytu ceny");
            PrePozycja dp = new PrePozycja
            {
                Towar = pt,
                Ilosc = Funkcje.PobierzDecimal(ilosc) ?? throw new Exception("Błąd odczytu ilości"),
                JM = jm,
                Vat = Funkcje.PobierzDecimal(vat),
                CenaNettoPrzedRabatem = cena,
                CenaNettoPoRabacie = cena
            };
            if (dp.Vat == null && !string.IsNullOrWhiteSpace(vat))
            {
                dp.VatSymbol = vat;
            }
            return dp;
        }
    }
}
