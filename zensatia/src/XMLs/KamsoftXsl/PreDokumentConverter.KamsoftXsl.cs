using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Kamsoft XSL invoice; the supplier becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(KamsoftXsl.KamsoftXsl xml)
        {
            KamsoftXsl.Dostawca s = xml?.Dostawca;
            return DokumentZPliku(xml?.Numer, xml?.DataWystawienia, xml?.DataSprzedazy, xml?.TerminPlatnosci, null,
                KlientZPliku(null, s?.Nazwa, s?.NIP, s?.Ulica, s?.KodPocztowy, s?.Miejscowosc),
                xml?.Pozycje?.Select(p => PozycjaZPliku(p.Kod, p.Nazwa, p.Ilosc, p.Jm, p.CenaNetto, p.Vat)));
        }
    }
}
