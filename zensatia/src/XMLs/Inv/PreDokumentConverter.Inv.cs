using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps an Inv invoice; the seller becomes the client record.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Inv.Inv xml)
        {
            Inv.Seller s = xml?.Seller;
            return DokumentZPliku(xml?.No, xml?.Date, xml?.SaleDate, xml?.DueDate, xml?.Cur,
                KlientZPliku(null, s?.Name, s?.TaxNo, s?.Street, s?.Zip, s?.City),
                xml?.Items?.Select(p => PozycjaZPliku(p.Code, p.Name, p.Qty, p.Unit, p.Price, p.Vat)));
        }
    }
}
