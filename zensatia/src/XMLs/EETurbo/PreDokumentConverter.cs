/*
 * Converts an EE Turbo invoice into ErpLinkerDocuments. It checks the invoice and its lines, maps
 * both parties with AdresEdi, and passes each line's total along.
 */
using System;
using erpLinker_EDI_XML;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the EE Turbo invoice; it needs an invoice number and lines with a part number
        /// or description, a quantity and a unit price.
        /// </summary>
        public static ErpLinkerDocuments Convert(EETurbo.Invoice xml)
        {
            // Runs before the plain xml dereferences below, which depend on this call for input
            // without an invoice number.
            SprawdzEdi(xml?.InvoiceNumber, xml?.Lines?.Count);
            // The only DokumentEdi call here that fills the due date, seller, VAT total and gross
            // total together.
            return DokumentyEdi(DokumentEdi(xml.InvoiceNumber, xml.InvoiceDate, xml.DeliveryDate, xml.DueDate, xml.Currency, AdresEdi(xml.Seller), AdresEdi(xml.Buyer), xml.TotalNet, xml.TotalVat, xml.TotalGross, xml.Lines,
                poz =>
                {
                    // Whitespace counts as blank, so PartNumber " " with no Description rejects
                    // the line and the whole invoice.
                    if (string.IsNullOrWhiteSpace(poz.PartNumber) && string.IsNullOrWhiteSpace(poz.Description))
                    {
                        throw new Exception("Błędny plik XML");
                    }
                    // Unlike the order formats, the line total is passed, converted by KwotaEdi.
                    return PozycjaEdi(poz.PartNumber, poz.Description, LiczbaEdi(poz.Quantity), poz.Unit, LiczbaEdi(poz.UnitPrice), poz.VatRate, null, KwotaEdi(poz.LineTotal));
                }));
        }

        /// <summary>
        /// Maps an EE Turbo Party to AddressData, the only mapping here that copies Country.
        /// </summary>
        private static AddressData AdresEdi(EETurbo.Party p)
        {
            // Returns null for a missing party, so DokumentEdi gets no address rather than an
            // empty one.
            return p == null ? null : new AddressData
            {
                CompanyName = p.Name,
                TaxID = p.VatNumber,
                Street = p.Address,
                PostCode = p.PostCode,
                City = p.City,
                Country = p.Country
            };
        }
    }
}
