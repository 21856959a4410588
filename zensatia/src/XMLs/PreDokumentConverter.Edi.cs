using System;
using System.Collections.Generic;
using System.Linq;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// The EDI file of a format's list of documents; an empty list rejects the file.
        /// </summary>
        private static ErpLinkerDocuments DokumentyEdi<T>(IList<T> lista, Func<T, EDocument> dokument)
        {
            if (!(lista?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.AddRange(lista.Select(dokument));
            return wynik;
        }

        /// <summary>
        /// The EDI file of a single document.
        /// </summary>
        private static ErpLinkerDocuments DokumentyEdi(EDocument dokument)
        {
            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }

        /// <summary>
        /// A document without a number or without positions is not of this format.
        /// </summary>
        private static void SprawdzEdi(string numer, int? liczbaPozycji)
        {
            if (string.IsNullOrWhiteSpace(numer) || !(liczbaPozycji > 0))
            {
                throw new Exception("Błędny plik XML");
            }
        }

        /// <summary>
        /// Builds the EDI document from the file's values: number, dates, currency, parties, the
        /// totals (a missing total is zero) and the items, each made by <paramref name="pozycja"/>.
        /// </summary>
        private static EDocument DokumentEdi<T>(string numer, string dataWystawienia, string dataDostawy, string terminPlatnosci, string waluta, AddressData sprzedawca, AddressData nabywca, string netto, string vat, string brutto, IEnumerable<T> pozycje, Func<T, DocumentItem> pozycja)
        {
            EDocument dokument = new EDocument
            {
                NumberExternal = numer,
                CreationDate = dataWystawienia,
                DeliveryDate = dataDostawy,
                PaymentDueDate = terminPlatnosci,
                Currency = waluta,
                Seller = sprzedawca,
                Buyer = nabywca
            };
            dokument.Summary.Subtotal = KwotaEdi(netto);
            dokument.Summary.Tax = KwotaEdi(vat);
            dokument.Summary.TotalWithTax = KwotaEdi(brutto);
            dokument.Items.AddRange(pozycje.Select(pozycja));
            return dokument;
        }

        /// <summary>
        /// Builds an EDI item; the price is also the price after discount. The rate is a percent
        /// (TaxRate) or a rate code (TaxCode); the value is set only where the format has it,
        /// otherwise it stays "not given".
        /// </summary>
        private static DocumentItem PozycjaEdi(string sku, string nazwa, decimal ilosc, string jm, decimal cena, string stawka, string kodStawki, decimal? wartosc)
        {
            DocumentItem wynik = new DocumentItem
            {
                SKU = sku,
                Name = nazwa,
                Quantity = ilosc,
                UnitOfMeasure = jm,
                UnitPrice = cena,
                UnitPriceAfterDiscount = cena,
                TaxRate = Funkcje.PobierzDecimal(stawka),
                TaxCode = kodStawki
            };
            if (wartosc.HasValue)
            {
                wynik.Amount = wartosc.Value;
            }
            return wynik;
        }

        /// <summary>
        /// A number the EDI formats of this chain require; missing or bad text rejects the file,
        /// so the chain moves on to the next format.
        /// </summary>
        private static decimal LiczbaEdi(string tekst)
        {
            return Funkcje.PobierzDecimal(tekst) ?? throw new Exception("Błędny plik XML");
        }

        /// <summary>
        /// An amount of an EDI file; missing or bad text is zero.
        /// </summary>
        private static decimal KwotaEdi(string tekst)
        {
            return Funkcje.PobierzDecimal(tekst) ?? 0m;
        }
    }
}
