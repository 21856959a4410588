using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an Azymut invoice of books; the EAN is the symbol and the title the name. A
        /// Diamond file, which shares the root Faktura, has no NrFaktury, so it is refused here.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Azymut.Faktura xml)
        {
            Azymut.Dostawca s = xml?.Dostawca;
            return DokumentZPliku(xml?.NrFaktury, xml?.DataFaktury, null, null, xml?.Waluta,
                KlientZPliku(null, s?.Nazwa, s?.Nip, s?.Ulica, s?.KodPocztowy, s?.Miasto),
                xml?.Ksiazki?.Select(p => PozycjaZPliku(p.Ean, p.Tytul, p.Ilosc, null, p.CenaNetto, p.StawkaVat)));
        }
    }
}
