using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the BR Stalco delivery note; it needs a number and positions with quantities.
        /// The supplier becomes the seller and the recipient the buyer.
        /// </summary>
        public static ErpLinkerDocuments Convert(BRStalco.DOKUMENT_WZ xml)
        {
            SprawdzEdi(xml?.NUMER, xml?.POZYCJE?.Count);
            return DokumentyEdi(DokumentEdi(xml.NUMER, xml.DATA_WYSTAWIENIA, xml.DATA_WYDANIA, null, null, AdresEdi(xml.DOSTAWCA), AdresEdi(xml.ODBIORCA), null, null, null, xml.POZYCJE,
                poz => PozycjaEdi(poz.INDEKS, poz.NAZWA, LiczbaEdi(poz.ILOSC), poz.JM, KwotaEdi(poz.CENA_NETTO), null, poz.STAWKA_VAT, null)));
        }
    }
}
