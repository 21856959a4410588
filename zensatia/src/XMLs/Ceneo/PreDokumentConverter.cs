/*
 * Turns a parsed Ceneo order into a PreDokument. It passes the order fields, a client built from
 * the customer and one position per product to DokumentZPliku.
 */
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Ceneo order; the buyer becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Ceneo.List xml)
        {
            // Null-conditional reads let a missing List, Order or Customer flow on as null values
            // instead of throwing.
            Ceneo.Order o = xml?.Order;
            Ceneo.Customer c = o?.Customer;
            // Sale date, payment term and unit are passed as null. Select is lazy, so
            // PozycjaZPliku runs only when the positions are enumerated.
            return DokumentZPliku(o?.Id, o?.CreatedDate, null, null, o?.Currency,
                KlientZPliku(null, c?.Name, c?.Nip, c?.Street, c?.PostCode, c?.City),
                o?.Products?.Select(p => PozycjaZPliku(p.Id, p.Name, p.Quantity, null, p.Price, p.Vat)));
        }
    }
}
