using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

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
            if (!(xml?.Invoice?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            foreach (var faktura in xml.Invoice)
            {
                if (string.IsNullOrWhiteSpace(faktura?.Number) || !(faktura.Items?.Count > 0))
                {
                    throw new Exception("Błędny plik XML");
                }

                EDocument dokument = new EDocument
                {
                    NumberExternal = faktura.Number,
                    CreationDate = faktura.DateAdd,
                    DeliveryDate = faktura.DateSell,
                    PaymentDueDate = faktura.DatePayTo,
                    Currency = faktura.Currency,
                    Buyer = new AddressData
                    {
                        CompanyName = string.IsNullOrWhiteSpace(faktura.InvoiceCompany) ? faktura.InvoiceFullname : faktura.InvoiceCompany,
                        TaxID = faktura.InvoiceNip,
                        Street = faktura.InvoiceAddress,
                        PostCode = faktura.InvoicePostcode,
                        City = faktura.InvoiceCity,
                        Country = faktura.InvoiceCountryCode
                    }
                };
                dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(faktura.TotalPriceBrutto) ?? 0m;

                foreach (var poz in faktura.Items)
                {
                    decimal cena = LiczbaEdi(poz.PriceNetto);
                    dokument.Items.Add(new DocumentItem
                    {
                        SKU = poz.Sku,
                        Name = poz.Name,
                        Quantity = LiczbaEdi(poz.Quantity),
                        UnitPrice = cena,
                        UnitPriceAfterDiscount = cena,
                        TaxRate = Funkcje.PobierzDecimal(poz.TaxRate)
                    });
                }
                wynik.Documents.Add(dokument);
            }
            return wynik;
        }
    }
}
