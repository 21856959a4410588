using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Mistral invoice; the seller becomes the client record. A Faktura.Faktura file,
        /// which shares the root Faktura, has no Numer and no Pozycje, so it is refused here.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Mistral.Faktura xml)
        {
            Mistral.Sprzedawca s = xml?.Sprzedawca;
            return DokumentZPliku(xml?.Numer, xml?.DataWystawienia, xml?.DataSprzedazy, xml?.TerminPlatnosci, xml?.Waluta,
                KlientZPliku(null, s?.Nazwa, s?.Nip, s?.Ulica, s?.KodPocztowy, s?.Miasto),
                xml?.Pozycje?.Select(p => PozycjaZPliku(p.Kod, p.Nazwa, p.Ilosc, p.Jm, p.CenaNetto, p.Vat)));
        }
    }
}
