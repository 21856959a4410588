using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Diamond invoice; the counterparty becomes the client record. Its number sits in
        /// Dokument, so the earlier formats with the root Faktura refuse it.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Diamond.Faktura xml)
        {
            Diamond.Dokument d = xml?.Dokument;
            Diamond.Kontrahent k = xml?.Kontrahent;
            return DokumentZPliku(d?.Numer, d?.Data, null, null, d?.Waluta,
                KlientZPliku(null, k?.Nazwa, k?.Nip, k?.Ulica, k?.Kod, k?.Miasto),
                xml?.Wiersze?.Select(p => PozycjaZPliku(p.Kod, p.Nazwa, p.Ilosc, p.Jm, p.Cena, p.Vat)));
        }
    }
}
