using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a customer order; the buyer becomes the client record. It has OrderNumber, not the
        /// Number of the distribook Document that shares its root, so that format refuses it.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(DocumentOrder.Document xml)
        {
            DocumentOrder.Buyer b = xml?.Buyer;
            return DokumentZPliku(xml?.OrderNumber, xml?.OrderDate, null, null, xml?.Currency,
                KlientZPliku(null, b?.Name, b?.TaxId, b?.Street, b?.PostCode, b?.City),
                xml?.Items?.Select(p => PozycjaZPliku(p.Code, p.Name, p.Quantity, p.Unit, p.NetPrice, p.VatRate)));
        }
    }
}
