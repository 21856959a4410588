using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a document of positions only; the import scheme names the counterparty, so Klient
        /// stays null.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(DokPozycjaBezKh.DOK xml)
        {
            return DokumentZPliku(xml?.NR, xml?.DATA, null, null, null, null,
                xml?.POZ?.Select(p => PozycjaZPliku(p.KOD, p.NAZWA, p.ILOSC, p.JM, p.CENA, p.VAT)));
        }
    }
}
