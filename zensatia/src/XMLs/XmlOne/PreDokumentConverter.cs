/*
 * Builds a PreDokument directly from an XmlOne Invoice, without the shared builders. A guard
 * checks the items and the number, header values are copied, and each item adds one PrePozycja
 * with its own PreTowar carrying a base price.
 */
using System;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps the one Invoice of an XmlOne file. The file names no counterparty, so Klient stays
        /// null; Amount is the quantity, Price and PriceAfterDiscount are net unit prices.
        /// </summary>
        public static PreDokument Convert(XmlOne xml)
        {
            // Rejects a null file, null or empty Items, or a blank number before anything is read;
            // for example, InvoiceNumber "  " throws.
            if (xml?.Invoice?.Items == null || xml.Invoice.Items.Count == 0 || string.IsNullOrWhiteSpace(xml.Invoice.InvoiceNumber))
            {
                throw new Exception("Błędny plik XML");
            }

            Invoice inv = xml.Invoice;
            // CreatedDate fills both the creation and delivery dates, and Total is stored as the
            // gross value after discount.
            PreDokument result = new PreDokument
            {
                NumerZewnetrzny = inv.InvoiceNumber,
                DataUtworzenia = inv.CreatedDate,
                DataDostawy = inv.CreatedDate,
                TerminPlatnosci = inv.DueDate,
                RodzajPlatnosci = inv.PaymentType,
                Waluta = inv.Currency,
                WartoscPoRabacieBrutto = inv.Total
            };

            foreach (InvoiceItem item in inv.Items)
            {
                // The product keeps VAT as text and Price as its base price, while the line keeps
                // the typed values.
                PreTowar pt = new PreTowar { Symbol = item.Code, Nazwa = item.Name, JM = item.QuantityUnit, Vat = item.Vat.ToString() };
                pt.DodajCeneTowaru(item.Price.ToString(), ERodzajCenyTowaru.Baza);
                // One line is added per item, in file order; repeated codes give separate lines
                // and separate PreTowar objects.
                result.Produkty.Add(new PrePozycja
                {
                    Towar = pt,
                    Ilosc = item.Amount,
                    Vat = item.Vat,
                    CenaNettoPrzedRabatem = item.Price,
                    CenaNettoPoRabacie = item.PriceAfterDiscount
                });
            }

            return result;
        }
    }
}
