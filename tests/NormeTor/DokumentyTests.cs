/*
 * Tests NormeTor's creation of documents, counterparties and products. Each test builds a
 * PreDokument with Dokument and may register its products with ZTowarami. It then changes
 * s.ERP.Ustawienia and calls s.ERP.Dokumenty.Utworz. The saved document is found by the number
 * Utworz returns and checked with SQL on dok__Dokument, dok_Pozycja, kh__Kontrahent and tw__Towar.
 * Failure cases also assert that no row was written, so a refused document must leave nothing
 * behind.
 */
using System;
using System.Linq;
using erpLinker_EDI_XML;
using NormeTor;
using Xunit;
using zenrilor.PreEncjeERP;

namespace Tests
{
    /// <summary>
    /// Dokumenty, kontrahenci i towary zakładane przez NormeTor w świeżej bazie zastępnika Subiekta.
    /// </summary>
    public class DokumentyTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own Srodowisko,
        /// released in Dispose. Settings changed on s.ERP.Ustawienia therefore do not carry over to
        /// other tests.
        /// </summary>
        private readonly Srodowisko s = new Srodowisko();

        public void Dispose()
        {
            s.Dispose();
        }

        /// <summary>
        /// Dokument z nabywcą (poza wewnętrznymi) i pozycjami: i-ta pozycja ma ilość i + 2 i cenę
        /// netto 10 * (i + 1), VAT 23%.
        /// </summary>
        private static PreDokument Dokument(ETypDokumentu_HandloMag typ, params string[] symbole)
        {
            var dok = new PreDokument { TypDokumentu = typ, LiczonyOdNetto = true };
            // Internal document types get no buyer. All other types get the fixed NAB buyer, whose
            // NIP is written with dashes.
            if (!TypyDokumentow_HandloMag.Wewnetrzne().Any(t => t.Typ == typ))
            {
                dok.Klient = new PreKlient { Symbol = "NAB", Nazwa = "Nabywca Sp. z o.o.", NIP = "526-025-02-74" };
            }
            // For the symbols T1 and T2 the lines are 2 × 10 and 3 × 20, both with VatSymbol 23.
            for (int i = 0; i < symbole.Length; i++)
            {
                dok.Produkty.Add(new PrePozycja { Towar = new PreTowar { Symbol = symbole[i], Nazwa = "Towar " + symbole[i] }, Ilosc = i + 2, CenaNettoPoRabacie = 10 * (i + 1), VatSymbol = "23" });
            }
            return dok;
        }

        /// <summary>
        /// To, co program robi przy ustawieniu "dodaj kartotekę": zakłada towary, których nie ma.
        /// </summary>
        private PreDokument ZTowarami(PreDokument dok)
        {
            foreach (var poz in dok.Produkty)
            {
                // A product missing from the database is added and must get a positive id. A found
                // product is only closed with Zamknij, and nothing on it is changed.
                var towar = s.ERP.Towary.Znajdz(poz.Towar);
                if (towar == null)
                {
                    Assert.True(s.ERP.Towary.Dodaj(poz.Towar) > 0);
                }
                else
                {
                    towar.Zamknij();
                }
            }
            return dok;
        }

        private int Liczba(string sql)
        {
            // Converts the single value a query returns, so it serves COUNT, SUM and id lookups
            // alike.
            return Convert.ToInt32(s.Wartosc(sql));
        }

        private int IdDokumentu(string numer)
        {
            // Finds the saved document by its full number, which is the value Utworz returns.
            return Liczba("SELECT dok_Id FROM dok__Dokument WHERE dok_NrPelny = '" + numer + "'");
        }

        [Fact]
        public void Utworz_FS_dla_nowego_nabywcy_z_nowymi_towarami()
        {
            s.ERP.Ustawienia.Towary_GdyNieZnaleziono = ETowaryAkcjaGdyNieZnaleziono.DodajKartoteke;
            var nowy = Dokument(ETypDokumentu_HandloMag.FS, "T1", "T2");
            // With DodajKartoteke set, T1 and T2 are new cards that get these product VAT rates,
            // while the lines keep VatSymbol 23.
            nowy.Produkty[0].Towar.Vat = "zw";
            nowy.Produkty[1].Towar.Vat = "8,00";
            nowy.RodzajTransakcjiVAT = ERodzajTransakcjiVAT.WDT;
            string numer = s.ERP.Dokumenty.Utworz(ZTowarami(nowy));

            var dok = s.ERP.Dokumenty.Pobierz(IdDokumentu(numer));
            Assert.Equal(ETypDokumentu_HandloMag.FS, dok.TypDokumentu);
            Assert.Equal("Nabywca Sp. z o.o.", dok.Klient.Nazwa);
            Assert.Equal(new[] { "T1", "T2" }, dok.Produkty.Select(p => p.Towar.Symbol));
            Assert.Equal(new[] { 2m, 3m }, dok.Produkty.Select(p => p.Ilosc));
            // Net values are 2 × 10 = 20 and 3 × 20 = 60. The gross of 98.40 is 80 × 1.23, so the
            // lines' 23% sets the totals and the cards' rates do not.
            Assert.Equal(new[] { 20m, 60m }, dok.Produkty.Select(p => p.WartoscCalejPozycjiNettoZRabatem));
            Assert.Equal(98.40m, dok.WartoscPoRabacieBrutto);
            Assert.Equal(ERodzajTransakcjiVAT.WDT, dok.RodzajTransakcjiVAT);
            // Kartoteki dostają stawkę z pliku: po symbolu i po wartości.
            Assert.Equal(5, Liczba("SELECT tw_IdVatSp FROM tw__Towar WHERE tw_Symbol = 'T1'"));
            // The rate is checked in the sales column for T1 and in the purchase column for T2.
            Assert.Equal(2, Liczba("SELECT tw_IdVatZak FROM tw__Towar WHERE tw_Symbol = 'T2'"));
        }

        [Theory]
        [InlineData(ETypDokumentu_HandloMag.ZK)]
        [InlineData(ETypDokumentu_HandloMag.ZD)]
        [InlineData(ETypDokumentu_HandloMag.FZ)]
        [InlineData(ETypDokumentu_HandloMag.PZ)]
        [InlineData(ETypDokumentu_HandloMag.PW)]
        public void Utworz_dokument_kazdej_rodziny(ETypDokumentu_HandloMag typ)
        {
            var dok = ZTowarami(Dokument(typ, "T1"));
            dok.NumerZewnetrzny = "ZEW/1";
            int id = IdDokumentu(s.ERP.Dokumenty.Utworz(dok));

            // The saved dok_Typ must equal the Typ_GT that TypyDokumentow_HandloMag.Wszystkie
            // lists for the type.
            Assert.Equal(TypyDokumentow_HandloMag.Wszystkie().First(t => t.Typ == typ).Typ_GT, Liczba("SELECT dok_Typ FROM dok__Dokument WHERE dok_Id = " + id));
            // The only line, T1, has quantity 0 + 2 = 2.
            Assert.Equal(2, Liczba("SELECT SUM(ob_Ilosc) FROM dok_Pozycja WHERE ob_DokHanId = " + id));
        }

        [Fact]
        public void Utworz_odrzuca_typ_bez_budowniczego()
        {
            // ZTowarami has already added T1, but the refusal of FSk must come before anything
            // reaches dok__Dokument.
            var blad = Assert.Throws<Exception>(() => s.ERP.Dokumenty.Utworz(ZTowarami(Dokument(ETypDokumentu_HandloMag.FSk, "T1"))));
            Assert.Contains("Nieobsługiwany typ dokumentu", blad.Message);
            Assert.Equal(0, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Fact]
        public void Utworz_EDocument_fakture_sprzedazy()
        {
            s.ERP.Towary.Dodaj(new PreTowar { Symbol = "T1", Nazwa = "Towar T1" });
            // An EDocument goes through its own Utworz overload. Fvvat must be saved as FS, the
            // buyer as the payer, and the gross as 24.6, which is 4 × 5 = 20 net at 23%.
            var edi = new EDocument
            {
                Type = EDocumentType.Fvvat,
                NumberExternal = "EDI/1",
                CreationDate = "2026-03-02",
                Buyer = new AddressData { CompanyName = "Odbiorca EDI", TaxID = "5260250274", City = "Kraków" }
            };
            edi.Items.Add(new DocumentItem { SKU = "T1", Quantity = 4, UnitPrice = 5, UnitPriceAfterDiscount = 5, Amount = 20, AmountWithTax = 24.6m, TaxRate = 23 });
            int id = IdDokumentu(s.ERP.Dokumenty.Utworz(edi));

            Assert.Equal(TypyDokumentow_HandloMag.FS.Typ_GT, Liczba("SELECT dok_Typ FROM dok__Dokument WHERE dok_Id = " + id));
            Assert.Equal("Odbiorca EDI", s.Wartosc("SELECT kh_Nazwa FROM kh__Kontrahent JOIN dok__Dokument ON dok_PlatnikId = kh_Id WHERE dok_Id = " + id));
            Assert.Equal(24.6m, Convert.ToDecimal(s.Wartosc("SELECT dok_WartBrutto FROM dok__Dokument WHERE dok_Id = " + id)));
        }

        [Fact]
        public void Drugi_dokument_z_tym_samym_numerem_zewnetrznym_jest_odrzucony()
        {
            var dok = ZTowarami(Dokument(ETypDokumentu_HandloMag.FS, "T1"));
            dok.NumerZewnetrzny = "ZAM/7";
            string pierwszy = s.ERP.Dokumenty.Utworz(dok);
            // The second document skips ZTowarami because T1 already exists from the first. The
            // repeated external number ZAM/7 must be refused with the first document's number in
            // the message, so only one document remains.
            var drugi = Dokument(ETypDokumentu_HandloMag.FS, "T1");
            drugi.NumerZewnetrzny = "ZAM/7";

            var blad = Assert.Throws<Exception>(() => s.ERP.Dokumenty.Utworz(drugi));
            Assert.Contains(pierwszy, blad.Message);
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Fact]
        public void UsunPW_usuwa_tylko_PW_wskazanego_magazynu()
        {
            // Only this call adds T1. These three documents are created before MagazynId is set,
            // and the assertions expect them in store 1.
            s.ERP.Dokumenty.Utworz(ZTowarami(Dokument(ETypDokumentu_HandloMag.PW, "T1")));
            s.ERP.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.PW, "T1"));
            s.ERP.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.WZ, "T1"));
            s.ERP.Ustawienia.MagazynId = 2;
            s.ERP.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.PW, "T1"));

            // UsunPW(1) must remove both PW documents of store 1 and keep the store 2 PW and the
            // WZ.
            s.ERP.Dokumenty.UsunPW(1);
            Assert.Equal(0, Liczba("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Typ = 12 AND dok_MagId = 1"));
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Typ = 12 AND dok_MagId = 2"));
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Typ = 11"));
        }

        [Fact]
        public void DodajEpp_importuje_dokumenty_z_pliku()
        {
            s.ERP.Towary.Dodaj(new PreTowar { Symbol = "T1", Nazwa = "Towar T1" });
            string plik = Srodowisko.Dane("NormeTor", "faktura.epp");
            // DodajEpp returns the file name, and the .epp sample must produce exactly one
            // document with the queried dok_Typ.
            Assert.Equal("faktura.epp", s.ERP.Dokumenty.DodajEpp(plik, ETypDokumentu_HandloMag.FS));
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Typ = 2"));
        }

        [Theory]
        [InlineData(ERozpoznajKontrahentaWg.NIP, "INNY", "5260250274")]
        [InlineData(ERozpoznajKontrahentaWg.Symbol, "K1", "")]
        public void Istniejacy_kontrahent_jest_rozpoznany(ERozpoznajKontrahentaWg wg, string symbol, string nip)
        {
            // K1's NIP has the same digits as 5260250274. The NIP row gives a different symbol and
            // the Symbol row an empty NIP, so in each case only the key chosen in RozpoznajKhPo_GT
            // can match, and no second counterparty may be added.
            int id = s.ERP.Klienci.Dodaj(new PreKlient { Symbol = "K1", Nazwa = "Stały Klient", NIP = "526-025-02-74" });
            s.ERP.Ustawienia.RozpoznajKhPo_GT = wg;
            var dok = ZTowarami(Dokument(ETypDokumentu_HandloMag.FS, "T1"));
            dok.Klient = new PreKlient { Symbol = symbol, Nazwa = "Inna nazwa", NIP = nip };

            int idDok = IdDokumentu(s.ERP.Dokumenty.Utworz(dok));
            Assert.Equal(id, Liczba("SELECT dok_PlatnikId FROM dok__Dokument WHERE dok_Id = " + idDok));
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM kh__Kontrahent"));
        }

        [Fact]
        public void Bez_automatycznego_dodawania_kontrahent_nie_jest_dodany()
        {
            s.ERP.Ustawienia.Kontrahenci_NieDodawajAutomatycznie = true;
            // Dokument supplies the unknown NAB buyer. With automatic adding off, Utworz must
            // throw and write neither a counterparty nor a document.
            Assert.Throws<Exception>(() => s.ERP.Dokumenty.Utworz(ZTowarami(Dokument(ETypDokumentu_HandloMag.FS, "T1"))));
            Assert.Equal(0, Liczba("SELECT COUNT(*) FROM kh__Kontrahent"));
            Assert.Equal(0, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Fact]
        public void Nowy_kontrahent_dostaje_nazwe_i_adres_z_GUS()
        {
            // GUS_DANE is set to the gus.csv sample before Utworz. With
            // Kontrahenci_PobierajDaneZGus on, the new buyer's name and address must come from
            // that data and not from the NAB values set in Dokument.
            Environment.SetEnvironmentVariable("GUS_DANE", Srodowisko.Dane("NormeTor", "gus.csv"));
            s.ERP.Ustawienia.Kontrahenci_PobierajDaneZGus = true;
            s.ERP.Dokumenty.Utworz(ZTowarami(Dokument(ETypDokumentu_HandloMag.FS, "T1")));

            Assert.Equal("Firma z Rejestru Sp. z o.o.", s.Wartosc("SELECT kh_Nazwa FROM kh__Kontrahent"));
            Assert.Equal("Prosta 5/2", s.Wartosc("SELECT kh_Ulica FROM kh__Kontrahent"));
            Assert.Equal("Łódź", s.Wartosc("SELECT kh_Miejscowosc FROM kh__Kontrahent"));
        }

        [Fact]
        public void Nieznaleziony_towar_przy_pomijaniu_zatrzymuje_dokument()
        {
            s.ERP.Ustawienia.Towary_GdyNieZnaleziono = ETowaryAkcjaGdyNieZnaleziono.Pomijaj;
            // ZTowarami is skipped, so BRAK is unknown. With Pomijaj the whole document is refused
            // and the message names the product; the document is not saved without that line.
            var blad = Assert.Throws<Exception>(() => s.ERP.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.FS, "BRAK")));
            Assert.Contains("BRAK", blad.Message);
            Assert.Equal(0, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Fact]
        public void Nieznaleziony_towar_staje_sie_usluga_jednorazowa()
        {
            s.ERP.Ustawienia.Towary_GdyNieZnaleziono = ETowaryAkcjaGdyNieZnaleziono.DodajJakoUslugeJednorazowa;
            int id = IdDokumentu(s.ERP.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.FS, "BRAK")));

            // The unknown product becomes a line without ob_TowId, named from PreTowar.Nazwa, and
            // no product card is created for it.
            Assert.Equal("Towar BRAK", s.Wartosc("SELECT ob_UslJednNazwa FROM dok_Pozycja WHERE ob_TowId IS NULL AND ob_DokHanId = " + id));
            Assert.Equal(0, Liczba("SELECT COUNT(*) FROM tw__Towar"));

            // Dokument EDI: usługa jednorazowa dostaje własną pozycję, także po znalezionym towarze.
            s.ERP.Towary.Dodaj(new PreTowar { Symbol = "T1", Nazwa = "Towar T1" });
            var edi = new EDocument { Type = EDocumentType.Fvvat, CreationDate = "2026-03-02", Buyer = new AddressData { CompanyName = "Odbiorca EDI", TaxID = "5260250274" } };
            edi.Items.Add(new DocumentItem { SKU = "T1", Quantity = 2, UnitPrice = 5, UnitPriceAfterDiscount = 5 });
            edi.Items.Add(new DocumentItem { SKU = "BRAK", Name = "Montaż", Quantity = 1, UnitPrice = 50, UnitPriceAfterDiscount = 50 });
            id = IdDokumentu(s.ERP.Dokumenty.Utworz(edi));
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok_Pozycja WHERE ob_TowId IS NOT NULL AND ob_Ilosc = 2 AND ob_DokHanId = " + id));
            // The one-off line takes its name, Montaż, from DocumentItem.Name and not from the
            // SKU.
            Assert.Equal("Montaż", s.Wartosc("SELECT ob_UslJednNazwa FROM dok_Pozycja WHERE ob_TowId IS NULL AND ob_DokHanId = " + id));
        }
    }
}
