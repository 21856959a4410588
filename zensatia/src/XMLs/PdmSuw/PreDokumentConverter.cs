using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a PdmSuw table; the number, date and counterparty come from its first row.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(PdmSuw.DocumentElement xml)
        {
            PdmSuw.Pozycja w = xml?.Pozycje?.FirstOrDefault();
            return DokumentZPliku(w?.NrDokumentu, w?.DataDokumentu, null, null, null,
                KlientZPliku(null, w?.Kontrahent, w?.NIP, null, null, null),
                xml?.Pozycje?.Select(p => PozycjaZPliku(p.Indeks, p.Nazwa, p.Ilosc, p.Jm, p.CenaNetto, p.Vat)));
        }
    }
}
