using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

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
            if (string.IsNullOrWhiteSpace(xml?.InvoiceNumber) || !(xml.Lines?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            EDocument dokument = new EDocument
            {
                NumberExternal = xml.InvoiceNumber,
                CreationDate = xml.InvoiceDate,
                DeliveryDate = xml.DeliveryDate,
                PaymentDueDate = xml.DueDate,
                Currency = xml.Currency,
                Seller = AdresEdi(xml.Seller),
                Buyer = AdresEdi(xml.Buyer)
            };
            dokument.Summary.Subtotal = Funkcje.PobierzDecimal(xml.TotalNet) ?? 0m;
            dokument.Summary.Tax = Funkcje.PobierzDecimal(xml.TotalVat) ?? 0m;
            dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(xml.TotalGross) ?? 0m;

            foreach (var poz in xml.Lines)
            {
                if (string.IsNullOrWhiteSpace(poz.PartNumber) && string.IsNullOrWhiteSpace(poz.Description))
                {
                    throw new Exception("Błędny plik XML");
                }

                decimal cena = LiczbaEdi(poz.UnitPrice);
                dokument.Items.Add(new DocumentItem
                {
                    SKU = poz.PartNumber,
                    Name = poz.Description,
                    Quantity = LiczbaEdi(poz.Quantity),
                    UnitOfMeasure = poz.Unit,
                    UnitPrice = cena,
                    UnitPriceAfterDiscount = cena,
                    Amount = Funkcje.PobierzDecimal(poz.LineTotal) ?? 0m,
                    TaxRate = Funkcje.PobierzDecimal(poz.VatRate)
                });
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            wynik.Documents.Add(dokument);
            return wynik;
        }

        private static AddressData AdresEdi(EETurbo.Party p)
        {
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
