/*
 * Maps an Inter Cars invoice to a PreDokument: the header gives number, dates and currency, the
 * seller becomes a client without a symbol, and each line becomes a position.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an Inter Cars invoice; the seller becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(InterCars xml)
        {
            InterCarsNaglowek h = xml?.Naglowek;
            InterCarsSprzedawca s = xml?.Sprzedawca;
            // A null file or header passes nulls on through ?..
            return DokumentZPliku(h?.NumerFaktury, h?.DataWystawienia, h?.DataSprzedazy, h?.TerminPlatnosci, h?.Waluta,
                KlientZPliku(null, s?.Nazwa, s?.Nip, s?.Ulica, s?.KodPocztowy, s?.Miasto),
                xml?.Pozycje?.Select(p => PozycjaZPliku(p.Indeks, p.Nazwa, p.Ilosc, p.Jm, p.CenaNetto, p.StawkaVat)));
        }
    }
}
