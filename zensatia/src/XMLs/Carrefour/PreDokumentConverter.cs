using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps a Carrefour EDI order; the buyer becomes the client record and the supplier's item
        /// code, else the EAN, the product symbol.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(Carrefour.DocumentOrder xml)
        {
            Carrefour.OrderHeader h = xml?.OrderHeader;
            Carrefour.Buyer b = xml?.OrderParties?.Buyer;
            return DokumentZPliku(h?.OrderNumber, h?.OrderDate, null, null, h?.OrderCurrency,
                KlientZPliku(null, b?.Name, b?.TaxID, b?.StreetAndNumber, b?.PostalCode, b?.CityName),
                xml?.OrderLines?.Select(l => l.LineItem).Select(p => PozycjaZPliku(string.IsNullOrWhiteSpace(p?.SupplierItemCode) ? p?.EAN : p.SupplierItemCode,
                    p?.ItemDescription, p?.OrderedQuantity, p?.UnitOfMeasure, p?.OrderedUnitNetPrice, p?.TaxRate)));
        }
    }
}
