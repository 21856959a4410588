/*
 * Maps a Sage Symfonia file onto the shared PreDokument builders. The single Dokument supplies the
 * header, its Kontrahent supplies the client with Kod as symbol, and each Pozycja becomes a line
 * with Cena as its net price.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Sage Symfonia document; the contractor becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Sage.SageSymfonia xml)
        {
            // The null-conditional reads pass nulls down when Dokument or Kontrahent is missing.
            Sage.Dokument d = xml?.Dokument;
            Sage.Kontrahent k = d?.Kontrahent;
            return DokumentZPliku(d?.NrDokumentu, d?.Data, d?.DataSprzedazy, d?.Termin, d?.Waluta,
                KlientZPliku(k?.Kod, k?.Nazwa, k?.Nip, k?.Ulica, k?.KodPocztowy, k?.Miejscowosc),
                d?.Pozycje?.Select(p => PozycjaZPliku(p.KodTowaru, p.Nazwa, p.Ilosc, p.Jm, p.Cena, p.StawkaVat)));
        }
    }
}
