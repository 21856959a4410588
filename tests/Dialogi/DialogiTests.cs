/*
 * Tests three things. The schema editor's save writes XML that XmlSerializer reads back. Blank
 * names and names of other schemas are refused. Exported documents import again. Each test
 * instance creates its own temporary folder, points UstawieniaGlobalne.FolderSchematow at it,
 * resets the known schema names to "Zamówienia" and deletes the folder in Dispose, so a file
 * listing shows only what that test wrote.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NormeTor;
using Xunit;
using zenrilor.PreEncjeERP;
using zensatia;
using zensatia.Klasy;

namespace Tests
{
    /// <summary>
    /// Dialogi okna Wizard: zapis schematu przez edytor schematów i eksport dokumentów do XML.
    /// </summary>
    public class DialogiTests : IDisposable
    {
        /// <summary>
        /// The trailing separator lets paths be built by concatenation, as in folder + "Sklep
        /// CSV.xml".
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zensatia-dialogi-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a fresh folder and
        /// name list.
        /// </summary>
        public DialogiTests()
        {
            Directory.CreateDirectory(folder);
            UstawieniaGlobalne.FolderSchematow = folder;
            UstawieniaGlobalne.NazwySchematow = new List<string> { "Zamówienia" };
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private List<string> Pliki()
        {
            // Names are sorted so they can be compared with fixed ordered arrays.
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToList();
        }

        [Fact]
        public void EdytorSchematu_ZapisujeSchematTakJakWizardGoCzyta_IPrzyZmianieNazwyUsuwaStaryPlik()
        {
            // The surrounding spaces check that the name is trimmed: the file is "Sklep CSV.xml"
            // and the read-back Nazwa is "Sklep CSV".
            var schemat = new SchematImportu { Nazwa = " Sklep CSV ", TypPliku = ETypPliku.JedenPlik_WieleDokumentow, Sciezka = "/dane/sklep.csv" };
            schemat.ListaZmapowanychPolSchematu.Add(new ZmapowanePoleSchematu { WybranePole = new PoleSchematu { Pole = EPoleSchematu.Dokument_Numer }, NrKolumny = 2 });

            // A null result means the schema was saved; a null previous name marks a new schema.
            Assert.Null(FormSchematImportu.ZapiszSchemat(schemat, null));

            SchematImportu wczytany;
            using (var fs = File.OpenRead(folder + "Sklep CSV.xml"))
            {
                wczytany = (SchematImportu)new XmlSerializer(typeof(SchematImportu)).Deserialize(fs);
            }
            Assert.Equal("Sklep CSV", wczytany.Nazwa);
            Assert.Equal(ETypPliku.JedenPlik_WieleDokumentow, wczytany.TypPliku);
            Assert.Equal(EPoleSchematu.Dokument_Numer, wczytany.ListaZmapowanychPolSchematu.Single().WybranePole.Pole);
            Assert.Equal(2, wczytany.ListaZmapowanychPolSchematu.Single().NrKolumny);

            // Registers the saved name. Renaming with previous name "Sklep CSV" must then not
            // clash with itself, and the old file must be gone, leaving only Sklep.xml.
            UstawieniaGlobalne.NazwySchematow.Add("Sklep CSV");
            wczytany.Nazwa = "Sklep";
            Assert.Null(FormSchematImportu.ZapiszSchemat(wczytany, "Sklep CSV"));
            Assert.Equal(new[] { "Sklep.xml" }, Pliki());
        }

        /// <summary>
        /// Cases: a blank name; "zamówienia", which differs from the existing "Zamówienia" only by
        /// case; and renaming "Sklep" onto the existing "Zamówienia".
        /// </summary>
        [Theory]
        [InlineData("   ", null)]
        [InlineData("zamówienia", null)]
        [InlineData("Zamówienia", "Sklep")]
        public void EdytorSchematu_OdmawiaPustejNazwyINazwyInnegoSchematu(string nazwa, string poprzedniaNazwa)
        {
            string odmowa = FormSchematImportu.ZapiszSchemat(new SchematImportu { Nazwa = nazwa }, poprzedniaNazwa);

            Assert.False(string.IsNullOrEmpty(odmowa));
            // A refused save writes no file.
            Assert.Empty(Pliki());
        }

        [Fact]
        public void EksportDokumentow_ZapisujePlikiKtoreImporterImportujeZPowrotem()
        {
            using (var s = new Srodowisko())
            {
                UstawieniaGlobalne.ERPHelper = s.ERP;
                s.ERP.Ustawienia.Towary_GdyNieZnaleziono = ETowaryAkcjaGdyNieZnaleziono.DodajKartoteke;
                var towar = new PreTowar { Symbol = "T1", Nazwa = "Towar 1" };
                Assert.True(s.ERP.Towary.Dodaj(towar) > 0);
                // Two FS invoices with quantities 1 and 2, so their positions total 3.
                for (int i = 1; i <= 2; i++)
                {
                    var dok = new PreDokument { TypDokumentu = ETypDokumentu_HandloMag.FS, LiczonyOdNetto = true };
                    dok.Klient = new PreKlient { Symbol = "NAB", Nazwa = "Nabywca Sp. z o.o.", NIP = "5260250274" };
                    dok.Produkty.Add(new PrePozycja { Towar = towar, Ilosc = i, CenaNettoPoRabacie = 10, VatSymbol = "23" });
                    s.ERP.Dokumenty.Utworz(dok);
                }
                List<int> id = s.ERP.Wczytaj("SELECT dok_Id FROM dok__Dokument", p => Convert.ToInt32(p[0]));

                // An empty result means every document was exported.
                Assert.Empty(FormEksportDokumentow.Eksportuj(id, folder));
                int rok = DateTime.Today.Year;
                // Each file name is built from the type, the number and the current year.
                Assert.Equal(new[] { "FS 1_" + rok + ".xml", "FS 2_" + rok + ".xml" }, Pliki());

                var schemat = new SchematImportu { Nazwa = "Eksport", TypZrodla = ETypZrodla.Folder, TypPliku = ETypPliku.PlikPerDokument, Sciezka = folder, TypDokumentu = TypyDokumentow_HandloMag.FS };
                schemat.Magazyn = s.ERP.Magazyny().First();
                schemat.Kategoria = s.ERP.KategorieDokumentow().First();
                var importer = new Importer(schemat) { Worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true } };
                importer.Importuj(!UstawieniaGlobalne.CzyWaznaLicencja("demo"));

                // The two originals plus the two imported copies give 4.
                Assert.Equal(4, Convert.ToInt32(s.Wartosc("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Typ = 2")));
                // Assuming the originals got ids 1 and 2, this sums only the imported positions: 1
                // + 2 = 3.
                Assert.Equal(3, Convert.ToInt32(s.Wartosc("SELECT SUM(ob_Ilosc) FROM dok_Pozycja WHERE ob_DokHanId > 2")));
            }
        }
    }
}
