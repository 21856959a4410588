using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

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
            if (string.IsNullOrWhiteSpace(xml?.NUMER) || !(xml.POZYCJE?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            EDocument dokument = new EDocument
            {
                NumberExternal = xml.NUMER,
                CreationDate = xml.DATA_WYSTAWIENIA,
                DeliveryDate = xml.DATA_WYDANIA,
                Seller = AdresEdi(xml.DOSTAWCA),
                Buyer = AdresEdi(xml.ODBIORCA)
            };

            foreach (var poz in xml.POZYCJE)
            {
                decimal cena = Funkcje.PobierzDecimal(poz.CENA_NETTO) ?? 0m;
                dokument.Items.Add(new DocumentItem
                {
                    SKU = poz.INDEKS,
                    Name = poz.NAZWA,
                    Quantity = LiczbaEdi(poz.ILOSC),
                    UnitOfMeasure = poz.JM,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    TaxCode = poz.STAWKA_VAT
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }

        private static AddressData AdresEdi(BRStalco.KONTRAHENT p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.NAZWA,
                TaxID = p.NIP,
                Street = p.ULICA,
                PostCode = p.KOD_POCZTOWY,
                City = p.MIASTO
            };
        }
    }
}
