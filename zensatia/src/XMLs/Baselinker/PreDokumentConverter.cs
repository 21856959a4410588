using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Baselinker invoices; each needs a number and at least one item. The
        /// company name wins over the person's name.
        /// </summary>
        public static ErpLinkerDocuments Convert(Baselinker.Invoices xml)
        {
            return DokumentyEdi(xml?.Invoice, faktura =>
            {
                // Each invoice is checked separately before any of its fields is read below.
                SprawdzEdi(faktura?.Number, faktura?.Items?.Count);
                AddressData nabywca = new AddressData
                {
                    CompanyName = string.IsNullOrWhiteSpace(faktura.InvoiceCompany) ? faktura.InvoiceFullname : faktura.InvoiceCompany,
                    TaxID = faktura.InvoiceNip,
                    Street = faktura.InvoiceAddress,
                    PostCode = faktura.InvoicePostcode,
                    City = faktura.InvoiceCity,
                    Country = faktura.InvoiceCountryCode
                };
                // No seller address comes from this export, so that argument is null. Quantity and
                // net price both go through LiczbaEdi.
                return DokumentEdi(faktura.Number, faktura.DateAdd, faktura.DateSell, faktura.DatePayTo, faktura.Currency, null, nabywca, null, null, faktura.TotalPriceBrutto, faktura.Items,
                    poz => PozycjaEdi(poz.Sku, poz.Name, LiczbaEdi(poz.Quantity), null, LiczbaEdi(poz.PriceNetto), poz.TaxRate, null, null));
            });
        }
    }
}
