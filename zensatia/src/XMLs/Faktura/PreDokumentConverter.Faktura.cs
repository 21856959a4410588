/*
 * Maps a Faktura invoice to a PreDokument, with the issuer as client and each PozycjaFaktury as a
 * position.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Faktura invoice; the issuer becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Faktura.Faktura xml)
        {
            // A missing Dane or Wystawca leaves its values null rather than throwing.
            Faktura.Dane h = xml?.Dane;
            Faktura.Wystawca s = xml?.Wystawca;
            // All three dates exist here, so DataSprzedazy and TerminPlatnosci fill the slots that
            // the Ceneo and Delha mappings leave null.
            return DokumentZPliku(h?.NumerDokumentu, h?.DataWystawienia, h?.DataSprzedazy, h?.TerminPlatnosci, h?.Waluta,
                KlientZPliku(null, s?.Nazwa, s?.Nip, s?.Ulica, s?.KodPocztowy, s?.Miejscowosc),
                xml?.PozycjeFaktury?.Select(p => PozycjaZPliku(p.Symbol, p.Nazwa, p.Ilosc, p.Jm, p.Cena, p.StawkaVat)));
        }
    }
}
