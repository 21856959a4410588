/*
 * Maps a Softwork file onto the shared PreDokument builders. Naglowek gives the number, dates and
 * currency, Kontrahent gives the client, and each Pozycja becomes a line priced by CenaNetto.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Softwork document; the contractor becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Softwork.Softwork xml)
        {
            // Header and contractor sit directly under the root here; in the Sage and WAPRO files
            // they are nested in Dokument.
            Softwork.Naglowek h = xml?.Naglowek;
            Softwork.Kontrahent k = xml?.Kontrahent;
            return DokumentZPliku(h?.Numer, h?.DataWystawienia, h?.DataSprzedazy, h?.TerminPlatnosci, h?.Waluta,
                KlientZPliku(k?.Symbol, k?.Nazwa, k?.Nip, k?.Ulica, k?.KodPocztowy, k?.Miasto),
                xml?.Pozycje?.Select(p => PozycjaZPliku(p.Symbol, p.Nazwa, p.Ilosc, p.Jm, p.CenaNetto, p.Vat)));
        }
    }
}
