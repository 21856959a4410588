using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps the text form of PreDokument; a price before discount, when given, replaces the
        /// one taken from the price after discount.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(PreDokumentStr.PreDokument xml)
        {
            PreDokumentStr.PreKlient k = xml?.Klient;
            return DokumentZPliku(xml?.NumerZewnetrzny, xml?.DataUtworzenia, xml?.DataDostawy, xml?.TerminPlatnosci, xml?.Waluta,
                KlientZPliku(k?.Symbol, k?.Nazwa, k?.NIP, k?.AdresGlowny?.Ulica, k?.AdresGlowny?.Kod, k?.AdresGlowny?.Miasto),
                xml?.Produkty?.Select(p =>
                {
                    zenrilor.PreEncjeERP.PrePozycja dp = PozycjaZPliku(p.Towar?.Symbol, p.Towar?.Nazwa, p.Ilosc, p.JM, p.CenaNettoPoRabacie, p.Vat);
                    dp.CenaNettoPrzedRabatem = zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(p.CenaNettoPrzedRabatem) ?? dp.CenaNettoPrzedRabatem;
                    return dp;
                }));
        }
    }
}
