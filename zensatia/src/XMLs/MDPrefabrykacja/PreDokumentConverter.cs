/*
 * Turns the MD Prefabrykacja EDocument into an ErpLinkerDocuments holding that one document
 * through the shared EDI helpers, mapping seller and buyer to AddressData and parsing each item's
 * text into numbers.
 */
using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the MD Prefabrykacja document; it needs an external number and at least one
        /// item.
        /// </summary>
        public static ErpLinkerDocuments Convert(MDPrefabrykacja.EDocument xml)
        {
            // Runs first because the next line dereferences xml without null checks; a null file,
            // a blank number or no items throws here.
            SprawdzEdi(xml?.NumberExternal, xml?.Items?.Count);
            return DokumentyEdi(DokumentEdi(xml.NumberExternal, xml.CreationDate, xml.DeliveryDate, xml.PaymentDueDate, xml.Currency, AdresEdi(xml.Seller), AdresEdi(xml.Buyer), xml.Summary?.Subtotal, xml.Summary?.Tax, xml.Summary?.TotalWithTax, xml.Items,
                poz => PozycjaEdi(poz.SKU, poz.Name, LiczbaEdi(poz.Quantity), poz.UnitOfMeasure, LiczbaEdi(poz.UnitPrice), poz.TaxRate, null, KwotaEdi(poz.Amount))));
        }

        private static AddressData AdresEdi(MDPrefabrykacja.Kontrahent p)
        {
            // A missing party stays null rather than becoming an empty address.
            return p == null ? null : new AddressData
            {
                CompanyName = p.CompanyName,
                TaxID = p.TaxID,
                Street = p.Street,
                PostCode = p.PostCode,
                City = p.City,
                Country = p.Country
            };
        }
    }
}
