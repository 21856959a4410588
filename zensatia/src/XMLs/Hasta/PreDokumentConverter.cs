/*
 * Converts a Hasta invoice into ErpLinkerDocuments: SprawdzEdi checks the number and position
 * count, then both parties become AddressData and each position becomes an EDI line.
 */
using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Hasta invoice; it needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(Hasta.FAKTURA xml)
        {
            SprawdzEdi(xml?.NUMER, xml?.POZYCJE?.Count);
            // The checked number and positions are then read with plain member access; each
            // position passes null as the sixth PozycjaEdi argument.
            return DokumentyEdi(DokumentEdi(xml.NUMER, xml.DATA_WYSTAWIENIA, xml.DATA_SPRZEDAZY, xml.TERMIN_PLATNOSCI, xml.WALUTA, AdresEdi(xml.SPRZEDAWCA), AdresEdi(xml.NABYWCA), xml.WARTOSC_NETTO, xml.WARTOSC_VAT, xml.WARTOSC_BRUTTO, xml.POZYCJE,
                poz => PozycjaEdi(poz.INDEKS, poz.NAZWA, LiczbaEdi(poz.ILOSC), poz.JM, LiczbaEdi(poz.CENA_NETTO), null, poz.STAWKA_VAT, KwotaEdi(poz.WARTOSC_NETTO))));
        }

        private static AddressData AdresEdi(Hasta.PODMIOT p)
        {
            // A missing party gives null instead of an empty AddressData.
            return p == null ? null : new AddressData
            {
                CompanyName = p.NAZWA,
                TaxID = p.NIP,
                Street = p.ULICA,
                PostCode = p.KOD_POCZTOWY,
                City = p.MIASTO
            };
        }
    }
}
