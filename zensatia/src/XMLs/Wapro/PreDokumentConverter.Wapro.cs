/*
 * Maps a WAPRO file onto the shared PreDokument builders. Dokument supplies the header, Kontrahent
 * supplies the client, and each Pozycja becomes a line, with Indeks passed as the product code and
 * CenaNetto as the net price.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a WAPRO document; the contractor becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Wapro.Wapro xml)
        {
            // A missing Dokument or Kontrahent flows on as nulls.
            Wapro.Dokument d = xml?.Dokument;
            Wapro.Kontrahent k = d?.Kontrahent;
            return DokumentZPliku(d?.Numer, d?.DataWystawienia, d?.DataSprzedazy, d?.TerminPlatnosci, d?.Waluta,
                KlientZPliku(k?.Symbol, k?.Nazwa, k?.NIP, k?.Ulica, k?.KodPocztowy, k?.Miejscowosc),
                d?.Pozycje?.Select(p => PozycjaZPliku(p.Indeks, p.Nazwa, p.Ilosc, p.Jm, p.CenaNetto, p.StawkaVat)));
        }
    }
}
