using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the documents held in the template of a KS-OSOZ EDI 2012 stylesheet.
        /// </summary>
        public static ErpLinkerDocuments Convert(KamsoftOsozEdi2012.Stylesheet xml)
        {
            return Convert(xml?.Template?.Dokumenty);
        }

        /// <summary>
        /// Converts the KS-OSOZ EDI 2012 documents; each needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(KamsoftOsozEdi2012.Dokumenty xml)
        {
            return DokumentyEdi(xml?.Dokument, dok =>
            {
                SprawdzEdi(dok?.Numer, dok?.Pozycje?.Count);
                return DokumentEdi(dok.Numer, dok.DataWystawienia, dok.DataSprzedazy, dok.TerminPlatnosci, dok.Waluta, AdresEdi(dok.Sprzedawca), AdresEdi(dok.Nabywca), dok.WartoscNetto, dok.WartoscVat, dok.WartoscBrutto, dok.Pozycje,
                    poz => PozycjaEdi(poz.KodEAN, poz.Nazwa, LiczbaEdi(poz.Ilosc), poz.Jm, LiczbaEdi(poz.CenaNetto), null, poz.StawkaVat, KwotaEdi(poz.WartoscNetto)));
            });
        }

        private static AddressData AdresEdi(KamsoftOsozEdi2012.Kontrahent p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Nazwa,
                TaxID = p.NIP,
                Street = p.Ulica,
                PostCode = p.KodPocztowy,
                City = p.Miejscowosc
            };
        }
    }
}
