using System.Collections.Generic;
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an AB file, one document per Document; the seller becomes the client record. A
        /// file without Document elements gives an empty list, never null.
        /// </summary>
        public static List<zenrilor.PreEncjeERP.PreDokument> Convert(AB.Root xml)
        {
            return xml?.Documents?.Select(d => DokumentZPliku(d.Number, d.Date, null, null, d.Currency,
                KlientZPliku(null, d.Seller?.Name, d.Seller?.TaxId, d.Seller?.Street, d.Seller?.PostCode, d.Seller?.City),
                d.Items?.Select(p => PozycjaZPliku(p.Code, p.Name, p.Quantity, p.Unit, p.NetPrice, p.VatRate)))).ToList()
                ?? new List<zenrilor.PreEncjeERP.PreDokument>();
        }
    }
}
