using System.Collections.Generic;
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps the first document of a Comarch Optima file; the seller becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(ComarchOptima xml)
        {
            return DokumentOptimy(xml?.DOKUMENTY);
        }

        /// <summary>
        /// The mapping shared by the Optima files with and without the namespace.
        /// </summary>
        private static zenrilor.PreEncjeERP.PreDokument DokumentOptimy(List<ComarchOptimaDokument> dokumenty)
        {
            ComarchOptimaDokument d = dokumenty?.FirstOrDefault();
            ComarchOptimaNaglowek h = d?.NAGLOWEK;
            ComarchOptimaPodmiot s = h?.SPRZEDAWCA;
            return DokumentZPliku(h?.NUMER_PELNY, h?.DATA_DOKUMENTU, h?.DATA_OPERACJI, h?.TERMIN_PLATNOSCI, h?.WALUTA?.SYMBOL,
                KlientZPliku(s?.KOD, s?.NAZWA, s?.NIP, s?.ADRES?.ULICA, s?.ADRES?.KOD_POCZTOWY, s?.ADRES?.MIASTO),
                d?.POZYCJE?.Select(p => PozycjaZPliku(p.TOWAR?.KOD, p.TOWAR?.NAZWA, p.ILOSC, p.JM, p.CENY?.PO_RABACIE_WAL_DOKUMENTU, p.STAWKA_VAT?.STAWKA)));
        }
    }
}
