using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Delha document; the supplier in the header becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Delha.DOKUMENT xml)
        {
            Delha.NAGLOWEK h = xml?.NAGLOWEK;
            return DokumentZPliku(h?.NUMER, h?.DATA, null, null, h?.WALUTA,
                KlientZPliku(null, h?.DOSTAWCA_NAZWA, h?.DOSTAWCA_NIP, h?.DOSTAWCA_ULICA, h?.DOSTAWCA_KOD, h?.DOSTAWCA_MIASTO),
                xml?.POZYCJE?.Select(p => PozycjaZPliku(p.INDEKS, p.NAZWA, p.ILOSC, p.JM, p.CENA_NETTO, p.VAT)));
        }
    }
}
