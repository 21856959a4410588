/*
 * Converts a Netkom Invoices file into ErpLinkerDocuments with one EDI document per Invoice,
 * mapping Netkom parties to AddressData.
 */
using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Netkom invoices; each needs a number and at least one item.
        /// </summary>
        public static ErpLinkerDocuments Convert(Netkom.Invoices xml)
        {
            return DokumentyEdi(xml?.Invoice, faktura =>
            {
                // Checked inside the selector, per invoice: one invoice without a number or items
                // rejects the whole file, and a null entry throws here before faktura is
                // dereferenced.
                SprawdzEdi(faktura?.Number, faktura?.Items?.Count);
                return DokumentEdi(faktura.Number, faktura.IssueDate, faktura.SaleDate, faktura.PaymentDate, faktura.Currency, AdresEdi(faktura.Seller), AdresEdi(faktura.Buyer), faktura.NetTotal, faktura.VatTotal, faktura.GrossTotal, faktura.Items,
                    poz => PozycjaEdi(poz.Code, poz.Name, LiczbaEdi(poz.Quantity), poz.Unit, LiczbaEdi(poz.NetPrice), poz.VatRate, null, KwotaEdi(poz.NetValue)));
            });
        }

        /// <summary>
        /// Netkom overload of AdresEdi; Name fills CompanyName, and a null party gives null.
        /// </summary>
        private static AddressData AdresEdi(Netkom.Party p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Name,
                TaxID = p.TaxId,
                Street = p.Street,
                PostCode = p.PostCode,
                City = p.City,
                Country = p.Country
            };
        }
    }
}
