/*
 * Turns import files into ERP documents through the shared ERPHelper, steered by one
 * SchematImportu. Importuj first calls Wczytaj, which lists source files from a local folder or
 * FTP, or loads one CSV/Excel table and splits its rows into per-document groups; for
 * file-per-document schemas it first tries to parse every file as an EDI document set. Importuj
 * then copies schema options into the shared helper settings, may delete PW documents, and walks
 * either the EDI documents or the file/row entries. Each entry is parsed into a document by XML
 * format probing, column mapping or EPP pass-through, given schema defaults, checked against the
 * goods catalogue by UzupelnijTowary, and created by ERPHelper.Dokumenty. ListaPlikow,
 * ListaWierszy, DTwielu and DocumentsErpLinkerXML carry state from Wczytaj to the loop, log lines
 * go through the optional BackgroundWorker, and files whose documents were created are collected
 * in PlikiDoUsuniecia.
 */
using zenrilor.PreEncjeERP;
using zensatia.Klasy;
using zensatia.XMLs;
using erpLinker_EDI_XML;
using InsERT;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using static zensatia.UstawieniaGlobalne;

namespace zensatia
{
    /// <summary>
    /// Keeps one import run's state in fields that Wczytaj fills and the Importuj loop reads: the
    /// file list, the row-group starts, the loaded table and the parsed EDI set. Importuj calls
    /// Wczytaj itself, so a caller normally sets Worker and calls Importuj; calling Wczytaj alone
    /// returns how many entries an import would process. Calls on one instance must not overlap,
    /// since both methods rewrite these fields and the shared ERPHelper settings.
    /// </summary>
    public class Importer
    {
        /// <summary>
        /// Callback shape for progress: current index, total count and an optional description.
        /// Progress in the code below is sent through Worker.ReportProgress instead.
        /// </summary>
        public delegate void PostepPrac(int idx, int suma, string opisOperacji = null);
        /// <summary>
        /// Paths of files whose documents were created. Importuj replaces the list at the start of
        /// each run, so the caller reads it after the run, for example to remove processed files.
        /// In file mode a path is added once per parsed document of that file, and EPP files are
        /// added only after DodajEpp succeeds.
        /// </summary>
        public List<string> PlikiDoUsuniecia = new List<string>();
        /// <summary>
        /// Import configuration read by every step; Wczytaj may overwrite Schemat.Sciezka when the
        /// source is FTP and a multi-document table is expected.
        /// </summary>
        public SchematImportu Schemat;
        /// <summary>
        /// Paths found by Wczytaj, either from the local folder or as prepared by the FTP
        /// connection. Null when the source is one table read straight from Schemat.Sciezka; the
        /// file-mode branches of Importuj index it with the loop counter.
        /// </summary>
        private List<string> ListaPlikow;
        /// <summary>
        /// Start row index in DTwielu of each document group, in ascending order, built only for
        /// JedenPlik_WieleDokumentow. When it is set, its count drives the import loop instead of
        /// ListaPlikow.
        /// </summary>
        private List<int> ListaWierszy;
        /// <summary>
        /// Whole table of the multi-document file. Each row group is read back from it by
        /// PobierzZWierszy using the start indexes in ListaWierszy.
        /// </summary>
        private DataTable DTwielu;
        /// <summary>
        /// EDI document set parsed from the folder's files. When it holds documents, Importuj
        /// imports these and does not look at the file or row lists. PobierzErpLinkerXML also
        /// overwrites it as a side effect of every parse.
        /// </summary>
        private ErpLinkerDocuments DocumentsErpLinkerXML;

        public PostepPrac OnPostepPracZOpisem;

        /// <summary>
        /// Receives log lines as ReportProgress(-1, WiadomoscLoga) and percentages as
        /// ReportProgress(percent, counter message). BackgroundWorker.ReportProgress throws
        /// InvalidOperationException unless WorkerReportsProgress is true, so a supplied worker
        /// needs that flag; CancellationPending stops the loops between documents and between
        /// positions.
        /// </summary>
        public BackgroundWorker Worker;

        /// <summary>
        /// Demo limits: EDI documents at indexes 0 to 4 only, at most 9 created documents for the
        /// other sources, and at most 3 positions per document. Importuj overwrites this from its
        /// argument on every run.
        /// </summary>
        private bool demo = true;

        /// <summary>
        /// Only stores the schema; no file or ERP object is touched until Wczytaj or Importuj runs.
        /// </summary>
        public Importer(SchematImportu schemat)
        {
            this.Schemat = schemat;
        }

        /// <summary>
        /// Runs one full import. Load errors are only logged so the schema checks still run, a
        /// missing warehouse or category is thrown to the caller, and each document's failure is
        /// logged before the loop moves to the next entry, so one bad file does not stop the rest.
        /// </summary>
        public void Importuj(bool CzyDemo)
        {
            demo = CzyDemo;
            // A fresh list per run, so paths from a previous run are not reported again.
            PlikiDoUsuniecia = new List<string>();
            try
            {
                // Fills ListaPlikow, ListaWierszy, DTwielu and possibly DocumentsErpLinkerXML.
                // Wczytaj clears both lists first, so after a failure the file/row loop has
                // nothing to run.
                Wczytaj();
            }
            catch (Exception e)
            {
                // Loading failures, such as an unreachable FTP server, a missing folder or an
                // unknown table extension, are logged instead of thrown.
                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas wczytywania/pobierania pliku: " + e.Message, ERodzajInfo.Blad));
            }
            try
            {
                // Settings live on the shared global helper, so every value that document creation
                // reads must be written here before the first document is created. They stay set
                // after the run until the next Importuj writes them again.
                UstawieniaGlobalne.ERPHelper.Ustawienia.RozpoznajTwPo_GT = Schemat.RozpoznawanieTowarow;
                UstawieniaGlobalne.ERPHelper.Ustawienia.RozpoznajKhPo_GT = Schemat.RozpoznawanieKontrahentow;

                // Warehouse and category are checked here, before any PW deletion or document,
                // because WczytajUstawieniaOgolne later reads Schemat.Magazyn.Symbol and
                // Schemat.Kategoria.Nazwa directly.
                if (Schemat.Magazyn == null)
                {
                    throw new Exception("Nie wybrano magazynu lub magazyn nie istnieje. Popraw schemat.");
                }

                // The warehouse id goes to the shared settings, while its symbol becomes the
                // per-document default in WczytajUstawieniaOgolne.
                UstawieniaGlobalne.ERPHelper.Ustawienia.MagazynId = Schemat.Magazyn.Id;

                if (Schemat.Kategoria == null)
                {
                    throw new Exception("Wybrana kategoria nie istnieje. Popraw schemat.");
                }

                // The category id is given to the helper; the per-document default uses
                // Schemat.Kategoria.Nazwa instead.
                UstawieniaGlobalne.ERPHelper.Ustawienia.KategoriaDokId = Schemat.Kategoria.ID;

                UstawieniaGlobalne.ERPHelper.Ustawienia.Transport_UmiescGdyZerowy = Schemat.DopisujTransportGdyZerowy;
                // Only ELiczCenyWg.Netto maps to true; any other choice makes the helper treat
                // prices as gross. ImportujPreDokument applies the same test to each parsed
                // document.
                UstawieniaGlobalne.ERPHelper.Ustawienia.LiczOdCenNetto = Schemat.LiczCenyWg == ELiczCenyWg.Netto;
                UstawieniaGlobalne.ERPHelper.Ustawienia.SkutekMagazynowy = Schemat.SkutekMagazynowy;
                UstawieniaGlobalne.ERPHelper.Ustawienia.RezerwujStanyZK = Schemat.RezerwujStanyZK;
                // The flag is inverted on purpose of the mapping: the schema stores "skip
                // reservations", the helper stores "include reservations".
                UstawieniaGlobalne.ERPHelper.Ustawienia.Stany_UwzgledniajRezerwacje = !Schemat.PomijajRezerwacje;

                // Contractor handling flags are copied one to one from the schema; how they act is
                // left to the helper's document and contractor code.
                UstawieniaGlobalne.ERPHelper.Ustawienia.Kontrahenci_Aktualizuj = Schemat.KontrahentAktualizujODaneZPliku;
                UstawieniaGlobalne.ERPHelper.Ustawienia.Kontrahenci_PobierajDaneZGus = Schemat.KontrahentAktualizujZGus;
                UstawieniaGlobalne.ERPHelper.Ustawienia.Kontrahenci_NieDodawajAutomatycznie = Schemat.KontrahentNieDodawajAutomatycznie;

                // The missing-goods action is copied to the helper as well, while both
                // UzupelnijTowary variants read the same choice from Schemat directly.
                UstawieniaGlobalne.ERPHelper.Ustawienia.Towary_GdyNieZnaleziono = Schemat.TowaryAkcjaGdyNieZnaleziono;

                UstawieniaGlobalne.ERPHelper.Ustawienia.StatusDokKSeF = Schemat.StatusDokumentuKSeF;
            }
            catch (Exception e)
            {
                // Any failure in this block, including the two schema checks, ends Importuj with
                // the message prefixed; nothing has been imported or deleted yet at this point.
                throw new Exception("Błąd podczas pobierania ustawień: " + e.Message);
            }

            // Entry count for the file/row loop. ListaWierszy wins when both lists exist, as after
            // an FTP load without a named file, where ListaPlikow holds the downloaded files and
            // ListaWierszy the row groups of the first one.
            int countMaxImport = 0;
            if (ListaPlikow != null)
            {
                countMaxImport = ListaPlikow.Count;
            }
            if (ListaWierszy != null)
            {
                countMaxImport = ListaWierszy.Count;
            }

            // PW deletion runs only when something was loaded and the target document type is PW,
            // and only in the schema's warehouse. For an EDI run countMaxImport still counts
            // files, not documents. Deletion errors are logged and the import goes on.
            if (countMaxImport > 0 && Schemat.UsuwajPwPrzedImportem && Schemat.TypDokumentu.Typ == ETypDokumentu_HandloMag.PW)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Rozpoczęto usuwanie PW z magazynu " + Schemat.Magazyn.Symbol, ERodzajInfo.Wiadomosc));
                try
                {
                    // The worker is handed to the document helper so its own progress messages
                    // during deletion reach the same log.
                    ERPHelper.Dokumenty.Worker = Worker;
                    ERPHelper.Dokumenty.UsunPW(Schemat.Magazyn.Id);
                }
                catch (Exception e)
                {
                    // Deletion errors are passed through HResultTlumacz.ZnajdzBlad before logging;
                    // the documents below are still imported.
                    if (Worker is not null)
                    {
                        Worker.ReportProgress(-1, new WiadomoscLoga("Wystąpił błąd podczas usuwania PW: " + UstawieniaGlobalne.ERPHelper.HResultTlumacz.ZnajdzBlad(e.Message), ERodzajInfo.Blad));
                    }
                }
            }

            // EDI branch: taken when WczytajErpLinkerXml produced at least one document. It reads
            // nothing from ListaPlikow or ListaWierszy and does not add anything to
            // PlikiDoUsuniecia.
            if (DocumentsErpLinkerXML?.Documents != null)
            {
                // One helper instance serves every document for type conversion and for deriving
                // the logged number.
                erpLinkerEdiXmlHelper ErpLinkerHelper = new erpLinkerEdiXmlHelper();

                // The index n also drives the demo limit, so in demo mode the position in the
                // merged set, not the count of successful documents, decides which documents are
                // created.
                for (int n = 0; n < DocumentsErpLinkerXML.Documents.Count; n++)
                {
                    // Cancellation is tested once per document, so a document already started is
                    // finished or fails first.
                    if (Worker?.CancellationPending == true)
                    {
                        break;
                    }

                    // Documents are changed in place (type, number, currency, parties, positions),
                    // so after the run the loaded set no longer matches the files.
                    EDocument item = DocumentsErpLinkerXML.Documents[n];
                    // The schema type replaces the file's type when overriding is on, or fills it
                    // when the file gave none. KonwertujTyp maps the schema's type to the EDI
                    // type.
                    if (Schemat.NadpisujTypDokumentu || !item.Type.HasValue)
                    {
                        item.Type = ErpLinkerHelper.KonwertujTyp(Schemat.TypDokumentu);
                    }

                    // Clearing runs before the number is read below, so the log label is derived
                    // without the file's number.
                    if (Schemat.PomijajNumerDokumentuZPliku)
                    {
                        item.Number = null;
                    }

                    // Label only for log lines; it is taken after the number may have been cleared
                    // and before anything can fail.
                    string numerZPliku = ErpLinkerHelper.PobierzNumerDokumentu(item);
                    try
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Próba wczytywania " + numerZPliku, ERodzajInfo.Wiadomosc));
                        // Demo trace: with 8 documents, n = 0 to 4 are created and n = 5 to 7 each
                        // throw here and are logged as errors; a document with 7 positions keeps
                        // its first 3.
                        if (demo)
                        {
                            if (n >= 5)
                            {
                                throw new Exception("wersja demo, więc dokument został jedynie wczytany.");
                            }
                            if (item.Items.Count > 3)
                            {
                                // Truncation keeps the first three items in file order and drops
                                // the rest from this document only.
                                item.Items = item.Items.Take(3).ToList();
                                if (Worker is not null)
                                {
                                    Worker.ReportProgress(-1, new WiadomoscLoga("Wersja demo, więc ilość pozycji skrócona do pierwszych 3 z pliku", ERodzajInfo.Ostrzezenie));
                                }
                            }
                        }

                        // Defaults first, then the goods check, which may add catalogue entries,
                        // replace failed items with null or throw to skip this document.
                        WczytajUstawieniaOgolne(item);
                        UzupelnijTowary(item.Items);

                        // Both helpers get the worker again so their messages during creation
                        // reach the same log.
                        ERPHelper.Dokumenty.Worker = Worker;
                        UstawieniaGlobalne.ERPHelper.Klienci.Worker = Worker;

                        // An empty or whitespace currency falls back to the schema currency.
                        if (string.IsNullOrWhiteSpace(item.Currency))
                        {
                            item.Currency = Schemat.Waluta;
                        }

                        // A contractor chosen in the schema is put on both sides of the document,
                        // and recognition on the shared settings switches to Symbol. That switch
                        // stays for the following documents until the next Importuj resets it from
                        // the schema.
                        if (!string.IsNullOrWhiteSpace(Schemat.KontrahentWybrany_Symbol))
                        {
                            item.Buyer = new AddressData() { Reference = Schemat.KontrahentWybrany_Symbol };
                            item.Seller = new AddressData() { Reference = Schemat.KontrahentWybrany_Symbol };
                            UstawieniaGlobalne.ERPHelper.Ustawienia.RozpoznajKhPo_GT = NormeTor.ERozpoznajKontrahentaWg.Symbol;
                        }

                        // Returns the created document's label for the log; any exception lands in
                        // the catch below and only this document is skipped.
                        string utworzony = ERPHelper.Dokumenty.Utworz(item);
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano dokument " + utworzony + " (" + numerZPliku + ")", ERodzajInfo.Informacja));
                    }
                    catch (Exception e)
                    {
                        // The message carries the file's number so the user can find the document;
                        // the loop continues with the next one.
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas dodawania dokumentu (" + numerZPliku + ") do Subiekta: " + e.Message, ERodzajInfo.Blad));
                    }
                }
            }
            else
            {
                // Counts created documents across all entries for the demo limit of 9; EPP files
                // and parsed documents share this counter.
                int licznikDodanych = 0;
                for (int i = 0; i < countMaxImport; i++)
                {
                    // Cancellation is tested before each file or row group; an entry already
                    // started runs to its end.
                    if (Worker.CancellationPending)
                    {
                        break;
                    }

                    // Documents parsed from entry i. It stays empty for EPP files, which are
                    // created directly, so the foreach below then does nothing.
                    List<PreDokument> parsedDocumentList = new List<PreDokument>();
                    // Label used in error messages; it stays empty until a file name or document
                    // number is known.
                    string numerZPliku = "";
                    // Only the file modes log the file name here; row groups are named later by
                    // their document number.
                    if (ListaWierszy == null)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Próba wczytywania " + Path.GetFileName(ListaPlikow[i]), ERodzajInfo.Wiadomosc));
                    }

                    try
                    {
                        //Schemat Plik-Dokument
                        if (Schemat.TypPliku == ETypPliku.PlikPerDokument)
                        {
                            // EPP files are matched by the lowercased path's ending, so ".EPP"
                            // also matches, and go to the helper without parsing; any other file
                            // is probed as XML by PobierzXML.
                            if (ListaPlikow[i].ToLower().EndsWith("epp"))
                            {
                                try
                                {
                                    // Same counter as for parsed documents: once 9 documents were
                                    // created, every further EPP file throws and is only logged.
                                    if (demo)
                                    {
                                        if (licznikDodanych >= 9)
                                        {
                                            throw new Exception("wersja demo, więc dokument został jedynie wczytany.");
                                        }
                                    }
                                    // The error label in this branch is the file name, since an
                                    // EPP file is not parsed here.
                                    numerZPliku = Path.GetFileName(ListaPlikow[i]);

                                    // A file removed after listing becomes an error for this entry
                                    // only.
                                    if (File.Exists(ListaPlikow[i]))
                                    {
                                        // DodajEpp gets the path and the schema's document type;
                                        // its return value is the created document's label.
                                        string utworzony = ERPHelper.Dokumenty.DodajEpp(ListaPlikow[i], Schemat.TypDokumentu.Typ);
                                        Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano dokument z pliku " + utworzony, ERodzajInfo.Informacja));
                                        licznikDodanych++;
                                        if (ListaPlikow != null)
                                        {
                                            // Only files whose EPP document was created are
                                            // queued; failed files stay out of PlikiDoUsuniecia.
                                            PlikiDoUsuniecia.Add(ListaPlikow[i]);
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Plik w podanej ścieżce nie istnieje: " + ListaPlikow[i]);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Wraps the error with the file name; the outer catch then
                                    // reports it together with the percentage.
                                    throw new Exception("Błąd podczas dodawania dokumentu z pliku " + numerZPliku + " do Subiekta: " + ex.Message);
                                }
                            }
                            else
                            {
                                // PobierzXML throws when no known XML shape fits; it usually
                                // yields one document but some formats yield several.
                                parsedDocumentList = PobierzXML(ListaPlikow[i]);
                            }
                        }
                        //Schemat Jeden plik - wiele dokumentów
                        else if (Schemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow)
                        {
                            // DTwielu is null when the table could not be loaded, so every row
                            // group fails with this message.
                            if (DTwielu == null)
                            {
                                throw new Exception("Wczytany plik z danymi nie zawierał informacji");
                            }

                            // Group i spans from its start row to the next group's start; the last
                            // group reads to the end of the table (ile = -1). E.g. identifiers
                            // A,A,B,B,B,C give ListaWierszy [0,2,5]: group 0 reads rows 0–1, group
                            // 1 rows 2–4, and group 2 passes -1 and reads row 5 to the end.
                            if (i == ListaWierszy.Count - 1)
                            {
                                PreDokument pre1 = PobierzZWierszy(ListaWierszy[i], -1);
                                if (pre1 is not null)
                                {
                                    parsedDocumentList.Add(pre1);
                                }
                            }
                            else
                            {
                                PreDokument pre2 = PobierzZWierszy(ListaWierszy[i], ListaWierszy[i + 1] - ListaWierszy[i]);
                                if (pre2 is not null)
                                {
                                    parsedDocumentList.Add(pre2);
                                }
                            }
                        }
                        //Schemat jeden plik - jeden dokument
                        else if (Schemat.TypPliku == ETypPliku.JedenPlik_JedenDokument)
                        {
                            // The whole file is one document: every row adds a position, and
                            // header fields keep the last non-empty value read.
                            PreDokument pref = PobierzZExcela(ListaPlikow[i]);
                            if (pref is not null)
                            {
                                parsedDocumentList.Add(pref);
                            }
                        }
                        else
                        {
                            // Any ETypPliku value not handled above ends this entry with an error.
                            throw new Exception("Niezaimplementowany schemat plików");
                        }

                        // The inner try adds the document number to the message before the outer
                        // catch logs it with the percentage.
                        try
                        {
                            foreach (PreDokument preDok in parsedDocumentList)
                            {
                                if (preDok is not null)
                                {
                                    // Demo: once 9 documents were created, the next one throws and
                                    // ends this entry; more than three positions are cut to the
                                    // first three.
                                    if (demo)
                                    {
                                        if (licznikDodanych >= 9)
                                        {
                                            throw new Exception("wersja demo, więc dokument został jedynie wczytany.");
                                        }
                                        if (preDok.Produkty.Count > 3)
                                        {
                                            preDok.Produkty = preDok.Produkty.Take(3).ToList();
                                            Worker?.ReportProgress(-1, new WiadomoscLoga("Wersja demo, więc ilość pozycji skrócona do pierwszych 3 z pliku", ERodzajInfo.Ostrzezenie));
                                        }
                                    }

                                    // Same override rule as in the EDI branch, applied to the
                                    // parsed document.
                                    if (Schemat.NadpisujTypDokumentu || !preDok.TypDokumentu.HasValue)
                                    {
                                        preDok.TypDokumentu = Schemat.TypDokumentu.Typ;
                                    }

                                    // Cleared before the label is derived, so a document without
                                    // full or external number is then labelled by its subtitle.
                                    if (Schemat.PomijajNumerDokumentuZPliku)
                                    {
                                        preDok.Numer = null;
                                    }

                                    // See PobierzNumerDokumentu for the order in which the numbers
                                    // are used.
                                    numerZPliku = PobierzNumerDokumentu(preDok);
                                    Worker?.ReportProgress(-1, new WiadomoscLoga("=== Rozpoczęto import:  [" + numerZPliku + "] ===", ERodzajInfo.Informacja));

                                    // A blank currency, including the null set when a document is
                                    // built from table rows, falls back to the schema currency.
                                    if (string.IsNullOrWhiteSpace(preDok.Waluta))
                                    {
                                        preDok.Waluta = Schemat.Waluta;
                                    }
                                    // The schema's VAT transaction kind only fills a document that
                                    // has none; a value read from the file stays.
                                    if (Schemat.RodzajTransakcjiVat.HasValue)
                                    {
                                        if (!preDok.RodzajTransakcjiVAT.HasValue)
                                        {
                                            preDok.RodzajTransakcjiVAT = Schemat.RodzajTransakcjiVat;
                                        }
                                    }

                                    // The schema contractor replaces the file's client and
                                    // switches recognition to Symbol on the shared settings, as in
                                    // the EDI branch.
                                    if (!string.IsNullOrWhiteSpace(Schemat.KontrahentWybrany_Symbol))
                                    {
                                        preDok.Klient = new PreKlient() { Symbol = Schemat.KontrahentWybrany_Symbol };
                                        UstawieniaGlobalne.ERPHelper.Ustawienia.RozpoznajKhPo_GT = NormeTor.ERozpoznajKontrahentaWg.Symbol;
                                    }

                                    // An exception here stops the remaining documents of this
                                    // entry, but not later entries.
                                    string utworzony = ImportujPreDokument(preDok, numerZPliku);
                                    Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano dokument " + utworzony + " (" + numerZPliku + ")", ERodzajInfo.Informacja));
                                    // Counted only after creation succeeds, so failed documents do
                                    // not use up the demo allowance.
                                    licznikDodanych++;
                                }
                                // Runs for every parsed entry, outside the null test, so in file
                                // mode the path is queued once per parsed document.
                                if (ListaWierszy == null)
                                {
                                    PlikiDoUsuniecia.Add(ListaPlikow[i]);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Adds the last known document number to the message; documents of
                            // this entry created before the failure stay created.
                            throw new Exception("Błąd podczas dodawania dokumentu (" + numerZPliku + ") do Subiekta: " + e.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        // The percentage here uses i, while the counter message after the try
                        // reports i + 1 for the same entry. The error text goes through
                        // HResultTlumacz.ZnajdzBlad before logging.
                        if (ListaWierszy == null)
                        {
                            Worker?.ReportProgress(zenrilor.PreEncjeERP.Funkcje.LiczProcent(i, ListaPlikow.Count), new WiadomoscLoga(UstawieniaGlobalne.ERPHelper.HResultTlumacz.ZnajdzBlad(e.Message), ERodzajInfo.Blad));
                        }
                        else
                        {
                            Worker?.ReportProgress(zenrilor.PreEncjeERP.Funkcje.LiczProcent(i, ListaWierszy.Count), new WiadomoscLoga(UstawieniaGlobalne.ERPHelper.HResultTlumacz.ZnajdzBlad(e.Message), ERodzajInfo.Blad));
                        }
                    }
                    // Progress after each entry, whether it succeeded or failed: e.g. entry i = 2
                    // of 8 reports LiczProcent(3, 8) with a 3 of 8 counter message.
                    if (ListaWierszy == null)
                    {
                        Worker?.ReportProgress(zenrilor.PreEncjeERP.Funkcje.LiczProcent(i + 1, ListaPlikow.Count), new WiadomoscLoga(i + 1, ListaPlikow.Count, ""));
                    }
                    else
                    {
                        Worker?.ReportProgress(zenrilor.PreEncjeERP.Funkcje.LiczProcent(i + 1, ListaWierszy.Count), new WiadomoscLoga(i + 1, ListaWierszy.Count, ""));
                    }
                }
            }
        }

        /// <summary>
        /// Last steps for one parsed document: price basis, defaults, goods check, then creation.
        /// Returns the helper's label for the created document.
        /// </summary>
        private string ImportujPreDokument(PreDokument preDokument, string numerZPliku)
        {
            // LiczonyOdNetto mirrors the schema on every document, overwriting whatever the parser
            // set.
            if (Schemat.LiczCenyWg == ELiczCenyWg.Netto)
            {
                preDokument.LiczonyOdNetto = true;
            }
            else
            {
                preDokument.LiczonyOdNetto = false;
            }

            WczytajUstawieniaOgolne(preDokument);
            // May drop positions without goods data, add catalogue entries, replace failed
            // positions with null, or throw to abort this document.
            UzupelnijTowary(preDokument);
            UstawieniaGlobalne.ERPHelper.Dokumenty.Worker = Worker;
            UstawieniaGlobalne.ERPHelper.Klienci.Worker = Worker;

            // For one fixed licence NIP the client's email is sent as a custom field named Email.
            // The list is replaced, so custom fields set by the parser are dropped, and a missing
            // client gives a null value.
            if (UstawieniaGlobalne.NipLicencji == "8982242989")
            {
                preDokument.PolaWlasne = new List<PoleWlasne>();
                preDokument.PolaWlasne.Add(new PoleWlasne() { Nazwa = "Email", Wartosc = preDokument.Klient?.Email });
            }

            // Creation errors are not caught here; Importuj's catch reports them with the document
            // number.
            return UstawieniaGlobalne.ERPHelper.Dokumenty.Utworz(preDokument);
        }

        /// <summary>
        /// Resolves the source and loads what the import loop needs. Returns the number of entries:
        /// row groups, EDI documents or files. Throws on an FTP connection failure, an unknown
        /// table extension or a table schema without an identifying column.
        /// </summary>
        public int Wczytaj()
        {
            // Both lists are reset so entries of a previous run cannot leak into this one.
            ListaPlikow = null;
            ListaWierszy = null;
            // FTP source: the connection object prepares the files, and the paths it returns are
            // then read with local file APIs like any other path.
            if (Schemat.TypZrodla == ETypZrodla.FTP)
            {
                // The connection is tested first; a false result throws, so no file is prepared.
                if (Schemat.DanePolaczeniaFTP.SprawdzPolaczenie())
                {

                    // A named FTP file for a multi-document schema is prepared alone and its path
                    // replaces Schemat.Sciezka; otherwise every file is prepared into ListaPlikow.
                    if (Schemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow && !string.IsNullOrWhiteSpace(Schemat.DanePolaczeniaFTP.FTP_Plik))
                    {
                        // First() throws on an empty list, which reaches Importuj's load-error
                        // log; a null list gives a null path instead.
                        Schemat.Sciezka = Schemat.DanePolaczeniaFTP.PrzygotujPlikiDlaImportu(Schemat.DanePolaczeniaFTP.FTP_Plik)?.First();
                    }
                    else
                    {
                        ListaPlikow = Schemat.DanePolaczeniaFTP.PrzygotujPlikiDlaImportu(null);
                    }

                    // Fallback for a multi-document schema with no path: the first prepared file
                    // becomes the table.
                    if (string.IsNullOrEmpty(Schemat.Sciezka) && Schemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow && ListaPlikow.Count > 0)
                    {
                        Schemat.Sciezka = ListaPlikow.First();
                    }
                }
                else
                {
                    // No connection ends loading; Importuj logs this message.
                    throw new Exception("Nie można połączyć z serwerem FTP");
                }
            }
            else if (Schemat.TypPliku == ETypPliku.PlikPerDokument || Schemat.TypPliku == ETypPliku.JedenPlik_JedenDokument)
            {
                // Local folder mode: every file at the top level of Schemat.Sciezka, in the order
                // Directory.GetFiles returns them, with no extension filter.
                ListaPlikow = Directory.GetFiles(Schemat.Sciezka).ToList();
                // Each file is first tried as an EDI set, which only happens for PlikPerDokument.
                // If any documents come out, Importuj takes the EDI branch.
                int countXmlEDI = WczytajErpLinkerXml(ListaPlikow);
                if (countXmlEDI > 0)
                {
                    // The early return skips the table branch and reports the document count
                    // instead of the file count.
                    return countXmlEDI;
                }
            }

            // One table with many documents; for a local source Schemat.Sciezka is the table file
            // itself.
            if (Schemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow)
            {
                CzytaczCsvExcel CSVhelper = new CzytaczCsvExcel();
                // The extension decides the reader: csv and txt use the CSV options, xls and xlsx
                // use the sheet number. The xls test does not catch .xlsx files, since "xlsx" does
                // not end with "xls".
                if (Schemat.Sciezka.ToLower().EndsWith("csv") || Schemat.Sciezka.ToLower().EndsWith("txt"))
                {
                    // CSV and TXT files are both read with the schema's CsvUstawienia.
                    DTwielu = CSVhelper.WczytajCSV(Schemat.Sciezka, Schemat.CsvUstawienia);
                }
                else if (Schemat.Sciezka.ToLower().EndsWith("xls"))
                {
                    // The sheet is chosen by Schemat.NrArkuszaExcel for both Excel formats.
                    DTwielu = CSVhelper.WczytajXLS(Schemat.Sciezka, Schemat.NrArkuszaExcel);
                }
                else if (Schemat.Sciezka.ToLower().EndsWith("xlsx"))
                {
                    DTwielu = CSVhelper.WczytajExcel(Schemat.Sciezka, Schemat.NrArkuszaExcel);
                }
                else
                {
                    // Any other extension stops loading with the extension in the message.
                    throw new Exception("Nierozpoznawalny format pliku: " + Path.GetExtension(Schemat.Sciezka));
                }

                //Szukam pola wyznaczającego nowe zamówienie
                ZmapowanePoleSchematu poleIdentyfikacyjne = ZnajdzPoleIdentyfikacyjne();
                // Without an identifying column the rows cannot be grouped, so loading stops.
                if (poleIdentyfikacyjne == null)
                {
                    throw new Exception("Na schemacie nie wybrano pola, które identyfikuje nowe zamówienie. Takimi polami są: Dokument-Numer;Klient-Symbol;Klient-NIP;Klient-Email;Klient-Nazwa");
                }

                // Group starts: row 0 when any row exists, then each row whose identifier text
                // differs from the row above. Only neighbours are compared, so A,B,A yields three
                // groups, and an empty table yields an empty list and nothing to import.
                ListaWierszy = new List<int>();
                if (DTwielu.Rows.Count > 0)
                {
                    ListaWierszy.Add(0);
                }
                for (int i = 1; i < DTwielu.Rows.Count; i++)
                {
                    // Cells are compared as text, so "1" and "1.0" count as different documents,
                    // and a DBNull cell equals an empty one.
                    string poprzedni = DTwielu.Rows[i - 1][poleIdentyfikacyjne.NrKolumny].ToString();
                    if (DTwielu.Rows[i][poleIdentyfikacyjne.NrKolumny].ToString() != poprzedni)
                    {
                        ListaWierszy.Add(i);
                    }
                }
            }

            // Row groups take precedence over files, matching the count Importuj computes.
            if (ListaWierszy != null)
            {
                return ListaWierszy.Count;
            }
            else if (ListaPlikow != null)
            {
                return ListaPlikow.Count;
            }
            // Reached only when no list was built.
            return 0;
        }

        /// <summary>
        /// Probes the file against a fixed sequence of XML types and stops at the first that
        /// deserializes and converts to a non-null document; each failure is swallowed and the list
        /// cleared. XmlSerializer accepts any file whose root element and namespace match and
        /// ignores unknown child elements, so the order decides which type wins. Throws only when
        /// every type fails.
        /// </summary>
        private List<PreDokument> PobierzXML(string sciezka)
        {
            List<PreDokument> preDocs = new List<PreDokument>();
            try
            {
                // The native PreDokument shape is tried first, so files already in that shape need
                // no converter.
                XmlSerializer serializer = new XmlSerializer(typeof(PreDokument));
                // The file is opened read-only anew for every probe; a locked or missing file
                // fails each probe the same way and ends in the "unrecognised" error.
                using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                {
                    // A null result from Deserialize does not count as a match.
                    PreDokument doc = (PreDokument)serializer.Deserialize(stream);
                    if (doc != null)
                    {
                        preDocs.Add(doc);
                    }
                }
            }
            catch (Exception e)
            {
                // A failed probe leaves the list empty, which is what the next probe tests for.
                preDocs.Clear();
            }

            //format comarch xl
            if (preDocs.Count == 0)
            {
                try
                {
                    // From here on each probe deserializes a foreign shape and maps it through
                    // PreDokumentConverter.Convert; a converter that returns null also counts as
                    // no match.
                    XmlSerializer serializer = new XmlSerializer(typeof(ComarchXL));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((ComarchXL)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format comarch xl zakodowany potencjalnie utf-8
            if (preDocs.Count == 0)
            {
                // The same type read through a StreamReader: with a TextReader the reader's
                // decoding is used instead of the XML declaration, and the true flag still lets a
                // byte-order mark override UTF-8.
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ComarchXL));
                    using (StreamReader reader = new StreamReader(sciezka, Encoding.UTF8, true))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((ComarchXL)serializer.Deserialize(reader));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format comarch xl zakodowany potencjalnie win-1250
            if (preDocs.Count == 0)
            {
                // The same again with Encoding.Default, whose code page depends on the runtime and
                // system.
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ComarchXL));
                    using (StreamReader reader = new StreamReader(sciezka, Encoding.Default, true))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((ComarchXL)serializer.Deserialize(reader));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format platon
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Platon.DocumentInvoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Platon.DocumentInvoice)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format comarchOptima1
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ComarchOptima));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((ComarchOptima)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format comarchOptima bez przestrzeni nazw
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.ComarchOptimaBezNameSpace.ComarchOptimaBezNameSpace));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.ComarchOptimaBezNameSpace.ComarchOptimaBezNameSpace)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format intercars
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(InterCars));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((InterCars)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format greenmail24
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(GreenMail24));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((GreenMail24)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format str
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.PreDokumentStr.PreDokument));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.PreDokumentStr.PreDokument)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format wapro
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Wapro.Wapro));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Wapro.Wapro)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Firmatec
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Firmatec.Firmatec));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Firmatec.Firmatec)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format sage symfonia
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Sage.SageSymfonia));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Sage.SageSymfonia)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format distribook
            if (preDocs.Count == 0)
            {
                try
                {
                    // Document here is resolved through the using directives at the top of the
                    // file.
                    XmlSerializer serializer = new XmlSerializer(typeof(Document));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((Document)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format kamsoft
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Kamsoft.Kamsoft));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Kamsoft.Kamsoft)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //kamsoft xsl
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.KamsoftXsl.KamsoftXsl));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.KamsoftXsl.KamsoftXsl)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Softwork
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Softwork.Softwork));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Softwork.Softwork)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format invoice2 - hbm
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Invoice2.Invoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Invoice2.Invoice)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format mistral
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Mistral.Faktura));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Mistral.Faktura)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format ALSO
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Also.Invoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Also.Invoice)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Faktura
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Faktura.Faktura));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Faktura.Faktura)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Inv
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Inv.Inv));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Inv.Inv)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Bagpol
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Bagpol.Root));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Bagpol.Root)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format telforceone
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.TelForceOne.WYMIANA_DANYCH));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.TelForceOne.WYMIANA_DANYCH)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format DocumentOrder
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.DocumentOrder.Document));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.DocumentOrder.Document)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Delha
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Delha.DOKUMENT));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Delha.DOKUMENT)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Wortmann (oracle) invoices
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.OracleReportInvoices.INVOICES));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        // This converter returns a list, so one file may yield several documents;
                        // the list replaces preDocs instead of being added to.
                        preDocs = PreDokumentConverter.Convert((XMLs.OracleReportInvoices.INVOICES)serializer.Deserialize(stream));
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format AB
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.AB.Root));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        // Also returns a list that replaces preDocs, so several documents may come
                        // from one file.
                        preDocs = PreDokumentConverter.Convert((XMLs.AB.Root)serializer.Deserialize(stream));
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Liber
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Liber.Import));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Liber.Import)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Azymut
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Azymut.Faktura));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Azymut.Faktura)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format PdmSuw
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.PdmSuw.DocumentElement));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.PdmSuw.DocumentElement)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format PromonotesCrm
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.PromonotesCrm.DocumentInvoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.PromonotesCrm.DocumentInvoice)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Ceneo.List
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Ceneo.List));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Ceneo.List)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format MarkoBabyProducts
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.MarkoBabyProducts.PRODUCTS));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.MarkoBabyProducts.PRODUCTS)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format OasisInvoice.OasisInvoice
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.OasisInvoice.OasisInvoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.OasisInvoice.OasisInvoice)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Carrefour.DocumentOrder
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Carrefour.DocumentOrder));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Carrefour.DocumentOrder)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Makro.TAS
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Makro.TAS));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Makro.TAS)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format XmlOne
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XmlOne));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XmlOne)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format IsDoc_CZ.Invoice
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.ISDOC_CZ.Invoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.ISDOC_CZ.Invoice)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format InvoiceHydro.Invoice
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.InvoiceHydro.Invoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.InvoiceHydro.Invoice)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format Diamond.Faktura
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Diamond.Faktura));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.Diamond.Faktura)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format DokPozycjaBezKh.DOK
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.DokPozycjaBezKh.DOK));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.DokPozycjaBezKh.DOK)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            //format WortmannInvoice.INVOICES
            if (preDocs.Count == 0)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.WortmannInvoice.INVOICES));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        PreDokument doc = PreDokumentConverter.Convert((XMLs.WortmannInvoice.INVOICES)serializer.Deserialize(stream));
                        if (doc != null)
                        {
                            preDocs.Add(doc);
                        }
                    }
                }
                catch (Exception e)
                {
                    preDocs.Clear();
                }
            }

            // No probe matched: the file name is put in the message and Importuj logs it for this
            // entry.
            if (preDocs.Count == 0)
            {
                throw new Exception("Błąd podczas wczytywania pliku " + Path.GetFileName(sciezka) + ": nierozpoznany schemat pliku");
            }
            // The returned list is never empty at this point.
            return preDocs;
        }

        /// <summary>
        /// Merges rows odWiersza to odWiersza + ile - 1 into one document; ile of 0 or less means
        /// through the last row. Returns null when every row is empty.
        /// </summary>
        private PreDokument PobierzZWierszy(int odWiersza, int ile)
        {
            PreDokument preDok = null;
            // E.g. odWiersza 2 and ile 3 apply rows 2, 3 and 4.
            if (ile > 0)
            {
                for (int i = 0; i < ile; i++)
                {
                    preDok = UzupelnijNaPodstawieDT(preDok, DTwielu.Rows[odWiersza + i]);
                }
            }
            else
            {
                // For the last group, odWiersza 5 in a 6-row table gives 6 - 5 = 1 pass, row 5
                // only.
                for (int i = 0; i < DTwielu.Rows.Count - odWiersza; i++)
                {
                    preDok = UzupelnijNaPodstawieDT(preDok, DTwielu.Rows[odWiersza + i]);
                }
            }
            // Null when every row of the group was empty; Importuj then adds nothing for this
            // group.
            return preDok;
        }

        /// <summary>
        /// Reads one CSV or Excel file as a single document. Reader errors are rethrown with a
        /// prefix; an empty table gives null, which Importuj skips.
        /// </summary>
        private PreDokument PobierzZExcela(string sciezka)
        {
            PreDokument preDok = null;
            DataTable dt = null;
            try
            {
                CzytaczCsvExcel CSVhelper = new CzytaczCsvExcel();
                if (sciezka.ToLower().EndsWith("csv") || sciezka.ToLower().EndsWith("txt"))
                {
                    dt = CSVhelper.WczytajCSV(sciezka, Schemat.CsvUstawienia);
                }
                else if (sciezka.ToLower().EndsWith("xls"))
                {
                    dt = CSVhelper.WczytajXLS(sciezka, Schemat.NrArkuszaExcel);
                }
                else if (sciezka.ToLower().EndsWith("xlsx"))
                {
                    dt = CSVhelper.WczytajExcel(sciezka, Schemat.NrArkuszaExcel);
                }
                else
                {
                    throw new Exception("Nierozpoznawalny format plików (dostępne, to: csv/txt/xls/xlsx");
                }
            }
            catch (Exception e)
            {
                // Reader errors, including an unsupported extension, are rethrown with a prefix
                // and logged by Importuj for this file.
                throw new Exception("Błąd podczas wczytywania pliku: " + e.Message);
            }
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // Rows are applied in order, so for header fields the last row with a value
                    // wins, and each row adds a position.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        preDok = UzupelnijNaPodstawieDT(preDok, dt.Rows[i]);
                    }
                }
            }

            return preDok;
        }

        /// <summary>
        /// Applies one row to the document: header fields via WczytajDoPreDokumentu, then one
        /// position from the same row. The document is created on the first non-empty row, so
        /// leading empty rows leave it null. A field whose value fails to parse is logged and
        /// skipped, and the other fields still apply.
        /// </summary>
        private PreDokument UzupelnijNaPodstawieDT(PreDokument preDok, DataRow row)
        {
            for (int j = 0; j < Schemat.ListaZmapowanychPolSchematu.Count; j++)
            {
                PoleSchematu pole = Schemat.ListaZmapowanychPolSchematu[j].WybranePole;
                try
                {
                    // Emptiness is tested once per mapped field; an empty row sets no header field
                    // and never creates the document.
                    if (!RowIsEmpty(row))
                    {
                        if (preDok == null)
                        {
                            preDok = new PreDokument();
                            // A null currency lets Importuj fill in the schema currency later.
                            preDok.Waluta = null;
                        }

                        int nr = Schemat.ListaZmapowanychPolSchematu[j].NrKolumny;
                        // Empty cells are ignored by WczytajDoPreDokumentu, so later rows only
                        // overwrite the header values they actually contain.
                        string wartoscPola = row[nr].ToString();

                        WczytajDoPreDokumentu(preDok, pole, wartoscPola);
                    }
                }
                catch (Exception e)
                {
                    // A parse error costs only this field; the row's remaining fields and its
                    // position are still applied.
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania pola " + pole.Nazwa + ": " + e.Message, ERodzajInfo.Blad));
                }
            }

            // A manually chosen contractor replaces any client read from the row. An empty row
            // before the document's first one leaves preDok null and nothing to replace.
            if (Schemat.KontrahentyWybranyRecznie() && preDok != null)
            {
                preDok.Klient = new PreKlient() { Symbol = Schemat.KontrahentWybrany_Symbol };
            }

            // A position is added for every row once the document exists, even for an empty row;
            // such positions have no goods data and UzupelnijTowary drops them with a warning.
            WczytajPozycjeDoPreDokumentu(preDok, row);
            return preDok;
        }

        /// <summary>
        /// Builds one position from all mapped columns of the row and appends it to
        /// preDok.Produkty.
        /// </summary>
        private void WczytajPozycjeDoPreDokumentu(PreDokument preDok, DataRow row)
        {
            // With a null preDok, as for a leading empty row, the position goes to a document
            // local to this method and is not kept.
            if (preDok == null)
            {
                preDok = new PreDokument();
            }

            // One position per row; a row that only holds header columns still yields a position,
            // which may then lack goods data.
            PrePozycja poz = new PrePozycja();
            for (int j = 0; j < Schemat.ListaZmapowanychPolSchematu.Count; j++)
            {
                PoleSchematu pole = Schemat.ListaZmapowanychPolSchematu[j].WybranePole;
                try
                {
                    int nr = Schemat.ListaZmapowanychPolSchematu[j].NrKolumny;
                    string wartoscPola = row[nr].ToString();

                    // Parse errors are logged per field and the position is still added with
                    // whatever did parse.
                    WczytajDoPrePozycji(poz, pole, wartoscPola);
                }
                catch (Exception e)
                {
                    if (Worker is not null)
                    {
                        Worker.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania pola " + pole.Nazwa + ": " + e.Message, ERodzajInfo.Blad));
                    }
                }

                // With a goods item chosen in the schema, every position points at that symbol and
                // a quantity of 0 becomes 1. This runs after each column, so a later quantity
                // column overwrites the 1, and a value read as 0 is raised to 1 again.
                if (Schemat.TowarWybranyRecznie())
                {
                    poz.Towar.Symbol = Schemat.TowarWybrany_Symbol;
                    if (poz.Ilosc == 0)
                    {
                        poz.Ilosc = 1;
                    }
                }
            }
            // Positions are appended in row order, so the document's position order follows the
            // file.
            preDok.Produkty.Add(poz);
        }

        /// <summary>
        /// Picks the column that separates documents in a multi-document table, by priority:
        /// document number, external number, client symbol, NIP, email, PESEL, client name. Returns
        /// null when none of them is mapped.
        /// </summary>
        private ZmapowanePoleSchematu ZnajdzPoleIdentyfikacyjne()
        {
            // FirstOrDefault: if a field is mapped twice, the first mapping in the schema list is
            // used.
            ZmapowanePoleSchematu pole = Schemat.ListaZmapowanychPolSchematu.Where(p => p.WybranePole.Pole == EPoleSchematu.Dokument_Numer).FirstOrDefault();
            if (pole == null)
            {
                pole = Schemat.ListaZmapowanychPolSchematu.Where(p => p.WybranePole.Pole == EPoleSchematu.Dokument_NumerZewnetrzny).FirstOrDefault();
            }
            if (pole == null)
            {
                pole = Schemat.ListaZmapowanychPolSchematu.Where(p => p.WybranePole.Pole == EPoleSchematu.Klient_Symbol).FirstOrDefault();
            }
            if (pole == null)
            {
                pole = Schemat.ListaZmapowanychPolSchematu.Where(p => p.WybranePole.Pole == EPoleSchematu.Klient_NIP).FirstOrDefault();
            }
            if (pole == null)
            {
                pole = Schemat.ListaZmapowanychPolSchematu.Where(p => p.WybranePole.Pole == EPoleSchematu.Klient_Email).FirstOrDefault();
            }
            if (pole == null)
            {
                pole = Schemat.ListaZmapowanychPolSchematu.Where(p => p.WybranePole.Pole == EPoleSchematu.Klient_PESEL).FirstOrDefault();
            }
            if (pole == null)
            {
                pole = Schemat.ListaZmapowanychPolSchematu.Where(p => p.WybranePole.Pole == EPoleSchematu.Klient_Nazwa).FirstOrDefault();
            }
            return pole;
        }

        /// <summary>
        /// Fills only what the document lacks: type, warehouse symbol, category name and ERP status
        /// from the schema. The status is the text of Schemat.SkutekMagazynowy.
        /// </summary>
        private void WczytajUstawieniaOgolne(PreDokument preDokument)
        {
            if (!preDokument.TypDokumentu.HasValue)
            {
                preDokument.TypDokumentu = Schemat.TypDokumentu.Typ;
            }
            // Funkcje.CzyPusty decides emptiness for warehouse and category, while the status uses
            // string.IsNullOrEmpty.
            if (Funkcje.CzyPusty(preDokument.Magazyn))
            {
                preDokument.Magazyn = Schemat.Magazyn.Symbol;
            }
            if (Funkcje.CzyPusty(preDokument.Kategoria))
            {
                preDokument.Kategoria = Schemat.Kategoria.Nazwa;
            }

            if (string.IsNullOrEmpty(preDokument.StatusDokumentuWERP))
            {
                preDokument.StatusDokumentuWERP = Schemat.SkutekMagazynowy.ToString();
            }
        }

        /// <summary>
        /// Two passes: drop positions without goods data, then look up each remaining position in
        /// the catalogue, update it if asked, or handle a miss by the schema's action. With
        /// ZapisujMimoBleduImportuPozycji a failing position becomes null in the list; otherwise
        /// the first failure throws and the whole document is skipped.
        /// </summary>
        private void UzupelnijTowary(PreDokument preDokument)
        {
            // The goods helper gets the worker so its lookup messages reach the log.
            UstawieniaGlobalne.ERPHelper.Towary.Worker = Worker;
            Towar towar = null;
            for (int n = 0; n < preDokument.Produkty.Count; n++)
            {
                if (Worker?.CancellationPending == true)
                {
                    break;
                }
                //upewnij czy dokument ma taka pozycje, jak usługa bez danych kartoteki i usuń
                if (!preDokument.Produkty[n].UslugaJednorazowa && !preDokument.Produkty[n].Towar.CzyMaDane())
                {
                    // A position that is not a one-time service and whose goods card has no data
                    // (Towar.CzyMaDane false) is removed, e.g. one built from a trailing empty
                    // row.
                    preDokument.Produkty.RemoveAt(n);
                    // After a removal the index is set to -1 so the loop's n++ restarts at 0; e.g.
                    // with positions [ok, empty, empty] the scan restarts twice and ends with
                    // [ok]. Each restart also repeats the cancellation check.
                    n = -1;

                    string info = "";
                    // The warning names the document by external number, else by subtitle, else
                    // carries no name at all.
                    if (!Funkcje.CzyPusty(preDokument.NumerZewnetrzny))
                    {
                        info = "Dokument " + preDokument.NumerZewnetrzny;
                    }
                    else if (!Funkcje.CzyPusty(preDokument.Podtytul))
                    {
                        info = "Dokument " + preDokument.Podtytul;
                    }
                    Worker?.ReportProgress(-1, new WiadomoscLoga(info + ": Pominięto pozycję ze względu na brak danych o kartotece (być może pusty wiersz w pliku)", ERodzajInfo.Ostrzezenie));
                }
            }
            // Second pass over the cleaned list; positions are looked up one at a time.
            for (int i = 0; i < preDokument.Produkty.Count; i++)
            {
                if (Worker?.CancellationPending == true)
                {
                    break;
                }

                // One-time services need a name and skip the catalogue lookup entirely.
                if (preDokument.Produkty[i].UslugaJednorazowa)
                {
                    string nazwa = preDokument.Produkty[i].UslugaJednorazowaNazwa;
                    if (string.IsNullOrWhiteSpace(nazwa))
                    {
                        // A one-time service without a name aborts the whole document; the message
                        // uses a 1-based position number.
                        throw new Exception("Pozycję nr " + (i + 1) + " ustawiono jako usługę jednorazową, ale nie podano jej nazwy");
                    }
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Wskazano w pliku usługę jednorazową [" + nazwa + "]", ERodzajInfo.Informacja));
                }
                else
                {
                    try
                    {
                        towar = UstawieniaGlobalne.ERPHelper.Towary.Znajdz(preDokument.Produkty[i].Towar);
                    }
                    catch (Exception e)
                    {
                        string info = "Błąd podczas wyszukiwania towaru: [" + preDokument.Produkty[i].Towar?.Symbol + " " + preDokument.Produkty[i].Towar?.Nazwa + "] - " + e.Message;
                        // Lookup errors: tolerated positions are logged as warnings and become
                        // null; otherwise the message aborts the document.
                        if (Schemat.ZapisujMimoBleduImportuPozycji)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                            // The position is replaced by null, and continue also skips this
                            // position's progress report.
                            preDokument.Produkty[i] = null;
                            continue;
                        }
                        else
                        {
                            throw new Exception(info);
                        }
                    }

                    if (towar != null)
                    {
                        // Card updates happen only with Schemat.AktualizujTowary on; a found card
                        // is closed either way.
                        if (Schemat.AktualizujTowary)
                        {
                            try
                            {
                                // The catalogue price is updated only for a positive value from
                                // the file, after which the card recalculates its other prices
                                // from it.
                                if (preDokument.Produkty[i].Towar.CenaKartotekowaNetto > 0)
                                {
                                    towar.CenaKartotekowa = preDokument.Produkty[i].Towar.CenaKartotekowaNetto;
                                    towar.PrzeliczCenyWgCenyKartotekowej();
                                }
                                if (preDokument.Produkty[i].Towar.CenaNetto > 0)
                                {
                                    // A positive net price goes to the price level whose number is
                                    // in the shared settings' PoziomCenSprzedazy.
                                    towar.Ceny[UstawieniaGlobalne.ERPHelper.Ustawienia.PoziomCenSprzedazy.Numer].Netto = preDokument.Produkty[i].Towar.CenaNetto;
                                }

                                try
                                {
                                    // Barcode failures are only warnings, so the description and
                                    // the save still run.
                                    if (!string.IsNullOrWhiteSpace(preDokument.Produkty[i].Towar.KodKreskowy))
                                    {
                                        towar.KodyKreskowe.Podstawowy = preDokument.Produkty[i].Towar.KodKreskowy;
                                    }
                                }
                                catch (Exception e)
                                {
                                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas aktualizacji kodu kreskowego towaru [" + towar.Symbol + "]: " + e.Message, ERodzajInfo.Ostrzezenie));
                                }

                                if (!string.IsNullOrWhiteSpace(preDokument.Produkty[i].Towar.Opis))
                                {
                                    // The description is cut to 255 characters, e.g. a
                                    // 300-character text keeps characters 0 to 254.
                                    towar.Opis = preDokument.Produkty[i].Towar.Opis.Length > 255 ? preDokument.Produkty[i].Towar.Opis.Substring(0, 255) : preDokument.Produkty[i].Towar.Opis;
                                }
                                // Save errors are logged by the catch below; the position is kept
                                // and the document continues.
                                towar.Zapisz();
                            }
                            catch (Exception e)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd aktualizacji towaru: [" + preDokument.Produkty[i].Towar?.Symbol + " " + preDokument.Produkty[i].Towar?.Nazwa + "]: " + UstawieniaGlobalne.ERPHelper.HResultTlumacz.ZnajdzBlad(e.Message), ERodzajInfo.Blad));
                            }
                        }
                        try
                        {
                            // Every found card is closed, updated or not; errors while closing are
                            // ignored.
                            towar.Zamknij();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        //nie znaleziono towaru - co teraz? - dodać czy pominąć?
                        if (Schemat.TowaryAkcjaGdyNieZnaleziono == NormeTor.ETowaryAkcjaGdyNieZnaleziono.DodajKartoteke)
                        {
                            // DodajKartoteke: a positive return from Dodaj counts as added; zero
                            // or less is a failure.
                            if (UstawieniaGlobalne.ERPHelper.Towary.Dodaj(preDokument.Produkty[i].Towar) > 0)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano kartotekę: [" + preDokument.Produkty[i].Towar?.Symbol + "] " + preDokument.Produkty[i].Towar?.Nazwa, ERodzajInfo.Informacja));
                            }
                            else
                            {
                                string info = "Nie udało się dodanie kartoteki: [" + preDokument.Produkty[i].Towar?.Symbol + "] " + preDokument.Produkty[i].Towar?.Nazwa;
                                // A failed add follows the same tolerate-or-abort rule as a lookup
                                // error.
                                if (Schemat.ZapisujMimoBleduImportuPozycji)
                                {
                                    Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                                    preDokument.Produkty[i] = null;
                                }
                                else
                                {
                                    throw new Exception("Nie udało sie znaleźć/dodać wymaganych kartotek do bazy Subiekta");
                                }
                            }
                        }
                        else if (Schemat.TowaryAkcjaGdyNieZnaleziono == NormeTor.ETowaryAkcjaGdyNieZnaleziono.Pomijaj)
                        {
                            // Pomijaj: warns that automatic adding is blocked, then either nulls
                            // the position or aborts the document.
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Zaznaczono blokadę automatycznego dodawania, więc nie dodano: [" + preDokument.Produkty[i].Towar?.Symbol + "] " + preDokument.Produkty[i].Towar?.Nazwa, ERodzajInfo.Ostrzezenie));
                            string info = "Nie znaleziono i nie dodano kartoteki: [" + preDokument.Produkty[i].Towar?.Symbol + "] " + preDokument.Produkty[i].Towar?.Nazwa;
                            if (Schemat.ZapisujMimoBleduImportuPozycji)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                                preDokument.Produkty[i] = null;
                            }
                            else
                            {
                                throw new Exception("Nie udało sie znaleźć/dodać wymaganych kartotek do bazy Subiekta");
                            }
                        }
                        else if (Schemat.TowaryAkcjaGdyNieZnaleziono == NormeTor.ETowaryAkcjaGdyNieZnaleziono.DodajJakoUslugeJednorazowa)
                        {
                            // DodajJakoUslugeJednorazowa only warns here; the position is passed
                            // on unchanged to creation.
                            string info = "Pozycja [" + preDokument.Produkty[i].Towar?.Symbol + "] " + preDokument.Produkty[i].Towar?.Nazwa + ": będzie dodana jako usługa jednorazowa (ponieważ nie znaleziono)";
                            Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                        }
                    }
                }

                // Per-position progress uses i, so the last of 4 positions reports LiczProcent(3,
                // 4).
                Worker?.ReportProgress(zenrilor.PreEncjeERP.Funkcje.LiczProcent(i, preDokument.Produkty.Count), new WiadomoscLoga(i, preDokument.Produkty.Count, "Sprawdzanie kartotek"));
            }
        }

        /// <summary>
        /// Builds a log label from the document's numbers: full number, external number, both
        /// joined by "/", else the integer number above -1, else the subtitle. E.g. NumerPelny "FV
        /// 12" with NumerZewnetrzny "Z-7" gives "FV 12/Z-7"; both empty and Numer 12 give "12".
        /// </summary>
        private string PobierzNumerDokumentu(PreDokument preDokument)
        {
            string numerZPliku = "";
            if (preDokument.NumerPelny != "")
            {
                numerZPliku = preDokument.NumerPelny;
            }
            if (preDokument.NumerPelny == "" && preDokument.NumerZewnetrzny != "")
            {
                numerZPliku = preDokument.NumerZewnetrzny;
            }
            // Both present: full number first, then external, joined by "/", overwriting the two
            // single choices above.
            if (preDokument.NumerPelny != "" && preDokument.NumerZewnetrzny != "")
            {
                numerZPliku = preDokument.NumerPelny + "/" + preDokument.NumerZewnetrzny;
            }
            if (numerZPliku == "")
            {
                // A null Numer fails the > -1 test, so a cleared number falls through to the
                // subtitle.
                if (preDokument.Numer > -1)
                {
                    numerZPliku = preDokument.Numer.ToString();
                }
            }

            // Last resort is the subtitle; if that is empty too, the label stays "".
            if (numerZPliku == "" && !Funkcje.CzyPusty(preDokument.Podtytul))
            {
                numerZPliku = preDokument.Podtytul;
            }

            return numerZPliku;
        }

        /// <summary>
        /// Writes one cell into the document header, client, delivery address or recipient,
        /// according to the mapped field. Null and empty strings are ignored, so blank cells never
        /// clear a value; parse failures throw and are logged by the caller. Position and goods
        /// fields are not handled here.
        /// </summary>
        private void WczytajDoPreDokumentu(PreDokument preDok, PoleSchematu wybranePole, string wartoscPola)
        {
            if (wartoscPola != null)
            {
                if (wartoscPola != "")
                {
                    if (wybranePole.Pole == EPoleSchematu.Dokument_DataDostawy)
                    {
                        // Dates go through Funkcje.PobierzDate; a null result is an error, not an
                        // empty date.
                        DateTime? data = Funkcje.PobierzDate(wartoscPola);
                        if (data.HasValue)
                        {
                            preDok.DataDostawy = data;
                        }
                        else
                        {
                            throw new Exception("Niepoprawny format daty (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_DataPlatnosci)
                    {
                        DateTime? data = Funkcje.PobierzDate(wartoscPola);
                        if (data.HasValue)
                        {
                            preDok.TerminPlatnosci = data;
                        }
                        else
                        {
                            throw new Exception("Niepoprawny format daty (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_DataUtworzenia)
                    {
                        DateTime? data = Funkcje.PobierzDate(wartoscPola);
                        if (data.HasValue)
                        {
                            preDok.DataUtworzenia = data.Value;
                        }
                        else
                        {
                            throw new Exception("Niepoprawny format daty (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_DataOtrzymania)
                    {
                        DateTime? data = Funkcje.PobierzDate(wartoscPola);
                        if (data.HasValue)
                        {
                            preDok.DataOtrzymania = data.Value;
                        }
                        else
                        {
                            throw new Exception("Niepoprawny format daty (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_TerminRealizacji)
                    {
                        DateTime? data = Funkcje.PobierzDate(wartoscPola);
                        if (data.HasValue)
                        {
                            preDok.TerminRealizacji = data.Value;
                        }
                        else
                        {
                            throw new Exception("Niepoprawny format daty (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_FormaPlatnosci)
                    {
                        preDok.RodzajPlatnosci = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Kategoria)
                    {
                        preDok.Kategoria = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Magazyn)
                    {
                        preDok.Magazyn = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_MagazynDo)
                    {
                        preDok.MagazynDo = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Numer)
                    {
                        // A whole number goes to Numer and anything else to NumerPelny: "125" sets
                        // Numer = 125, "FV/125" sets NumerPelny.
                        int numer;
                        if (Int32.TryParse(wartoscPola, out numer))
                        {
                            preDok.Numer = numer;
                        }
                        else
                        {
                            preDok.NumerPelny = wartoscPola;
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_NumerZewnetrzny)
                    {
                        preDok.NumerZewnetrzny = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Podtytul)
                    {
                        preDok.Podtytul = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Typ)
                    {
                        // The type matches either the type's display name or its enum name,
                        // ignoring case.
                        NormeTor.TypyDokumentow_HandloMag typ = NormeTor.TypyDokumentow_HandloMag.Wszystkie().Where(t => (t.Nazwa.ToLower() == wartoscPola.ToLower() || t.Typ.ToString().ToLower() == wartoscPola.ToLower())).FirstOrDefault();
                        if (typ != null)
                        {
                            preDok.TypDokumentu = typ.Typ;
                        }
                        else
                        {
                            // Unknown type text throws; the caller logs it and the document keeps
                            // its earlier type or none.
                            throw new Exception("Nierozpoznany rodzaj dokumentu (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_UslugaTransportowa)
                    {
                        preDok.UslugaTransportu = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_UslugaTransportowaCenaBrutto)
                    {
                        decimal temp;
                        // Amounts are cleaned by Funkcje.CzyscDlaDecimal before decimal.TryParse,
                        // which uses the current culture's number format.
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            preDok.UslugaTransportuCenaBrutto = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość musi być liczbowa (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_UslugaTransportowaCenaNetto)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            preDok.UslugaTransportuCenaNetto = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość musi być liczbowa (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_UslugaTransportowaStawkaVat)
                    {
                        preDok.UslugaTransportuStawkaVat = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Uwagi)
                    {
                        preDok.Uwagi = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Uwagi2)
                    {
                        // The second remarks column appends with a space; with no first remarks
                        // the result starts with a space. Across several rows of one group each
                        // row appends again.
                        preDok.Uwagi = preDok.Uwagi + " " + wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Waluta)
                    {
                        preDok.Waluta = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_WalutaKurs)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            preDok.WalutaKurs = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość musi być liczbowa (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_WartoscBrutto)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            preDok.WartoscBrutto = temp;
                            // Besides the amount, a currency symbol found in the same text sets
                            // the document currency.
                            string waluta = Funkcje.PobierzSymbolWaluty(wartoscPola);
                            if (waluta != null)
                            {
                                preDok.Waluta = waluta;
                            }
                        }
                        else
                        {
                            throw new Exception("Wartość musi być liczbowa (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_WartoscNetto)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            preDok.WartoscNetto = temp;
                            string waluta = Funkcje.PobierzSymbolWaluty(wartoscPola);
                            if (waluta != null)
                            {
                                preDok.Waluta = waluta;
                            }
                        }
                        else
                        {
                            throw new Exception("Wartość musi być liczbowa (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_Rabat)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            preDok.Rabat = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość musi być liczbowa (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_MPP)
                    {
                        // Yes/no fields are read with Funkcje.PobierzBool.
                        preDok.PodzielonaPlatnosc = Funkcje.PobierzBool(wartoscPola);
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_MetodaKasowa)
                    {
                        preDok.MetodaKasowa = Funkcje.PobierzBool(wartoscPola);
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_KodRodzajuTrans)
                    {
                        int temp;
                        // The transaction code is cleaned like a decimal but must parse as a whole
                        // number.
                        if (int.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            preDok.KodRodzajuTransakcji = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość musi być liczbowa (" + wartoscPola + ")");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_RodzajTransVAT)
                    {
                        ERodzajTransakcjiVAT rtVat;
                        // Enum.TryParse is case-sensitive here and also accepts a numeric text,
                        // even one not defined in the enum.
                        if (Enum.TryParse<ERodzajTransakcjiVAT>(wartoscPola, out rtVat))
                        {
                            preDok.RodzajTransakcjiVAT = rtVat;
                        }
                        else
                        {
                            throw new Exception("Nieprawidłowa wartość dla rodzaju transakcji VAT (" + wartoscPola + ") - sprawdź dokumentacje");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_PanstwoRozpoczeciaWysylki)
                    {
                        // These three text fields repeat the blank test, which also skips
                        // whitespace-only values that passed the empty check above.
                        if (!string.IsNullOrWhiteSpace(wartoscPola))
                        {
                            preDok.PanstwoRozpoczeciaWysylki = wartoscPola;
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_PanstwoKonsumenta)
                    {
                        if (!string.IsNullOrWhiteSpace(wartoscPola))
                        {
                            preDok.PanstwoKonsumenta = wartoscPola;
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Dokument_InformacjeDodatkowe)
                    {
                        if (!string.IsNullOrWhiteSpace(wartoscPola))
                        {
                            preDok.InformacjeDodatkowe = wartoscPola;
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Email)
                    {
                        // The client is created on first use, so any mapped client column with a
                        // value makes preDok.Klient non-null.
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.Email = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Kod)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.AdresGlowny.Kod = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Miasto)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.AdresGlowny.Miasto = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Nazwa)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        // The name sets both the main address name and the client name.
                        preDok.Klient.AdresGlowny.Nazwa = wartoscPola;
                        preDok.Klient.Nazwa = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_OsobaImie)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        // A first or last name marks the client as a person, whatever a type
                        // column set earlier.
                        preDok.Klient.Typ = EPreKlientTyp.Osoba;
                        preDok.Klient.OsobaImie = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_OsobaNazwisko)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.Typ = EPreKlientTyp.Osoba;
                        preDok.Klient.OsobaNazwisko = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_NazwaPelna)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.NazwaPelna = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_NIP)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        // Values of digits only stay only in NIP. Other values that do not
                        // start with "pl", in any case, are also copied to NIPUE. Values that
                        // start with "pl" stay only in NIP.
                        string nip = Funkcje.CzyscDlaNIP(wartoscPola);
                        // The cleaned value is stored in NIP in every case; only the copy to NIPUE
                        // depends on the checks below.
                        preDok.Klient.NIP = nip;
                        // E.g. "1234567890" stays in NIP only, "DE123456789" is copied to NIPUE,
                        // "PL1234567890" stays in NIP only. An empty cleaned value counts as
                        // digits only, since All is true on an empty string.
                        if (nip.All(char.IsDigit))
                        {
                            //polska firma - do NIP
                        }
                        else
                        {
                            if (!nip.ToLower().StartsWith("pl"))
                            {
                                //firma pewnie zagraniczna (np niemiecka) - do NIPUE
                                preDok.Klient.NIPUE = nip;
                            }
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_REGON)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.REGON = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_PESEL)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.OsobaPESEL = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Panstwo)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.AdresGlowny.Panstwo = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Symbol)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.Symbol = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Telefon)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.Telefon = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Typ)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        // Spaces are removed and the text lowercased, so "F irma" becomes "firma".
                        wartoscPola = wartoscPola.ToLower().Replace(" ", "");
                        if (wartoscPola == "firma" || wartoscPola == "f")
                        {
                            preDok.Klient.Typ = EPreKlientTyp.Firma;
                        }
                        else if (wartoscPola == "osoba" || wartoscPola == "o")
                        {
                            preDok.Klient.Typ = EPreKlientTyp.Osoba;
                        }
                        else
                        {
                            throw new Exception("Nierozpoznany typ klienta (" + wartoscPola + "). Dostępne, to: firma/osoba/f/o");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_ZgodaNewsletter)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.ZgodaNewsletter = Funkcje.PobierzBool(wartoscPola);
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_NumerRachunku)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.NrRachunku = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Ulica)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        preDok.Klient.AdresGlowny.Ulica = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Ulica2)
                    {
                        if (preDok.Klient == null)
                        {
                            preDok.Klient = new PreKlient();
                        }

                        // The second street column appends with a space to the first.
                        preDok.Klient.AdresGlowny.Ulica = preDok.Klient.AdresGlowny.Ulica + " " + wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Dostawa_Nazwa)
                    {
                        if (preDok.AdresDostawy == null)
                        {
                            // The delivery address is created on first use and is separate from
                            // the client's main address.
                            preDok.AdresDostawy = new PreAdres();
                        }

                        preDok.AdresDostawy.Nazwa = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Dostawa_Kod)
                    {
                        if (preDok.AdresDostawy == null)
                        {
                            preDok.AdresDostawy = new PreAdres();
                        }

                        preDok.AdresDostawy.Kod = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Dostawa_Miasto)
                    {
                        if (preDok.AdresDostawy == null)
                        {
                            preDok.AdresDostawy = new PreAdres();
                        }

                        preDok.AdresDostawy.Miasto = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Dostawa_Panstwo)
                    {
                        if (preDok.AdresDostawy == null)
                        {
                            preDok.AdresDostawy = new PreAdres();
                        }

                        preDok.AdresDostawy.Panstwo = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Dostawa_Telefon)
                    {
                        if (preDok.AdresDostawy == null)
                        {
                            preDok.AdresDostawy = new PreAdres();
                        }

                        preDok.AdresDostawy.Telefon = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Dostawa_Ulica)
                    {
                        if (preDok.AdresDostawy == null)
                        {
                            preDok.AdresDostawy = new PreAdres();
                        }

                        preDok.AdresDostawy.Ulica = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Dostawa_Ulica2)
                    {
                        if (preDok.AdresDostawy == null)
                        {
                            preDok.AdresDostawy = new PreAdres();
                        }

                        preDok.AdresDostawy.Ulica = preDok.AdresDostawy.Ulica + " " + wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Klient_Platnik)
                    {
                        // The payer is kept as plain text, not as a contractor object.
                        preDok.Platnik = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Email)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            // Recipient fields fill a second PreKlient, separate from the buyer.
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.Email = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Kod)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.AdresGlowny.Kod = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Miasto)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.AdresGlowny.Miasto = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Nazwa)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.AdresGlowny.Nazwa = wartoscPola;
                        preDok.Odbiorca.Nazwa = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_NazwaPelna)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.NazwaPelna = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_NIP)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        // The recipient NIP is stored as read, without the cleaning and EU split
                        // applied to the client NIP.
                        preDok.Odbiorca.NIP = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Panstwo)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.AdresGlowny.Panstwo = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Symbol)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.Symbol = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Telefon)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.Telefon = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Ulica)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.AdresGlowny.Ulica = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_Ulica2)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.AdresGlowny.Ulica = preDok.Odbiorca.AdresGlowny.Ulica + " " + wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Odbiorca_NumerRachunku)
                    {
                        if (preDok.Odbiorca == null)
                        {
                            preDok.Odbiorca = new PreKlient();
                        }

                        preDok.Odbiorca.NrRachunku = wartoscPola;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one cell into a position or its goods card. Position fields always apply; goods
        /// fields only when no goods item is chosen in the schema. Null and empty values are
        /// skipped; parse errors throw to the caller.
        /// </summary>
        private void WczytajDoPrePozycji(PrePozycja prePoz, PoleSchematu wybranePole, string wartoscPola)
        {
            if (wartoscPola != null)
            {
                if (wartoscPola != "")
                {
                    if (wybranePole.Pole == EPoleSchematu.Pozycja_CenaBruttoPoRabacie)
                    {
                        decimal temp;
                        // Price and value columns share the cleaning and parsing rule used for
                        // header amounts.
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.CenaBruttoPoRabacie = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_CenaBruttoPrzedRabatem)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.CenaBruttoPrzedRabatem = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_CenaNettoPoRabacie)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.CenaNettoPoRabacie = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_CenaNettoPrzedRabatem)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.CenaNettoPrzedRabatem = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_Ilosc)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            // A quantity of zero is kept here; only a schema-chosen goods item
                            // raises it to 1.
                            prePoz.Ilosc = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_JM)
                    {
                        prePoz.JM = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_KodDostawy)
                    {
                        prePoz.KodDostawy = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_Opis)
                    {
                        prePoz.OpisPozycji = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_StawkaVAT)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            // A number sets the VAT rate and, if the goods card has none, its VAT
                            // text; non-numeric text, such as a rate symbol, goes to VatSymbol
                            // instead.
                            prePoz.Vat = temp;
                            if (string.IsNullOrWhiteSpace(prePoz.Towar.Vat))
                            {
                                prePoz.Towar.Vat = temp.ToString();
                            }
                        }
                        else if (wartoscPola != "")
                        {
                            prePoz.VatSymbol = wartoscPola;
                            if (string.IsNullOrWhiteSpace(prePoz.Towar.Vat))
                            {
                                prePoz.Towar.Vat = wartoscPola;
                            }
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_WartoscBruttoPoRabacie)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.WartoscCalejPozycjiBruttoZRabatem = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_WartoscBruttoPrzedRabatem)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.WartoscCalejPozycjiBrutto = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_WartoscNettoPoRabacie)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.WartoscCalejPozycjiNettoZRabatem = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_WartoscNettoPrzedRabatem)
                    {
                        decimal temp;
                        if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                        {
                            prePoz.WartoscCalejPozycjiNetto = temp;
                        }
                        else
                        {
                            throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                        }
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_UslugaJednorazowa)
                    {
                        // The one-time service flag comes from Funkcje.PobierzBool; when true,
                        // UzupelnijTowary requires UslugaJednorazowaNazwa.
                        prePoz.UslugaJednorazowa = Funkcje.PobierzBool(wartoscPola);
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_UslugaJednorazowaNazwa)
                    {
                        prePoz.UslugaJednorazowaNazwa = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_UslugaJednorazowaOpis)
                    {
                        prePoz.UslugaJednorazowaOpis = wartoscPola;
                    }
                    else if (wybranePole.Pole == EPoleSchematu.Pozycja_UslugaJednorazowaPKWiU)
                    {
                        prePoz.UslugaJednorazowaPKWiU = wartoscPola;
                    }

                    //kartoteka jako osobny obiekt
                    if (!Schemat.TowarWybranyRecznie())
                    {
                        // Goods fields are skipped when the schema chooses the goods item, because
                        // WczytajPozycjeDoPreDokumentu then sets the symbol itself.
                        if (wybranePole.Pole == EPoleSchematu.Towar_CenaKartotekowa)
                        {
                            decimal temp;
                            if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                            {
                                prePoz.Towar.CenaKartotekowaNetto = temp;
                            }
                            else
                            {
                                throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                            }
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_CenaNetto)
                        {
                            decimal temp;
                            if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                            {
                                prePoz.Towar.CenaNetto = temp;
                            }
                            else
                            {
                                throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                            }
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_CenaBrutto)
                        {
                            decimal temp;
                            if (decimal.TryParse(Funkcje.CzyscDlaDecimal(wartoscPola), out temp))
                            {
                                prePoz.Towar.CenaBrutto = temp;
                            }
                            else
                            {
                                throw new Exception("Wartość (\"" + wartoscPola + "\") musi być liczbowa");
                            }
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_JM)
                        {
                            prePoz.Towar.JM = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_KodKreskowy)
                        {
                            prePoz.Towar.KodKreskowy = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_Nazwa)
                        {
                            prePoz.Towar.Nazwa = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_Opis)
                        {
                            prePoz.Towar.Opis = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_PKWiU)
                        {
                            prePoz.Towar.PKWiU = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_PW1 ||
                            wybranePole.Pole == EPoleSchematu.Towar_PW2 ||
                            wybranePole.Pole == EPoleSchematu.Towar_PW3 ||
                            wybranePole.Pole == EPoleSchematu.Towar_PW4 ||
                            wybranePole.Pole == EPoleSchematu.Towar_PW5 ||
                            wybranePole.Pole == EPoleSchematu.Towar_PW6 ||
                            wybranePole.Pole == EPoleSchematu.Towar_PW7 ||
                            wybranePole.Pole == EPoleSchematu.Towar_PW8)
                        {
                            // All eight custom-field columns write the same property, so the last
                            // mapped one with a value wins.
                            prePoz.Towar.PoleWlasne = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_Rodzaj)
                        {
                            // Trimmed, spaces removed and lowercased: e.g. " T W " becomes "tw"
                            // and maps to Towar.
                            wartoscPola = wartoscPola.Trim().Replace(" ", "").ToLower();
                            if (wartoscPola == "towar" || wartoscPola == "t" || wartoscPola == "tw")
                            {
                                prePoz.Towar.Rodzaj = ERodzajTowaru.Towar;
                            }
                            else if (wartoscPola == "usluga" || wartoscPola == "u" || wartoscPola == "us" || wartoscPola == "usl" || wartoscPola == "usługa")
                            {
                                prePoz.Towar.Rodzaj = ERodzajTowaru.Usluga;
                            }
                            else if (wartoscPola == "opakowanie" || wartoscPola == "o" || wartoscPola == "op")
                            {
                                prePoz.Towar.Rodzaj = ERodzajTowaru.Opakowanie;
                            }
                            else if (wartoscPola == "komplet" || wartoscPola == "k" || wartoscPola == "kp" || wartoscPola == "kpl")
                            {
                                prePoz.Towar.Rodzaj = ERodzajTowaru.Komplet;
                            }
                            else
                            {
                                // Unknown kinds throw with the normalised text, which the caller
                                // logs as a field error.
                                throw new Exception("Nierozpoznany rodzaj kartoteki (" + wartoscPola + "). Dostępne możliwości, to: towar/usluga/komplet/opakowanie/t/u/k/o/tw/usl/kpl/op");
                            }
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_Symbol)
                        {
                            prePoz.Towar.Symbol = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_SymbolDostawcy)
                        {
                            prePoz.Towar.SymbolDostawcy = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_Uwagi)
                        {
                            prePoz.Towar.Uwagi = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_VAT)
                        {
                            // The goods VAT column always overwrites, while the position VAT only
                            // fills an empty value, so this column wins whatever its place in the
                            // mapping.
                            prePoz.Towar.Vat = wartoscPola;
                        }
                        else if (wybranePole.Pole == EPoleSchematu.Towar_PoleIdentyfikacyjne)
                        {
                            prePoz.Towar.PoleIdentyfikacyjne = wartoscPola;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when every cell's text is empty; DBNull's ToString is empty, so null cells count as
        /// empty.
        /// </summary>
        private bool RowIsEmpty(DataRow row)
        {
            for (int i = 0, liczbaKolumn = row.ItemArray.Count(); i < liczbaKolumn; i++)
            {
                if (row[i].ToString() != "")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Single-file variant: parses through PobierzErpLinkerXML, which stores the result in
        /// DocumentsErpLinkerXML. Returns 0 for other file types or when nothing matched.
        /// </summary>
        public int WczytajErpLinkerXml(string path)
        {
            if (Schemat.TypPliku == ETypPliku.PlikPerDokument)
            {
                PobierzErpLinkerXML(path);
                if (DocumentsErpLinkerXML?.Documents != null)
                {
                    return DocumentsErpLinkerXML.Documents.Count;
                }
            }
            return 0;
        }

        /// <summary>
        /// Parses every listed file as an EDI set and merges all documents into one set. Files that
        /// fail are skipped silently. Returns 0 and leaves the field null when nothing was found,
        /// so Importuj uses the file loop.
        /// </summary>
        public int WczytajErpLinkerXml(List<string> listaPlikow)
        {
            if (Schemat.TypPliku == ETypPliku.PlikPerDokument)
            {
                try
                {
                    ErpLinkerDocuments docs = new ErpLinkerDocuments();
                    foreach (string item in listaPlikow)
                    {
                        try
                        {
                            // PobierzErpLinkerXML overwrites the field on each call; the merged
                            // set assigned after the loop replaces whatever the last file left
                            // there.
                            ErpLinkerDocuments docs2 = PobierzErpLinkerXML(item);
                            if (docs2 is not null && docs2.Documents != null)
                            {
                                docs.Documents.AddRange(docs2.Documents);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The merged set becomes the one Importuj imports, in file order and then
                    // document order within each file.
                    DocumentsErpLinkerXML = docs;
                }
                catch (Exception)
                {
                    // An outer failure leaves no EDI set, so the file loop runs instead.
                    DocumentsErpLinkerXML = null;
                }

                // An empty merged set becomes null so Importuj's EDI test fails.
                if (DocumentsErpLinkerXML?.Documents?.Count == 0)
                {
                    DocumentsErpLinkerXML = null;
                }
                if (DocumentsErpLinkerXML?.Documents != null)
                {
                    return DocumentsErpLinkerXML.Documents.Count;
                }
            }
            return 0;
        }

        /// <summary>
        /// Tries the native EDI type, then a sequence of foreign XML types converted to the EDI
        /// set; the first success stops the chain. The result is stored in DocumentsErpLinkerXML
        /// and also returned; null when nothing fits.
        /// </summary>
        private ErpLinkerDocuments PobierzErpLinkerXML(string sciezka)
        {

            try
            {
                // Native EDI shape first; any failure sets the field to null so the chain goes on.
                XmlSerializer serializer = new XmlSerializer(typeof(ErpLinkerDocuments));
                using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                {
                    DocumentsErpLinkerXML = (ErpLinkerDocuments)serializer.Deserialize(stream);
                }
            }
            catch (Exception)
            {
                DocumentsErpLinkerXML = null;
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku z symfonii
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.SymfoniaEFaktura.FormatXML));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        // Each converter maps one foreign file into an EDI set; a null from the
                        // converter also lets the next probe run.
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.SymfoniaEFaktura.FormatXML)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku netkom
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Netkom.Invoices));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.Netkom.Invoices)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku agromix
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Agromix.Dokument));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.Agromix.Dokument)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku Alice
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Alice.DATA));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.Alice.DATA)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku HBM sprzedaż
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.HBM.Sprzedaz.BusinessManager));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.HBM.Sprzedaz.BusinessManager)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku HBM zakup
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.HBM.Zakup.BusinessManager));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.HBM.Zakup.BusinessManager)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku Hasta
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Hasta.FAKTURA));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.Hasta.FAKTURA)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku kamsoft osoz edi 2012
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.KamsoftOsozEdi2012.Stylesheet));
                    // Two types from the same namespace are tried one after the other, the next
                    // one only when this one fails.
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.KamsoftOsozEdi2012.Stylesheet)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku kamsoft osoz edi
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.KamsoftOsozEdi2012.Dokumenty));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.KamsoftOsozEdi2012.Dokumenty)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku Baselinker
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Baselinker.Invoices));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.Baselinker.Invoices)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku Proman
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.Proman.DocumentInvoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.Proman.DocumentInvoice)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku MDPrefabrykacja
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.MDPrefabrykacja.EDocument));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.MDPrefabrykacja.EDocument)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku DocumentOrder2.DocumentOrder
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.DocumentOrder2.DocumentOrder));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.DocumentOrder2.DocumentOrder)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku DocumentOrder3.Order
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.DocumentOrder3.Order));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.DocumentOrder3.Order)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku BRStalco.DOKUMENT_WZ
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.BRStalco.DOKUMENT_WZ));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.BRStalco.DOKUMENT_WZ)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            if (DocumentsErpLinkerXML == null)
            {
                try
                {
                    //proba odczytu z pliku EETurbo.Invoice
                    XmlSerializer serializer = new XmlSerializer(typeof(XMLs.EETurbo.Invoice));
                    using (FileStream stream = new FileStream(sciezka, FileMode.Open, FileAccess.Read))
                    {
                        DocumentsErpLinkerXML = PreDokumentConverter.Convert((XMLs.EETurbo.Invoice)serializer.Deserialize(stream));
                    }
                }
                catch (Exception)
                {
                    DocumentsErpLinkerXML = null;
                }
            }

            // Returns the field, so null means no type fitted.
            return DocumentsErpLinkerXML;
        }

        /// <summary>
        /// Fills a missing type from the schema's type through the helper's mapping; a type already
        /// set stays.
        /// </summary>
        private void WczytajUstawieniaOgolne(EDocument eDocument)
        {
            if (!eDocument.Type.HasValue)
            {
                eDocument.Type = UstawieniaGlobalne.ERPHelper.Dokumenty.PobierzTypDokumentu(Schemat.TypDokumentu.Typ);
            }
        }

        /// <summary>
        /// EDI counterpart of the goods check: each position must carry some goods information or
        /// the document is aborted; found cards may get EAN and description updated, and misses
        /// follow the schema action. Positions are never removed, only replaced by null when errors
        /// are tolerated.
        /// </summary>
        private void UzupelnijTowary(List<DocumentItem> listaPozycji)
        {
            erpLinkerEdiXmlHelper ErpLinkEdiXmlHelper = new erpLinkerEdiXmlHelper();
            UstawieniaGlobalne.ERPHelper.Towary.Worker = Worker;
            Towar towar = null;
            for (int i = 0; i < listaPozycji.Count; i++)
            {
                if (Worker?.CancellationPending == true)
                {
                    break;
                }

                // One-time services are only checked for a name here and skip the lookup below,
                // but unlike the PreDokument variant they still go through the goods-information
                // check.
                if (listaPozycji[i].IsOneTimeService)
                {
                    string nazwa = listaPozycji[i].Name;
                    if (string.IsNullOrWhiteSpace(nazwa))
                    {
                        throw new Exception("Pozycję nr " + (i + 1) + " ustawiono jako usługę jednorazową, ale nie podano jej nazwy");
                    }
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Wskazano w pliku usługę jednorazową [" + nazwa + "]", ERodzajInfo.Informacja));
                }

                // A false CzyItemMaPozycje aborts the whole document, naming the 1-based position.
                if (!ErpLinkEdiXmlHelper.CzyItemMaPozycje(listaPozycji[i]))
                {
                    throw new Exception("Pozycja " + (i + 1) + " nie zawiera żadnej informacji o kartotece (symbolu/kodu/nazwy)");
                }

                if (!listaPozycji[i].IsOneTimeService)
                {
                    try
                    {
                        towar = UstawieniaGlobalne.ERPHelper.Towary.Znajdz(listaPozycji[i]);
                    }
                    catch (Exception e)
                    {
                        string info = "Błąd podczas wyszukiwania towaru: " + ErpLinkEdiXmlHelper.Towar_PodajSymbol(listaPozycji[i]) + " - " + e.Message;
                        if (Schemat.ZapisujMimoBleduImportuPozycji)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                            // Null replaces the item, and continue skips its progress report.
                            listaPozycji[i] = null;
                            continue;
                        }
                        else
                        {
                            throw new Exception(info);
                        }
                    }

                    if (towar != null)
                    {
                        if (Schemat.AktualizujTowary)
                        {
                            try
                            {
                                try
                                {
                                    // Only EAN and description are updated on EDI runs; prices
                                    // from the file are not written to the catalogue.
                                    if (!string.IsNullOrWhiteSpace(listaPozycji[i].EAN))
                                    {
                                        towar.KodyKreskowe.Podstawowy = listaPozycji[i].EAN;
                                    }
                                }
                                catch (Exception e)
                                {
                                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas aktualizacji kodu kreskowego towaru [" + towar.Symbol + "]: " + e.Message, ERodzajInfo.Ostrzezenie));
                                }

                                if (!string.IsNullOrWhiteSpace(listaPozycji[i].Description))
                                {
                                    towar.Opis = listaPozycji[i].Description.Length > 255 ? listaPozycji[i].Description.Substring(0, 255) : listaPozycji[i].Description;
                                }
                                // Save failures are logged as errors; the item stays in the
                                // document.
                                towar.Zapisz();
                            }
                            catch (Exception e)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd aktualizacji kartoteki [" + ErpLinkEdiXmlHelper.Towar_PodajSymbol(listaPozycji[i]) + "]: " + UstawieniaGlobalne.ERPHelper.HResultTlumacz.ZnajdzBlad(e.Message), ERodzajInfo.Blad));
                            }
                        }
                        try
                        {
                            // Every found card is closed, updated or not; errors while closing are
                            // ignored.
                            towar.Zamknij();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        //nie znaleziono towaru - co teraz? - dodać czy pominąć?
                        if (Schemat.TowaryAkcjaGdyNieZnaleziono == NormeTor.ETowaryAkcjaGdyNieZnaleziono.DodajKartoteke)
                        {
                            // Same miss handling as the PreDokument variant, but the log lines
                            // name the item's SKU and Name.
                            if (UstawieniaGlobalne.ERPHelper.Towary.Dodaj(listaPozycji[i]) > 0)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano kartotekę: [" + listaPozycji[i].SKU + "] " + listaPozycji[i].Name, ERodzajInfo.Informacja));
                            }
                            else
                            {
                                string info = "Nie udało się dodanie kartoteki: [" + listaPozycji[i].SKU + "] " + listaPozycji[i].Name;
                                if (Schemat.ZapisujMimoBleduImportuPozycji)
                                {
                                    Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                                    listaPozycji[i] = null;
                                }
                                else
                                {
                                    throw new Exception("Nie udało sie znaleźć/dodać wymaganych kartotek do bazy Subiekta");
                                }
                            }
                        }
                        else if (Schemat.TowaryAkcjaGdyNieZnaleziono == NormeTor.ETowaryAkcjaGdyNieZnaleziono.Pomijaj)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Zaznaczono blokadę automatycznego dodawania, więc nie dodano: [" + listaPozycji[i].SKU + "] " + listaPozycji[i].Name, ERodzajInfo.Ostrzezenie));
                            string info = "Nie znaleziono i nie dodano kartoteki: [" + listaPozycji[i].SKU + "] " + listaPozycji[i].Name;
                            if (Schemat.ZapisujMimoBleduImportuPozycji)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                                listaPozycji[i] = null;
                            }
                            else
                            {
                                throw new Exception("Nie udało sie znaleźć/dodać wymaganych kartotek do bazy Subiekta");
                            }
                        }
                        else if (Schemat.TowaryAkcjaGdyNieZnaleziono == NormeTor.ETowaryAkcjaGdyNieZnaleziono.DodajJakoUslugeJednorazowa)
                        {
                            // DodajJakoUslugeJednorazowa only logs a warning; the item is passed
                            // to creation unchanged.
                            string info = "Pozycja [" + listaPozycji[i].SKU + "] " + listaPozycji[i].Name + ": będzie dodana jako usługa jednorazowa (ponieważ nie znaleziono)";
                            Worker?.ReportProgress(-1, new WiadomoscLoga(info, ERodzajInfo.Ostrzezenie));
                        }
                    }
                }

                // Per-item progress uses i, so the last of 4 items reports LiczProcent(3, 4).
                Worker?.ReportProgress(zenrilor.PreEncjeERP.Funkcje.LiczProcent(i, listaPozycji.Count), new WiadomoscLoga(i, listaPozycji.Count, "Sprawdzanie kartotek"));
            }
        }
    }
}
