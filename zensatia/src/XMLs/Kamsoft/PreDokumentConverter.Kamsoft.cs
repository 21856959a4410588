/*
 * Maps a Kamsoft wholesaler invoice to a PreDokument, with the supplier as a client without a
 * symbol and each line as a position.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Kamsoft invoice; the supplier becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Kamsoft.Kamsoft xml)
        {
            Kamsoft.Naglowek h = xml?.Naglowek;
            Kamsoft.Dostawca s = xml?.Dostawca;
            // The header has no currency, so null fills the currency argument; lines are mapped
            // lazily through Select.
            return DokumentZPliku(h?.NrFaktury, h?.DataWystawienia, h?.DataSprzedazy, h?.TerminPlatnosci, null,
                KlientZPliku(null, s?.Nazwa, s?.NIP, s?.Ulica, s?.KodPocztowy, s?.Miejscowosc),
                xml?.Pozycje?.Select(p => PozycjaZPliku(p.KodTowaru, p.NazwaTowaru, p.Ilosc, p.Jm, p.CenaNetto, p.StawkaVAT)));
        }
    }
}
