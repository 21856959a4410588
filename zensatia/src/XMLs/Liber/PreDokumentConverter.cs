using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps the one document of a Liber import file with its counterparty.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Liber.Import xml)
        {
            Liber.Dokument d = xml?.Dokument;
            Liber.Kontrahent k = d?.Kontrahent;
            return DokumentZPliku(d?.Numer, d?.Data, null, null, d?.Waluta,
                KlientZPliku(null, k?.Nazwa, k?.Nip, k?.Ulica, k?.KodPocztowy, k?.Miasto),
                d?.Pozycje?.Select(p => PozycjaZPliku(p.Indeks, p.Nazwa, p.Ilosc, p.Jm, p.CenaNetto, p.StawkaVat)));
        }
    }
}
