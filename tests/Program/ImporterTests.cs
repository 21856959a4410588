/*
 * Integration tests that run the importer against a fresh database for each test. Each test copies
 * data files into its temporary folder and builds a schema with Schemat or SchematFtp. Importuj
 * then round-trips that schema through XML, calls Wczytaj and then Importuj, and collects the
 * worker's progress messages into logi. The tests check results by counting rows with Liczba. The
 * constructor must point UstawieniaGlobalne.ERPHelper at this test's session before any import
 * runs, and Dispose stops a started FTP server before the environment is torn down. Some tests
 * reach private members by reflection, and the last one also runs a one-message SMTP server
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using NormeTor;
using Xunit;
using zenrilor.PreEncjeERP;
using zensatia;
using zensatia.Klasy;
using zensatia.Properties;

namespace Tests
{
    /// <summary>
    /// Importy schematów na zastępniku Subiekta, prowadzone tak jak okno Wizard: schemat czytany
    /// z pliku, WCZYTAJ (Importer.Wczytaj), potem IMPORTUJ (Importuj z trybem demo od usługi licencji).
    /// </summary>
    public class ImporterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, database
        /// session and log list.
        /// </summary>
        private readonly Srodowisko srodowisko = new Srodowisko();
        /// <summary>
        /// Filled by the progress handler in Importuj and never cleared, so within one test it
        /// holds the messages of every import run so far.
        /// </summary>
        private readonly List<WiadomoscLoga> logi = new List<WiadomoscLoga>();
        private readonly string pliki;
        /// <summary>
        /// Set only by SchematFtp; stays null in tests that do not use FTP.
        /// </summary>
        private Process serwerFtp;

        public ImporterTests()
        {
            // The importer, the license check and the Wizard all go through this global, so it is
            // set before any of them is used.
            UstawieniaGlobalne.ERPHelper = srodowisko.ERP;
            // A subfolder of the environment folder, so it is deleted together with it.
            pliki = Path.Combine(srodowisko.Folder, "pliki");
            Directory.CreateDirectory(pliki);
        }

        public void Dispose()
        {
            // The process is killed only if it was started and is still running, and WaitForExit
            // makes sure it is gone before the environment's folder is deleted.
            if (serwerFtp != null && !serwerFtp.HasExited)
            {
                serwerFtp.Kill();
                serwerFtp.WaitForExit();
            }
            srodowisko.Dispose();
        }

        /// <summary>
        /// Schemat FS na pierwszy magazyn i kategorię; kolumny arkusza jak w tests/dane/Program/arkusz.*.
        /// </summary>
        private SchematImportu Schemat(ETypPliku typPliku, string sciezka)
        {
            SchematImportu schemat = new SchematImportu()
            {
                Nazwa = "Test",
                TypPliku = typPliku,
                Sciezka = sciezka,
                TypDokumentu = TypyDokumentow_HandloMag.FS,
                Magazyn = srodowisko.ERP.Magazyny().First(),
                Kategoria = srodowisko.ERP.KategorieDokumentow().First(),
                RozpoznawanieKontrahentow = ERozpoznajKontrahentaWg.NIP,
                TowaryAkcjaGdyNieZnaleziono = ETowaryAkcjaGdyNieZnaleziono.DodajKartoteke
            };
            // The array index becomes the column number, e.g. Towar_Symbol reads column 3 and
            // Pozycja_StawkaVAT reads column 7, which matches the data spreadsheets.
            EPoleSchematu[] kolumny = { EPoleSchematu.Dokument_NumerZewnetrzny, EPoleSchematu.Klient_Nazwa, EPoleSchematu.Klient_NIP, EPoleSchematu.Towar_Symbol,
                EPoleSchematu.Towar_Nazwa, EPoleSchematu.Pozycja_Ilosc, EPoleSchematu.Pozycja_CenaNettoPrzedRabatem, EPoleSchematu.Pozycja_StawkaVAT };
            for (int i = 0; i < kolumny.Length; i++)
            {
                schemat.ListaZmapowanychPolSchematu.Add(new ZmapowanePoleSchematu() { WybranePole = new PoleSchematu() { Pole = kolumny[i] }, NrKolumny = i });
            }
            return schemat;
        }

        /// <summary>
        /// Zapisuje schemat i czyta go z powrotem (jak folder schematów), potem WCZYTAJ i IMPORTUJ.
        /// </summary>
        private Importer Importuj(SchematImportu schemat, out int wczytanych)
        {
            // Serializing and deserializing means the importer sees only what survives XML, as
            // with a schema loaded from the schema folder; schemat.xml is overwritten on each
            // call.
            XmlSerializer xs = new XmlSerializer(typeof(SchematImportu));
            string plik = Path.Combine(srodowisko.Folder, "schemat.xml");
            using (FileStream fs = new FileStream(plik, FileMode.Create))
            {
                xs.Serialize(fs, schemat);
            }
            using (FileStream fs = new FileStream(plik, FileMode.Open))
            {
                schemat = (SchematImportu)xs.Deserialize(fs);
            }

            Importer importer = new Importer(schemat);
            // The count returned by Wczytaj goes to the caller unchanged; tests compare it with
            // the number of input files or documents.
            wczytanych = importer.Wczytaj();
            // Progress reports reach the handler only because WorkerReportsProgress is true;
            // entries with an empty message are dropped.
            BackgroundWorker worker = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.ProgressChanged += (s, e) =>
            {
                if (e.UserState is WiadomoscLoga w && !string.IsNullOrEmpty(w.Wiadomosc))
                {
                    logi.Add(w);
                }
            };
            importer.Worker = worker;
            // True is passed when the "demo" license is not valid, which is what
            // ArkuszXlsxJakoJedenDokument_WDemoZostajaTrzyPozycje depends on.
            importer.Importuj(!UstawieniaGlobalne.CzyWaznaLicencja("demo"));
            return importer;
        }

        /// <summary>
        /// Liczba z zapytania do bazy firmy.
        /// </summary>
        private int Liczba(string sql)
        {
            // Convert.ToInt32(null) gives 0, so a query that returns no row or a NULL counts as
            // zero.
            return Convert.ToInt32(srodowisko.Wartosc(sql));
        }

        /// <summary>
        /// Kopiuje pliki danych testu (ścieżki względem dane/) do folderu i zwraca folder.
        /// </summary>
        private string Kopiuj(string folder, params string[] nazwy)
        {
            Directory.CreateDirectory(folder);
            foreach (string nazwa in nazwy)
            {
                // Names are slash-separated paths under dane; only the file name is kept, so
                // "Program/Xml/dok1.xml" becomes folder/dok1.xml, and copying onto an existing
                // file throws.
                File.Copy(Srodowisko.Dane(nazwa.Split('/')), Path.Combine(folder, Path.GetFileName(nazwa)));
            }
            return folder;
        }

        [Fact]
        public void FolderXml_ImportujeWlasnyFormatIObcy_ZlyPlikLogujeIIdzieDalej()
        {
            Kopiuj(pliki, "Program/Xml/dok1.xml", "Program/Xml/dok2.xml", "Program/Xml/zly.xml");

            Importer importer;
            int wczytanych;
            // Plik otwarty do odczytu w innym programie też jest wczytany.
            using (new FileStream(Path.Combine(pliki, "dok1.xml"), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                importer = Importuj(Schemat(ETypPliku.PlikPerDokument, pliki), out wczytanych);
            }

            // All three files are read but only two documents are created; zly.xml yields exactly
            // one error log and is left off the deletion list.
            Assert.Equal(3, wczytanych);
            Assert.Equal(2, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
            Assert.Single(logi, l => l.RodzajInfo == ERodzajInfo.Blad);
            Assert.Equal(new[] { "dok1.xml", "dok2.xml" }, importer.PlikiDoUsuniecia.Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void FolderEdiXml_TworzyDokumentTypuZeSchematu()
        {
            Importuj(Schemat(ETypPliku.PlikPerDokument, Kopiuj(pliki, "Program/Edi/edi.xml")), out int wczytanych);

            Assert.Equal(1, wczytanych);
            // The EDI file becomes an FS document because that is the type the schema sets.
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Symbol = 'FS'"));
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok_Pozycja"));
        }

        [Fact]
        public void PlikEpp_TworzyDokument()
        {
            // The product card T1 is added before the EPP import runs.
            srodowisko.ERP.Towary.Dodaj(new PreTowar() { Symbol = "T1", Nazwa = "Towar T1" });
            Importuj(Schemat(ETypPliku.PlikPerDokument, Kopiuj(pliki, "NormeTor/faktura.epp")), out int wczytanych);

            Assert.Equal(1, wczytanych);
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Theory]
        [InlineData("arkusz.csv")]
        [InlineData("arkusz.xls")]
        [InlineData("arkusz.xlsx")]
        public void ArkuszZWielomaDokumentami_DzieliWedlugKolumnyIdentyfikujacej(string plik)
        {
            Kopiuj(pliki, "Program/" + plik);

            // In single-file mode the path points at the spreadsheet itself, not at a folder.
            Importuj(Schemat(ETypPliku.JedenPlik_WieleDokumentow, Path.Combine(pliki, plik)), out int wczytanych);

            // The rows are split by column 0 (Dokument_NumerZewnetrzny) into three documents with
            // four positions in total, with the same result for each format.
            Assert.Equal(3, wczytanych);
            Assert.Equal(3, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
            Assert.Equal(4, Liczba("SELECT COUNT(*) FROM dok_Pozycja"));
            Assert.DoesNotContain(logi, l => l.RodzajInfo == ERodzajInfo.Blad);
        }

        [Fact]
        public void ArkuszXlsxJakoJedenDokument_WDemoZostajaTrzyPozycje()
        {
            Importuj(Schemat(ETypPliku.JedenPlik_JedenDokument, Kopiuj(pliki, "Program/arkusz.xlsx")), out int wczytanych);

            Assert.Equal(1, wczytanych);
            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
            // The same spreadsheet gives four positions when split but three here, as one document
            // in demo mode.
            Assert.Equal(3, Liczba("SELECT COUNT(*) FROM dok_Pozycja"));
        }

        [Fact]
        public void UsuwaniePwPrzedImportem_ZostajeTylkoNowyPw()
        {
            SchematImportu arkusz = Schemat(ETypPliku.JedenPlik_WieleDokumentow, Path.Combine(Kopiuj(pliki, "Program/arkusz.csv"), "arkusz.csv"));
            arkusz.TypDokumentu = TypyDokumentow_HandloMag.PW;
            // The first import creates PW documents from the spreadsheet so that PW documents
            // already exist before the second import.
            Importuj(arkusz, out _);
            SchematImportu folder = Schemat(ETypPliku.PlikPerDokument, Kopiuj(Path.Combine(pliki, "xml"), "Program/Xml/dok1.xml"));
            folder.TypDokumentu = TypyDokumentow_HandloMag.PW;
            folder.NadpisujTypDokumentu = true;
            // With the type forced to PW and earlier PW documents deleted first, only the one from
            // dok1.xml should remain.
            folder.UsuwajPwPrzedImportem = true;

            Importuj(folder, out _);

            Assert.Equal(1, Liczba("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Symbol = 'PW'"));
        }

        /// <summary>
        /// Serwer FTP (pyftpdlib) na 127.0.0.1 z folderem głównym w folderze testu; schemat FTP
        /// powielony (POWIEL) z wzoru.
        /// </summary>
        private SchematImportu SchematFtp(ETypPliku typPliku, string folderGlowny)
        {
            // Port 0 makes the system choose a free port; the listener is stopped at once so the
            // FTP server can bind to it.
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            // pyftpdlib listens on loopback with write permission (-w) and serves folderGlowny as
            // its root.
            serwerFtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + folderGlowny) { UseShellExecute = false, RedirectStandardError = true });
            serwerFtp.ErrorDataReceived += (s, e) => { };
            // Redirected stderr is read asynchronously and discarded so the child process cannot
            // block on a full pipe.
            serwerFtp.BeginErrorReadLine();
            // Polls up to 50 times, 100 ms apart (about five seconds), until a connection
            // succeeds; if none does, the loop ends silently and the test goes on.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            SchematImportu wzor = Schemat(typPliku, "");
            wzor.TypZrodla = ETypZrodla.FTP;
            wzor.DanePolaczeniaFTP = new PolaczenieFTP() { Serwer = "127.0.0.1", Port = port };
            SchematImportu kopia = new SchematImportu();
            // The schema is built as a copy of the template, so the test covers what
            // WypelnijNaPodstawie carries over, FTP settings included.
            kopia.WypelnijNaPodstawie(wzor);
            return kopia;
        }

        [Fact]
        public void FolderFtp_ImportujePliki_AUsuwanieJakWizardCzysciSerwer()
        {
            string folderGlowny = Kopiuj(Path.Combine(srodowisko.Folder, "ftp"), "Program/Xml/dok1.xml", "Program/Xml/dok2.xml");

            Importer importer = Importuj(SchematFtp(ETypPliku.PlikPerDokument, folderGlowny), out int wczytanych);
            // Same clean-up as the Wizard: each imported file is deleted on the server by its
            // name, then the local download folder is cleared.
            foreach (string plik in importer.PlikiDoUsuniecia)
            {
                importer.Schemat.DanePolaczeniaFTP.UsunPlik(Path.GetFileName(plik));
            }
            importer.Schemat.DanePolaczeniaFTP.WyczyscTemp();

            Assert.Equal(2, wczytanych);
            Assert.Equal(2, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
            Assert.Empty(Directory.GetFiles(folderGlowny));
            // The local paths point into the temporary download folder, which WyczyscTemp removes.
            Assert.False(Directory.Exists(Path.GetDirectoryName(importer.PlikiDoUsuniecia[0])));
        }

        [Fact]
        public void ArkuszZWielomaDokumentamiZFtp_ImportujeKazdyDokument()
        {
            string folderGlowny = Kopiuj(Path.Combine(srodowisko.Folder, "ftp"), "Program/arkusz.csv");

            Importer pierwszy = Importuj(SchematFtp(ETypPliku.JedenPlik_WieleDokumentow, folderGlowny), out int wczytanych);
            pierwszy.Schemat.DanePolaczeniaFTP.WyczyscTemp();
            // Drugi IMPORTUJ w tej samej sesji, po zmianie arkusza na serwerze: schemat zachował
            // ścieżkę pobranego arkusza.
            string arkusz = Path.Combine(folderGlowny, "arkusz.csv");
            // Replacing "Z-" with "Y-" in the server copy makes its content differ from the first
            // run.
            File.WriteAllText(arkusz, File.ReadAllText(arkusz).Replace("Z-", "Y-"));
            Importuj(pierwszy.Schemat, out _).Schemat.DanePolaczeniaFTP.WyczyscTemp();

            Assert.Equal(3, wczytanych);
            // Six documents means three from each import, so the second run imported the changed
            // file too.
            Assert.Equal(6, Liczba("SELECT COUNT(*) FROM dok__Dokument"));
            Assert.DoesNotContain(logi, l => l.RodzajInfo == ERodzajInfo.Blad);
        }

        [Fact]
        public void NipZDziesieciuCyfr_NieTrafiaDoNipUE()
        {
            PreDokument dokument = new PreDokument();
            MethodInfo wczytaj = typeof(Importer).GetMethod("WczytajDoPreDokumentu", BindingFlags.NonPublic | BindingFlags.Instance);

            // The private method is called with the raw NIP text: "898-224-29-89" is expected to
            // be stored as "8982242989" and to leave NIPUE null.
            wczytaj.Invoke(new Importer(new SchematImportu()), new object[] { dokument, new PoleSchematu() { Pole = EPoleSchematu.Klient_NIP }, "898-224-29-89" });

            Assert.Equal("8982242989", dokument.Klient.NIP);
            Assert.Null(dokument.Klient.NIPUE);
        }

        [Fact]
        public void PoImporcie_WizardUsuwaPlikiZapisujeLogiITrafiajaNaPoczte()
        {
            Kopiuj(pliki, "Program/Xml/dok1.xml", "Program/Xml/zly.xml");
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            StringBuilder poczta = new StringBuilder();
            // The thread handles one SMTP session and writes the whole conversation into poczta.
            Thread serwerSmtp = new Thread(() => SerwerSmtp(smtp, poczta));
            serwerSmtp.Start();
            Settings.Default.SMTP_Host = "127.0.0.1";
            Settings.Default.SMTP_Port = ((IPEndPoint)smtp.LocalEndpoint).Port;
            Settings.Default.SMTP_SSL = false;
            Settings.Default.SMTP_Nadawca = "importer@firma.example";
            // These are global importer settings, set before the Wizard is created.
            UstawieniaImportera.UsuwajPlikiPoImporcie = true;
            UstawieniaImportera.Logi_Dysk = true;
            UstawieniaImportera.Logi_Dysk_Sciezka = Path.Combine(srodowisko.Folder, "logi");
            UstawieniaImportera.Logi_Email = true;
            UstawieniaImportera.Logi_Email_Adres = "szef@firma.example";

            using (Wizard okno = new Wizard(!UstawieniaGlobalne.CzyWaznaLicencja("demo"), "demo", ProfilUruchomienia.ZKonfiguracji()))
            {
                try
                {
                    Importer importer = Importuj(Schemat(ETypPliku.PlikPerDokument, pliki), out _);
                    logi.ForEach(okno.DodajLog);
                    // The Wizard's methods read the import result from this static field, so it is
                    // set before they are invoked.
                    typeof(Wizard).GetField("Importer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, importer);
                    // The disk log is written last, so it already contains the "Wysłano logi na
                    // e-mail" entry checked below.
                    foreach (string metoda in new[] { "UsunPliki", "WyslijLogi_Email", "WyslijLogi_Dysk" })
                    {
                        typeof(Wizard).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno, null);
                    }
                }
                finally
                {
                    // The session is ended in finally, so it ends even if one of the reflected
                    // calls throws.
                    UstawieniaGlobalne.ERPHelper.Zakoncz();
                }
            }
            // Waits at most five seconds for the SMTP thread before the listener is stopped.
            serwerSmtp.Join(5000);
            smtp.Stop();

            // Only the file that failed to import is left in the folder.
            Assert.Equal(new[] { "zly.xml" }, Directory.GetFiles(pliki).Select(Path.GetFileName));
            string zapisane = File.ReadAllText(Path.Combine(srodowisko.Folder, "logi", "logi.txt"));
            Assert.Contains("Dodano dokument", zapisane);
            Assert.Contains("Wysłano logi na e-mail", zapisane);
            Assert.Contains("RCPT TO:<szef@firma.example>", poczta.ToString());
            Assert.Contains("Dodano dokument", poczta.ToString());
        }

        /// <summary>
        /// Serwer SMTP na jedną wiadomość: przyjmuje polecenia i zapisuje całą rozmowę.
        /// </summary>
        private static void SerwerSmtp(TcpListener nasluch, StringBuilder zapis)
        {
            // Accepts a single client, so the server serves one session and then returns.
            using (TcpClient klient = nasluch.AcceptTcpClient())
            using (StreamReader czytnik = new StreamReader(klient.GetStream()))
            using (StreamWriter pisarz = new StreamWriter(klient.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                pisarz.WriteLine("220 localhost");
                // True between the DATA command and the lone "." line; every line, body included,
                // is recorded.
                bool dane = false;
                string linia;
                while ((linia = czytnik.ReadLine()) != null)
                {
                    zapis.AppendLine(linia);
                    if (dane)
                    {
                        dane = linia != ".";
                        if (!dane)
                        {
                            pisarz.WriteLine("250 OK");
                        }
                    }
                    else if (linia.StartsWith("DATA"))
                    {
                        dane = true;
                        pisarz.WriteLine("354 Dalej");
                    }
                    else if (linia.StartsWith("EHLO"))
                    {
                        // A multi-line EHLO reply: "250-" marks a continuation and "250 " ends it.
                        pisarz.WriteLine("250-localhost");
                        pisarz.WriteLine("250 8BITMIME");
                    }
                    else if (linia.StartsWith("QUIT"))
                    {
                        pisarz.WriteLine("221 Koniec");
                        break;
                    }
                    else
                    {
                        // Every other command, such as MAIL FROM or RCPT TO, is accepted with 250
                        // OK.
                        pisarz.WriteLine("250 OK");
                    }
                }
            }
        }
    }
}
