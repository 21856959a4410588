/*
 * Maps a deserialized Firmatec document onto a PreDokument, with the supplier's fields forming a
 * client that has no symbol.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Firmatec document; the supplier becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Firmatec.Firmatec xml)
        {
            Firmatec.Dostawca s = xml?.Dostawca;
            // Each value goes through ?., so a null file or node passes null on; positions are
            // built lazily by Select.
            return DokumentZPliku(xml?.NumerDokumentu, xml?.DataDokumentu, xml?.DataDostawy, xml?.TerminPlatnosci, xml?.Waluta,
                KlientZPliku(null, s?.Nazwa, s?.Nip, s?.Adres, s?.KodPocztowy, s?.Miasto),
                xml?.Towary?.Select(p => PozycjaZPliku(p.Kod, p.Nazwa, p.Ilosc, p.Jm, p.Cena, p.Vat)));
        }
    }
}
