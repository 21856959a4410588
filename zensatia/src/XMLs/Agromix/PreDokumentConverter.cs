using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Agromix document; it needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(Agromix.Dokument xml)
        {
            // The check runs before xml is dereferenced on the next line. Its arguments use ?. so
            // that a missing root or position list reaches it as null instead of throwing here.
            SprawdzEdi(xml?.Numer, xml?.Pozycje?.Count);
            // This call reads xml without ?. and relies on the check above. Quantity and unit
            // price go through LiczbaEdi, and only the position value goes through KwotaEdi.
            return DokumentyEdi(DokumentEdi(xml.Numer, xml.DataWystawienia, xml.DataSprzedazy, xml.TerminPlatnosci, xml.Waluta, AdresEdi(xml.Sprzedawca), AdresEdi(xml.Nabywca), xml.WartoscNetto, null, xml.WartoscBrutto, xml.Pozycje,
                poz => PozycjaEdi(poz.Indeks, poz.Nazwa, LiczbaEdi(poz.Ilosc), poz.Jm, LiczbaEdi(poz.CenaNetto), null, poz.StawkaVat, KwotaEdi(poz.WartoscNetto))));
        }

        private static AddressData AdresEdi(Agromix.Kontrahent p)
        {
            // A missing party yields a null address, not an AddressData with empty fields.
            return p == null ? null : new AddressData
            {
                CompanyName = p.Nazwa,
                TaxID = p.NIP,
                Street = p.Ulica,
                PostCode = p.KodPocztowy,
                City = p.Miasto
            };
        }
    }
}
