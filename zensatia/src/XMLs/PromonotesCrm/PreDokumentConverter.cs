using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an invoice from the Promonotes CRM; the customer becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(PromonotesCrm.DocumentInvoice xml)
        {
            PromonotesCrm.Customer c = xml?.Customer;
            return DokumentZPliku(xml?.InvoiceNumber, xml?.InvoiceDate, null, null, xml?.Currency,
                KlientZPliku(null, c?.Name, c?.Nip, c?.Street, c?.ZipCode, c?.City),
                xml?.Products?.Select(p => PozycjaZPliku(p.Code, p.Name, p.Quantity, p.Unit, p.NetPrice, p.Vat)));
        }
    }
}
