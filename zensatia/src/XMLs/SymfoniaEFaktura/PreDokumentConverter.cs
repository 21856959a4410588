/*
 * Converts every Dokument of a Symfonia e-invoice file into one ErpLinkerDocuments batch. Each
 * invoice is checked first, then mapped with its seller and buyer addresses, its totals and its
 * positions.
 */
using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Symfonia e-invoices; each needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(SymfoniaEFaktura.FormatXML xml)
        {
            return DokumentyEdi(xml?.Dokument, dok =>
            {
                // The check runs per invoice inside the lambda, so it comes before the unguarded
                // dok reads on the next line.
                SprawdzEdi(dok?.NumerDokumentu, dok?.Pozycje?.Count);
                // StawkaVat goes in the seventh argument and null in the sixth, the reverse of the
                // Proman mapping.
                return DokumentEdi(dok.NumerDokumentu, dok.DataWystawienia, dok.DataSprzedazy, dok.TerminPlatnosci, dok.Waluta, AdresEdi(dok.Sprzedawca), AdresEdi(dok.Nabywca), dok.WartoscNetto, dok.WartoscVat, dok.WartoscBrutto, dok.Pozycje,
                    poz => PozycjaEdi(poz.Kod, poz.Nazwa, LiczbaEdi(poz.Ilosc), poz.Jm, LiczbaEdi(poz.CenaNetto), null, poz.StawkaVat, KwotaEdi(poz.WartoscNetto)));
            });
        }

        /// <summary>
        /// This overload serves Podmiot; a null party gives a null address.
        /// </summary>
        private static AddressData AdresEdi(SymfoniaEFaktura.Podmiot p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Nazwa,
                TaxID = p.NIP,
                Street = p.Ulica,
                PostCode = p.KodPocztowy,
                City = p.Miejscowosc,
                Country = p.Kraj
            };
        }
    }
}
