/*
 * Maps the single DOKUMENT of a Comarch XL file to a PreDokument, with the contractor as client
 * and each ELEMENT as a position.
 */
using System;
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Comarch XL document; the contractor becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(ComarchXL xml)
        {
            // Among these PreDokument mappings, only this one throws at once on a missing root or
            // DOKUMENT, so the fields of d below are read without null checks.
            ComarchXLDokument d = xml?.DOKUMENT ?? throw new Exception("Błędny plik XML");
            // KONTRAHENT and ELEMENTY may still be absent; then the client fields and the
            // positions arrive as null.
            return DokumentZPliku(d.NUMER, d.DATA_WYSTAWIENIA, d.DATA_SPRZEDAZY, d.TERMIN_PLATNOSCI, d.WALUTA,
                KlientZPliku(d.KONTRAHENT?.AKRONIM, d.KONTRAHENT?.NAZWA, d.KONTRAHENT?.NIP, d.KONTRAHENT?.ULICA, d.KONTRAHENT?.KOD_POCZTOWY, d.KONTRAHENT?.MIASTO),
                d.ELEMENTY?.Select(p => PozycjaZPliku(p.KOD, p.NAZWA, p.ILOSC, p.JM, p.CENA, p.STAWKA_VAT)));
        }
    }
}
