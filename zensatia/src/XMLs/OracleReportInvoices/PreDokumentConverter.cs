using System;
using System.Collections.Generic;
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps Wortmann's Oracle report, one document per G_INVOICE; the vendor becomes the client
        /// record. A WortmannInvoice file, which shares the root INVOICES, has no LIST_G_INVOICE,
        /// so it is refused here.
        /// </summary>
        public static List<zenrilor.PreEncjeERP.PreDokument> Convert(OracleReportInvoices.INVOICES xml)
        {
            if (xml?.LIST_G_INVOICE == null || xml.LIST_G_INVOICE.Count == 0)
            {
                throw new Exception("Błędny plik XML");
            }

            return xml.LIST_G_INVOICE.Select(f => DokumentZPliku(f.INVOICE_NUMBER, f.INVOICE_DATE, null, null, f.CURRENCY_CODE,
                KlientZPliku(null, f.VENDOR_NAME, f.VENDOR_TAX_ID, f.VENDOR_ADDRESS, f.VENDOR_POSTAL_CODE, f.VENDOR_CITY),
                f.LIST_G_LINE?.Select(p => PozycjaZPliku(p.ITEM_NUMBER, p.DESCRIPTION, p.QUANTITY, p.UOM, p.UNIT_PRICE, p.TAX_RATE)))).ToList();
        }
    }
}
