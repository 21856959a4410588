/*
 * Plain data classes that import readers fill and the import then writes to Subiekt. PreDokument
 * holds the header, parties, payment and VAT data, totals, transport service, lines and custom
 * fields. PrePozycja describes one line with its product and prices, and PoleWlasne is a name and
 * value pair. Constructors create the collections and the line's product so readers can add to
 * them directly. Line prices use -1 to mean "not given".
 */
using System;
using System.Collections.Generic;

namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Dokument przed zapisem w ERP: wspólny format, do którego sprowadzane są pliki importu.
    /// Jest też własnym formatem pliku XML (XmlSerializer).
    /// </summary>
    public class PreDokument
    {
        public PreDokument()
        {
            // Both lists exist from construction, so readers can call Add without a null check.
            Produkty = new List<PrePozycja>();
            PolaWlasne = new List<PoleWlasne>();
        }

        /// <summary>
        /// Null means the file gave no document type.
        /// </summary>
        public ETypDokumentu_HandloMag? TypDokumentu { get; set; }
        public int? Numer { get; set; }
        public string NumerPelny { get; set; }
        public string NumerZewnetrzny { get; set; }
        public string Podtytul { get; set; }
        public string Kategoria { get; set; }
        public string Magazyn { get; set; }
        public string MagazynDo { get; set; }
        public string StatusDokumentuWERP { get; set; }

        /// <summary>
        /// Not nullable, so a document without a date keeps DateTime.MinValue.
        /// </summary>
        public DateTime DataUtworzenia { get; set; }
        public DateTime? DataDostawy { get; set; }
        public DateTime? DataOtrzymania { get; set; }
        public DateTime? TerminPlatnosci { get; set; }
        public DateTime? TerminRealizacji { get; set; }

        /// <summary>
        /// Client, recipient and delivery address are not created by the constructor and stay null
        /// until set.
        /// </summary>
        public PreKlient Klient { get; set; }
        public PreKlient Odbiorca { get; set; }
        public string Platnik { get; set; }
        public PreAdres AdresDostawy { get; set; }

        public string RodzajPlatnosci { get; set; }
        public bool PodzielonaPlatnosc { get; set; }
        public bool MetodaKasowa { get; set; }
        /// <summary>
        /// Null means no VAT transaction kind was given. KodRodzajuTransakcji has no such marker
        /// and defaults to 0.
        /// </summary>
        public ERodzajTransakcjiVAT? RodzajTransakcjiVAT { get; set; }
        public int KodRodzajuTransakcji { get; set; }
        public string PanstwoRozpoczeciaWysylki { get; set; }
        public string PanstwoKonsumenta { get; set; }

        public string Uwagi { get; set; }
        public string InformacjeDodatkowe { get; set; }
        public string Waluta { get; set; }
        /// <summary>
        /// Defaults to 0 when the file gives no rate.
        /// </summary>
        public decimal WalutaKurs { get; set; }
        public bool LiczonyOdNetto { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public decimal WartoscPoRabacieNetto { get; set; }
        public decimal WartoscPoRabacieBrutto { get; set; }
        public decimal WartoscWplacona { get; set; }
        public decimal Rabat { get; set; }

        public string UslugaTransportu { get; set; }
        /// <summary>
        /// Transport prices use null for "not given", unlike line prices, which use -1.
        /// </summary>
        public decimal? UslugaTransportuCenaNetto { get; set; }
        public decimal? UslugaTransportuCenaBrutto { get; set; }
        public string UslugaTransportuStawkaVat { get; set; }

        public List<PrePozycja> Produkty { get; set; }
        public List<PoleWlasne> PolaWlasne { get; set; }
    }

    /// <summary>
    /// Pozycja dokumentu. Ceny i wartości równe -1 znaczą "nie podano"; zero jest wartością
    /// podaną.
    /// </summary>
    public class PrePozycja
    {
        public PrePozycja()
        {
            // The product is created up front, so a new line always starts with a non-null Towar.
            Towar = new PreTowar();
            // Each price and value starts at -1, so readers must test for -1 rather than 0 to find
            // a missing value.
            CenaNettoPrzedRabatem = -1;
            CenaBruttoPrzedRabatem = -1;
            CenaNettoPoRabacie = -1;
            CenaBruttoPoRabacie = -1;
            WartoscCalejPozycjiNetto = -1;
            WartoscCalejPozycjiBrutto = -1;
            WartoscCalejPozycjiNettoZRabatem = -1;
            WartoscCalejPozycjiBruttoZRabatem = -1;
        }

        public PreTowar Towar { get; set; }
        /// <summary>
        /// Defaults to 0; no marker separates an unset quantity from a zero quantity.
        /// </summary>
        public decimal Ilosc { get; set; }
        public string JM { get; set; }

        /// <summary>
        /// Stawka VAT w procentach (23) albo jako ułamek (0,23); null, gdy jej nie podano.
        /// </summary>
        public decimal? Vat { get; set; }
        public string VatSymbol { get; set; }

        public decimal CenaNettoPrzedRabatem { get; set; }
        public decimal CenaBruttoPrzedRabatem { get; set; }
        public decimal CenaNettoPoRabacie { get; set; }
        public decimal CenaBruttoPoRabacie { get; set; }
        public decimal WartoscCalejPozycjiNetto { get; set; }
        public decimal WartoscCalejPozycjiBrutto { get; set; }
        public decimal WartoscCalejPozycjiNettoZRabatem { get; set; }
        public decimal WartoscCalejPozycjiBruttoZRabatem { get; set; }
        /// <summary>
        /// Has no -1 marker, so an absent discount reads as 0%.
        /// </summary>
        public decimal RabatProcent { get; set; }

        public string KodDostawy { get; set; }
        public string OpisPozycji { get; set; }

        public bool UslugaJednorazowa { get; set; }
        public string UslugaJednorazowaNazwa { get; set; }
        public string UslugaJednorazowaOpis { get; set; }
        public string UslugaJednorazowaPKWiU { get; set; }
    }

    /// <summary>
    /// Pole własne dokumentu: nazwa i wartość.
    /// </summary>
    public class PoleWlasne
    {
        public string Nazwa { get; set; }
        public string Wartosc { get; set; }
    }
}
