/*
 * Converts a third-format order into ErpLinkerDocuments. The customer is copied inline into
 * AddressData, and each line goes through PozycjaEdi.
 */
using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the order; it needs an order number and at least one line. The customer
        /// becomes the buyer.
        /// </summary>
        public static ErpLinkerDocuments Convert(DocumentOrder3.Order xml)
        {
            // Runs before any plain dereference of xml below.
            SprawdzEdi(xml?.OrderNumber, xml?.Lines?.Count);
            // A missing Customer leaves the buyer null; Country is never set here.
            AddressData nabywca = xml.Customer == null ? null : new AddressData
            {
                CompanyName = xml.Customer.Name,
                TaxID = xml.Customer.TaxId,
                Street = xml.Customer.Street,
                PostCode = xml.Customer.PostCode,
                City = xml.Customer.City
            };
            // Due date, seller and VAT total are null. Each line's last two PozycjaEdi arguments
            // are null, so no line total is passed.
            return DokumentyEdi(DokumentEdi(xml.OrderNumber, xml.OrderDate, xml.DeliveryDate, null, xml.Currency, null, nabywca, xml.TotalNet, null, xml.TotalGross, xml.Lines,
                poz => PozycjaEdi(poz.ProductCode, poz.ProductName, LiczbaEdi(poz.Quantity), poz.Unit, LiczbaEdi(poz.NetPrice), poz.VatRate, null, null)));
        }
    }
}
