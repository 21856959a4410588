using zenrilor.PreEncjeERP;

namespace NormeTor
{
    /// <summary>
    /// Ustawienia importu, które program przepisuje ze schematu przed każdym importem.
    /// </summary>
    public class Ustawienia
    {
        public ERozpoznajTowarWg RozpoznajTwPo_GT { get; set; } = ERozpoznajTowarWg.Symbol;
        public ERozpoznajKontrahentaWg RozpoznajKhPo_GT { get; set; } = ERozpoznajKontrahentaWg.Symbol;
        /// <summary>
        /// Magazyn dokumentów; 0 zostawia bieżący magazyn Subiekta.
        /// </summary>
        public int MagazynId { get; set; }
        /// <summary>
        /// Kategoria dokumentów; 0 zostawia kategorię domyślną.
        /// </summary>
        public int KategoriaDokId { get; set; }
        public bool Transport_UmiescGdyZerowy { get; set; }
        public bool LiczOdCenNetto { get; set; }
        public EOpcjeSkutkuMagazynowego SkutekMagazynowy { get; set; }
        public bool RezerwujStanyZK { get; set; }
        public bool Stany_UwzgledniajRezerwacje { get; set; }
        public bool Kontrahenci_Aktualizuj { get; set; }
        public bool Kontrahenci_PobierajDaneZGus { get; set; }
        public bool Kontrahenci_NieDodawajAutomatycznie { get; set; }
        public ETowaryAkcjaGdyNieZnaleziono Towary_GdyNieZnaleziono { get; set; }
        public EStatusDokKSeF StatusDokKSeF { get; set; }
        /// <summary>
        /// Poziom ceny kartoteki, do którego trafia cena sprzedaży z pliku.
        /// </summary>
        public PoziomCen PoziomCenSprzedazy { get; set; } = new PoziomCen { Numer = 1 };
    }
}
