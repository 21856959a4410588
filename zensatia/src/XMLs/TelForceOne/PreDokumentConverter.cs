using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps the one document of a TelForceOne exchange file with its counterparty.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(TelForceOne.WYMIANA_DANYCH xml)
        {
            TelForceOne.DOKUMENT d = xml?.DOKUMENT;
            TelForceOne.KONTRAHENT k = d?.KONTRAHENT;
            return DokumentZPliku(d?.NUMER, d?.DATA_WYSTAWIENIA, null, null, d?.WALUTA,
                KlientZPliku(null, k?.NAZWA, k?.NIP, k?.ULICA, k?.KOD_POCZTOWY, k?.MIEJSCOWOSC),
                d?.POZYCJE?.Select(p => PozycjaZPliku(p.KOD, p.NAZWA, p.ILOSC, p.JM, p.CENA_NETTO, p.STAWKA_VAT)));
        }
    }
}
