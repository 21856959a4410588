using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a GreenMail24 order; the ordering client becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(GreenMail24 xml)
        {
            GreenMail24Klient k = xml?.Klient;
            return DokumentZPliku(xml?.Numer, xml?.Data, null, null, xml?.Waluta,
                KlientZPliku(k?.Login, k?.Nazwa, k?.Nip, k?.Ulica, k?.KodPocztowy, k?.Miasto),
                xml?.Produkty?.Select(p => PozycjaZPliku(p.Symbol, p.Nazwa, p.Ilosc, p.Jm, p.Cena, p.Vat)));
        }
    }
}
