using zensatia.Properties;
using zenrilor.PreEncjeERP;
using InsERT;
using MailKit.Net.Smtp;
using MimeKit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace zensatia
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// True while the program runs in demo mode; passed to Importer.Importuj and rechecked
        /// against the licence before every import, so it can change either way during a session.
        /// </summary>
        private bool demo;
        /// <summary>
        /// Tax number given at startup; Wizard_Load strips its hyphens outside demo mode, and it is
        /// passed to the licence check and to the suggestion and bug report forms.
        /// </summary>
        private string nip = "demo";
        public bool bladSubiekta;
        /// <summary>
        /// When true, labelZglosBlad_Click shows an update notice instead of opening the bug report
        /// form.
        /// </summary>
        private bool JestNowsza;

        /// <summary>
        /// Służy informacją o tym, czy już załadowano komponenty graficzne programu.
        /// </summary>
        private static bool UI_Ladowanie = true;
        /// <summary>
        /// Seconds counted by timer1_Tick since auto-import was switched on or since the last timed
        /// import, compared against the minute setting times 60.
        /// </summary>
        private static int SekundUplynelo = 0;

        /// <summary>
        /// Określa obecnie wybrany (na podstawie rekordu z ComboBoxaSchematy) schemat importu.
        /// </summary>
        private static SchematImportu WybranySchematImportu = null;

        /// <summary>
        /// Określa obiekt klasy Importer za pomocą którego będą odbywać się operacje importu.
        /// </summary>
        private static Importer Importer = null;

        /// <summary>
        /// Informacja o czynnościach wykonywanych przez importer.
        /// </summary>
        private static string OpisPrac = "";

        /// <summary>
        /// Określa indeks z ComboBoxaSchematy, który jest zapisywany na dysk i odczytywany przy uruchamianiu w celu przywrócenia stanu.
        /// </summary>
        private static int Schemat_Index = 0;

        /// <summary>
        /// Connects to the ERP before the window is shown, so Wizard_Load and every later handler
        /// can use UstawieniaGlobalne.ERPHelper.
        /// </summary>
        public Wizard(bool demo, string nip, ProfilUruchomienia profilUruchomienia)
        {
            InitializeComponent();

            // Only the text is set here; Wizard_Load attaches the download link to this label.
            labelWersja.Text = "Wersja: " + UstawieniaGlobalne.Wersja;

            this.demo = demo;
            this.nip = nip;

            // The check runs after demo and nip are stored but before any ERP connection is
            // opened, so a missing profile aborts construction without starting the helper.
            if (profilUruchomienia == null)
                throw new Exception("Nie wybrano żadnego profilu uruchomieniowego");

            

            // Replaces the global helper; all other handlers in this class reach the ERP only
            // through this shared instance.
            UstawieniaGlobalne.ERPHelper = new NormeTor.NormeTorCore();
            // Starts the ERP session with the profile's server, database, authentication mode,
            // login and operator credentials.
            UstawieniaGlobalne.ERPHelper.Uruchom(profilUruchomienia.UstawieniaAutomatyczne, profilUruchomienia.SQL_Server, profilUruchomienia.SQL_Baza, profilUruchomienia.SQL_Autentykacja, profilUruchomienia.SQL_User, profilUruchomienia.SQL_Pass, profilUruchomienia.Sub_Operator, profilUruchomienia.Sub_Pass);

            try
            {
                // Appends the open entity name, its version and the operator name to the title; if
                // any of them cannot be read, the title keeps its designer text.
                this.Text += " - " + UstawieniaGlobalne.ERPHelper.Sub.PodmiotNazwa + " [" + UstawieniaGlobalne.ERPHelper.Sub.Wersja + "], " + UstawieniaGlobalne.ERPHelper.Sub.OperatorNazwa;
            }
            catch (Exception) { }
        }

        private async void WyslijLog()
        {
            // Wyślij loga na serwer:
            string ip = "nie pobrano";

            try
            {
                ip = await Task.Run(() => UstawieniaGlobalne.ApiZenrilor.GetPublicIP());
            }
            catch
            {
                // Uzyskaj lokalny adres IPv4 komputera
                IPAddress ipv4 = Dns.GetHostEntry(Dns.GetHostName()).AddressList.Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).FirstOrDefault();
                
                    if (ipv4 != null)
                        ip = ipv4.ToString();
            }

            try
            {
                var host = Dns.GetHostEntry(Dns.GetHostName());
                var podmiot = UstawieniaGlobalne.ERPHelper.PobierzNazwePodmiotu();

                // Dodaj do loga NIP aktualnej bazy, tylko wtedy, gdy jest różny od tego, który podaliśmy na starcie, np. można mieć podpiętą na jednym serwerze bazę produkcyjną i testową pod zupełnie inny NIP.
                try
                {
                    var nipAktualnejBazy = UstawieniaGlobalne.ERPHelper.Sub.DanePodmiotu.NIP;
                    var nip1 = UstawieniaGlobalne.ApiZenrilor.FormatujNip(nipAktualnejBazy);
                    var nip2 = UstawieniaGlobalne.ApiZenrilor.FormatujNip(this.nip);
                    if (nip1 != nip2)
                        podmiot += "("+nipAktualnejBazy+")";
                }
                catch { }

                await Task.Run(() => UstawieniaGlobalne.ApiZenrilor.WyslijLog(UstawieniaGlobalne.Pobierz_DaneDodatku().Symbol, nip, UstawieniaGlobalne.Wersja, ip, host.HostName, podmiot));
            }
            catch { }
        }

        /// <summary>
        /// Runs once before the form is shown: first the licence mode, then the scheme list, the
        /// log column, the saved settings and finally the last used scheme.
        /// </summary>
        private void Wizard_Load(object sender, EventArgs e)
        {
            if (demo)
            {
                // Demo mode only warns and shows the buy link; the limits themselves are applied
                // inside Importer.Importuj through the demo flag.
                MessageBox.Show("Program działa w wersji demo. \n\nTo znaczy, że można importować do 10 zamówień i 3 pozycji z plików. \nJeśli chcesz skorzystać z pełnej funkcjonalności - musisz zakupić licencję.", "Wersja demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                linkLabelKup.Visible = true;
            }
            else
            {
                // Hyphens are removed before the comparison, so for example "123-456-78-90"
                // becomes "1234567890".
                nip = nip.Replace("-", string.Empty);

                // CzyPoprawnyNIP compares the given number with the entity open in the ERP; a
                // mismatch shows the entity's own number and ends the process.
                if (!UstawieniaGlobalne.ERPHelper.CzyPoprawnyNIP(nip))
                {
                    MessageBox.Show("Podany NIP (" + nip + ") nie odpowiada numerowi NIP wybranego podmiotu w Subiekcie GT (" + UstawieniaGlobalne.ERPHelper.Sub.DanePodmiotu.NIP + ").\n\nAby skorzystaj z wersji demonstracyjnej wpisz \"demo\" w pola NIP i Klucz.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Ends the whole process with exit code 0 from inside Load, so the window
                    // never appears.
                    Environment.Exit(0);
                }

                linkLabelKup.Visible = false;
            }

            // Binds the combo box to the schemes on disk; it sets UI_Ladowanie itself and clears
            // it again when done.
            WczytajSchematy();

            // Set again because WczytajSchematy cleared it; restoring checkboxes below raises
            // their change events, and this flag stops UI_ZapiszUstawieniaUsera from writing
            // half-restored values back to the settings.
            UI_Ladowanie = true;
            // The list view has no header, so one column is added here sized to the list width
            // minus 15 pixels to leave room for the scroll bar.
            listViewLogi.Columns.Add(new ColumnHeader() { Width = listViewLogi.Width - 15 });
            // Restoring a checked auto-import box still runs checkBoxTimer_CheckedChanged, so the
            // countdown timer starts at load when that setting was saved as on.
            UI_WczytajUstawieniaUsera();

            // The link data is filled, but labelWersja_LinkClicked opens
            // UstawieniaGlobalne.LinkPobierz directly and does not read it.
            LinkLabel.Link link = new LinkLabel.Link();
            link.LinkData = UstawieniaGlobalne.LinkPobierz;
            labelWersja.Links.Add(link);

            try
            {
                // The last scheme is found by name in a fresh read of the folder; its index
                // matches the bound list because both come from the same file listing.
                if (!string.IsNullOrWhiteSpace(Settings.Default.UI_OstatniSchemat))
                {
                    List<SchematImportu> ZapisaneSchematy = this.PobierzZapisaneSchematy();
                    // FindIndex returns -1 for a name that no longer exists, which clears the
                    // selection and makes ZaladujWybranySchemat set the selected scheme to null.
                    this.comboBoxSchematy.SelectedIndex = ZapisaneSchematy.FindIndex(s => s.Nazwa == Settings.Default.UI_OstatniSchemat);
                    this.ZaladujWybranySchemat();
                }
            }
            catch (Exception) { }
            // From here on, control changes save settings and combo box changes reload the scheme.
            UI_Ladowanie = false;
        }

        /// <summary>
        /// Serves as both start and stop button; a null sender means the call comes from
        /// timer1_Tick, and every message then goes to the log instead of a dialog.
        /// </summary>
        private void buttonImportuj_Click(object sender, EventArgs e)
        {
            // Jeżeli klik następuje podczas importu, to interpretujmy to jak przerwanie importu.
            if (bgWorkerImportuj.IsBusy || bgWorkerImportuj.CancellationPending)
            {
                // CancelAsync only raises CancellationPending; the import stops when
                // Importer.Importuj checks the worker it received in DoWork.
                bgWorkerImportuj.CancelAsync();
                return;
            }

            // An import needs a selected scheme; otherwise the branch below only explains why
            // nothing started.
            if (WybranySchematImportu != null)
            {
                try
                {
                    // Copies the options into UstawieniaImportera first, because
                    // RunWorkerCompleted and UsunPliki read them from there after the worker ends.
                    PobierzUstawieniaImportu();

                    // The licence is checked before every import; a failed check does not stop the
                    // run but switches it to demo mode.
                    if (!UstawieniaGlobalne.CzyWaznaLicencja(nip))
                    {
                        // The demo flag set here is the one DoWork passes to Importer.Importuj.
                        demo = true;
                        this.linkLabelKup.Visible = true;

                        if (sender != null)
                        {
                            MessageBox.Show("Nie udało się pobrać danych licencji. Być może w trakcie działania programu licencja właśnie wygasła lub nastąpił problem z połączeniem internetowym lub chwilowo nie działa serwer licencji.\n\nProgram przechodzi w tryb demo. Jeżeli posiadasz aktywną licencję, uruchom program ponownie i sprawdź status licencji.", "Błąd licencji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            this.DodajLog(new WiadomoscLoga("Nie udało się pobrać danych licencji. Być może w trakcie działania programu licencja właśnie wygasła lub nastąpił problem z połączeniem internetowym lub chwilowo nie działa serwer licencji", ERodzajInfo.B_Niepoprawna));
                        }
                    }
                    else
                    {
                        // A valid licence turns full mode back on even if an earlier check had
                        // switched to demo.
                        demo = false;
                        this.linkLabelKup.Visible = false;
                    }

                    // Stopped so no timed import can fire while this one runs; RunWorkerCompleted
                    // or the catch below turns it back on when auto-import is enabled.
                    timer1.Enabled = false;
                    // Null sender makes the reload report errors to the log; it rebuilds Importer
                    // from the selected scheme and leaves it null on failure, in which case it
                    // also restarts the timer itself.
                    this.buttonWczytajSchemat_Click(null, null);


                    // With no Importer the worker is not started and the button keeps its normal
                    // text.
                    if (Importer != null)
                    {
                        // Disables scheme and log controls for the run, while the import button
                        // stays enabled so it can act as the stop button.
                        UI_ZmienStan(false);
                        this.buttonImportuj.Text = "Zatrzymaj";

                        // DoWork reads the static Importer built just above.
                        bgWorkerImportuj.RunWorkerAsync();
                    }
                }
                catch (Exception exc)
                {
                    // A manual click shows a dialog; a timed call only logs, so an unattended run
                    // never blocks on a message box.
                    if (sender != null)
                    {
                        MessageBox.Show("Błąd wczytywania pliku:\n\n" + exc.Message, "Błąd pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        this.DodajLog(new WiadomoscLoga("Błąd wczytywania pliku:" + exc.Message, ERodzajInfo.A_Krytyczna));
                    }
                    // Restores the controls, since the worker was not started and
                    // RunWorkerCompleted will not run.
                    UI_ZmienStan(true);

                    // Reads the setting copied by PobierzUstawieniaImportu at the start of this
                    // method.
                    if (UstawieniaImportera.AutoImport)
                        timer1.Enabled = true;
                }
            }
            else
            {
                // An empty combo box means no scheme exists at all; a filled one with no selection
                // gets a different message.
                if (this.comboBoxSchematy.Items == null || this.comboBoxSchematy.Items.Count == 0)
                {
                    if (sender != null)
                    {
                        MessageBox.Show("Nie utworzono żadnego schematu importu. Kliknij w przycisk \"Utwórz schemat\", aby za pomocą kreatora dodać nowy schemat.");
                    }
                    else
                    {
                        this.DodajLog(new WiadomoscLoga("Nie utworzono żadnego schematu importu. Kliknij w przycisk \"Utwórz schemat\", aby za pomocą kreatora dodać nowy schemat.", ERodzajInfo.A_Krytyczna));
                    }
                }
                else
                {
                    if (sender != null)
                    {
                        MessageBox.Show("Nie wybrano żadnego schematu.");
                    }
                    else
                    {
                        this.DodajLog(new WiadomoscLoga("Nie wybrano żadnego schematu.", ERodzajInfo.A_Krytyczna));
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no controls and sends all output through
        /// ReportProgress.
        /// </summary>
        private void bgWorkerImportuj_DoWork(object sender, DoWorkEventArgs e)
        {
            // Gives the importer the worker so it can report progress and see a cancel request
            // from the import button.
            Importer.Worker = bgWorkerImportuj;

            try
            {
                // Uses the demo flag settled by the licence check in buttonImportuj_Click.
                Importer.Importuj(demo);
            }
            catch (Exception e1)
            {
                // An exception is reported with 0 percent, which resets the progress bar and puts
                // the message in the log on the UI thread.
                bgWorkerImportuj.ReportProgress(0, new WiadomoscLoga("Błąd podczas importu: " + e1.Message, ERodzajInfo.A_Krytyczna));
            }
        }

        /// <summary>
        /// Runs on the UI thread for every ReportProgress call from the importer or from DoWork.
        /// </summary>
        private void bgWorkerImportuj_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only 0 to 100 moves the bar, so a report with a value such as -1 can update the log
            // without touching it.
            if (e.ProgressPercentage > -1 && e.ProgressPercentage < 101)
            {
                progressBar1.Value = e.ProgressPercentage;
            }

            if (e.UserState != null)
            {
                // Any UserState that is not a WiadomoscLoga is ignored.
                WiadomoscLoga wiadomoscLoga = e.UserState as WiadomoscLoga;

                if (wiadomoscLoga != null)
                {
                    // A message with empty text adds no log row but can still update the status
                    // label below.
                    if (!string.IsNullOrEmpty(wiadomoscLoga.Wiadomosc))
                    {
                        this.DodajLog(wiadomoscLoga);
                    }

                    // For example OpisPrac "Import", WykonanaOperacja 3, SumaOperacji 10 and 30
                    // percent gives "Import 3/10 (30%)"; with WykonanaOperacja 0 the label is left
                    // as it was.
                    if (wiadomoscLoga.WykonanaOperacja > 0)
                        labelOpisPrac.Text = wiadomoscLoga.OpisPrac + " " + wiadomoscLoga.WykonanaOperacja.ToString() + "/" + wiadomoscLoga.SumaOperacji.ToString() + " (" + e.ProgressPercentage.ToString() + "%)";
                }
            }
        }

        /// <summary>
        /// Runs after a finished, failed or cancelled import alike, so clean-up and log delivery
        /// happen in every case.
        /// </summary>
        private void bgWorkerImportuj_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Gives back the controls disabled by buttonImportuj_Click.
            UI_ZmienStan(true);
            // Widens the single column to its longest entry so long log lines can be scrolled to.
            listViewLogi.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            // Restores the start label that buttonImportuj_Click replaced with the stop label.
            this.buttonImportuj.Text = "IMPORTUJ";

            // Usuń pliki jeżeli dostępny
            UsunPliki();

            // Wyślij maila z logami 
            this.WyslijLogi_Email();

            // Runs after the e-mail step, so the saved file contains the line about the sent
            // e-mail, while the e-mail does not contain the line about the saved file.
            this.WyslijLogi_Dysk();

            // Restarts the countdown only now, after the run ended, so timed imports never
            // overlap.
            if (UstawieniaImportera.AutoImport)
                timer1.Enabled = true;
        }

        /// <summary>
        /// Ustawia właściwości klasy UstawieniaImportera według ustawień wybranych w oknie.
        /// </summary>
        private void PobierzUstawieniaImportu()
        {
            // Read from the controls at each import, so options changed since the last run take
            // effect for this one.
            UstawieniaImportera.AutoImport = checkBoxAutoImport.Checked;
            // The cast cannot overflow: the control's maximum of 99999999 fits in an int.
            UstawieniaImportera.AutoImportCoMinut = (int)numericUpDownAutoImport.Value;

            UstawieniaImportera.Logi_Dysk = checkBoxLogi_ZapisujDysk.Checked;
            UstawieniaImportera.Logi_Dysk_Sciezka = textBoxLogi_Sciezka.Text;
            UstawieniaImportera.Logi_Email = checkBoxLogi_WysylajEmail.Checked;
            UstawieniaImportera.Logi_Email_Adres = textBoxLogi_Email.Text;

            UstawieniaImportera.UsuwajPlikiPoImporcie = checkBoxUsuwajPoImporcie.Checked;
        }

        /// <summary>
        /// Służy do zmiany wyglądu przycisków w zależności od tego czy program aktualnie wykonuje jakąś operację czy nie.
        /// </summary>
        /// <param name="status">Określa czy przyciski mają być włączone, czy wyłączone.</param>
        private void UI_ZmienStan(bool status)
        {
            // The auto-import checkbox, its minute field and the duplicate button are not in this
            // list and stay usable during an import.
            comboBoxSchematy.Enabled = status;
            buttonWczytajSchemat.Enabled = status;
            buttonUtworzSchemat.Enabled = status;
            buttonEdytujSchemat.Enabled = status;
            buttonUsunSchemat.Enabled = status;

            checkBoxUsuwajPoImporcie.Enabled = status;
            checkBoxLogi_WysylajEmail.Enabled = status;
            checkBoxLogi_ZapisujDysk.Enabled = status;
            buttonLogi_Przegladaj.Enabled = status;
            buttonUstawieniaSmtp.Enabled = status;
        }

        /// <summary>
        /// Służy do wczytywania zapisanych ustawień użytkownika
        /// </summary>
        private void UI_WczytajUstawieniaUsera()
        {
            // One try covers all assignments, so the first failure skips every setting after it.
            try
            {
                checkBoxAutoImport.Checked = Settings.Default.UI_AutoImport;
                // Assigning a value outside the control's range 0 to 99999999 throws, which skips
                // the log and delete options below.
                numericUpDownAutoImport.Value = Settings.Default.UI_AutoImportCoMinut;

                checkBoxLogi_ZapisujDysk.Checked = Settings.Default.UI_Logi_Dysk;
                textBoxLogi_Sciezka.Text = Settings.Default.UI_Logi_Dysk_Sciezka;
                checkBoxLogi_WysylajEmail.Checked = Settings.Default.UI_Logi_Email;
                textBoxLogi_Email.Text = Settings.Default.UI_Logi_Email_Adres;

                checkBoxUsuwajPoImporcie.Checked = Settings.Default.UI_UsuwajPlikiPoImporcie;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Służy do zapisywania wybranych przez użytkownika ustawień.
        /// </summary>
        private void UI_ZapiszUstawieniaUsera()
        {
            // Called from every option change handler; skipped while UI_Ladowanie is true so
            // programmatic updates are not saved.
            if (!UI_Ladowanie)
            {
                try
                {
                    Settings.Default.UI_AutoImport = checkBoxAutoImport.Checked;
                    Settings.Default.UI_AutoImportCoMinut = (int)numericUpDownAutoImport.Value;

                    Settings.Default.UI_Logi_Dysk = checkBoxLogi_ZapisujDysk.Checked;
                    Settings.Default.UI_Logi_Dysk_Sciezka = textBoxLogi_Sciezka.Text;
                    Settings.Default.UI_Logi_Email = checkBoxLogi_WysylajEmail.Checked;
                    Settings.Default.UI_Logi_Email_Adres = textBoxLogi_Email.Text;

                    Settings.Default.UI_UsuwajPlikiPoImporcie = checkBoxUsuwajPoImporcie.Checked;
                    // Stores null when no scheme is selected, so the next start restores no
                    // scheme.
                    Settings.Default.UI_OstatniSchemat = WybranySchematImportu?.Nazwa;

                    // Writes the user settings file on every single change.
                    Settings.Default.Save();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Służy do usuwania plików w zależności od ustawień.
        /// </summary>
        private void UsunPliki()
        {
            // Runs only when the delete option is on and the importer left a list of files; the
            // list itself is filled inside Importer.
            if (UstawieniaImportera.UsuwajPlikiPoImporcie && Importer != null && Importer.PlikiDoUsuniecia != null)
            {
                for (int i = 0; i < Importer.PlikiDoUsuniecia.Count; i++)
                {
                    // Usuwanie plików lokalnie
                    if (Importer.Schemat.DanePolaczeniaFTP == null)
                    {
                        // Local or FTP removal is chosen per file by whether the scheme has FTP
                        // connection data.
                        try
                        {
                            File.Delete(Importer.PlikiDoUsuniecia[i]);
                            // A successful deletion is logged at the orange level.
                            this.DodajLog(new WiadomoscLoga("Usunięto plik " + Importer.PlikiDoUsuniecia[i], ERodzajInfo.B_Niepoprawna));

                        }
                        catch (Exception e)
                        {
                            this.DodajLog(new WiadomoscLoga("Błąd podczas usuwania pliku " + Importer.PlikiDoUsuniecia[i] + ": " + e.Message, ERodzajInfo.A_Krytyczna));
                        }
                    }
                    else // Usuwanie zdalnie
                    {
                        try
                        {
                            // Only the file name is passed to the FTP object, because the list
                            // holds local paths.
                            string NazwaPliku = Path.GetFileName(Importer.PlikiDoUsuniecia[i]);
                            Importer.Schemat.DanePolaczeniaFTP.UsunPlik(NazwaPliku);
                            this.DodajLog(new WiadomoscLoga("Usunięto plik z serwera FTP: " + NazwaPliku, ERodzajInfo.B_Niepoprawna));
                        }
                        catch (Exception e)
                        {
                            // A failed file is logged and the loop carries on with the next one.
                            this.DodajLog(new WiadomoscLoga("Błąd podczas usuwania pliku z serwera FTP: " + Importer.PlikiDoUsuniecia[i] + ": " + e.Message, ERodzajInfo.A_Krytyczna));
                        }
                    }
                }
            }

            // Jeżeli importer korzystał z FTP, to wyczyść dane tymczasowe FTP
            if (Importer != null && Importer.Schemat.DanePolaczeniaFTP != null)
            {
                try
                {
                    // A failure to clear the temporary data is ignored.
                    Importer.Schemat.DanePolaczeniaFTP.WyczyscTemp();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Służy do wysyłania logów na zadeklarowany adres e-mail (pod warunkiem włączenia danej opcji).
        /// </summary>
        private void WyslijLogi_Email()
        {
            // Needs both the option and a non-blank address; the text box holds a sample address
            // by default.
            if (UstawieniaImportera.Logi_Email && !string.IsNullOrWhiteSpace(UstawieniaImportera.Logi_Email_Adres))
            {
                try
                {
                    // Takes the whole log list, including entries from earlier runs, because the
                    // list is only emptied by its clear button or trimmed at its size cap.
                    string logi = KopiujLogi();
                    // Line breaks become <br /> tags before the text is handed to MailSender.
                    MailSender.SendMail(UstawieniaImportera.Logi_Email_Adres, "Raport z działania programu ZENRILOR - Import wielu dokumentów dla Subiekta GT", logi.Replace(Environment.NewLine, "<br />"), null);

                    this.DodajLog(new WiadomoscLoga("Wysłano logi na e-mail " + UstawieniaImportera.Logi_Email_Adres, ERodzajInfo.C_UwagaPobrane));
                }
                catch (Exception e)
                {
                    // A sending failure is only logged and does not stop the disk step that
                    // follows.
                    this.DodajLog(new WiadomoscLoga("Błąd podczas wysyłania logów na e-mail " + UstawieniaImportera.Logi_Email_Adres + ": " + e.Message, ERodzajInfo.A_Krytyczna));
                }
            }
        }

        /// <summary>
        /// Służy do zapisywania logów na dysku jeżeli włączona została dana opcja)
        /// </summary>
        private void WyslijLogi_Dysk()
        {
            // Needs both the option and a non-blank folder path chosen with the browse button.
            if (UstawieniaImportera.Logi_Dysk && !string.IsNullOrWhiteSpace(UstawieniaImportera.Logi_Dysk_Sciezka))
            {
                try
                {
                    // Creates the folder and any missing parents; an existing folder is left as it
                    // is.
                    Directory.CreateDirectory(UstawieniaImportera.Logi_Dysk_Sciezka);

                    string logi = KopiujLogi();

                    // The second argument false means overwrite, so logi.txt holds only the log as
                    // it stood after the latest import.
                    using (StreamWriter sw = new StreamWriter(UstawieniaImportera.Logi_Dysk_Sciezka + "\\logi.txt", false))
                    {
                        sw.Write(logi);
                    }

                    // Added after the file is written, so this line appears only in the next save.
                    this.DodajLog(new WiadomoscLoga("Zapisano logi na dysk", ERodzajInfo.C_UwagaPobrane));
                }
                catch (Exception e)
                {
                    this.DodajLog(new WiadomoscLoga("Błąd podczas zapisywania logów na dysk: " + e.Message, ERodzajInfo.A_Krytyczna));
                }
            }
        }

        /// <summary>
        /// Służy do wczytywania zapisanych schematów importu i ustawianiu ich jako źródło danych ComboBoxaSchematy.
        /// </summary>
        private void WczytajSchematy()
        {
            // Does nothing when the scheme folder is missing, so the combo box keeps its old
            // contents.
            try
            {
                if (Directory.Exists(UstawieniaGlobalne.FolderSchematow))
                {
                    // Also picks the first loaded scheme as the selected one when none was
                    // selected before.
                    List<SchematImportu> schematImportu = this.PobierzZapisaneSchematy();

                    // Binding a new DataSource raises SelectedIndexChanged, and this flag makes
                    // that handler skip the reload and settings save.
                    UI_Ladowanie = true;
                    this.comboBoxSchematy.DataSource = schematImportu;
                    this.comboBoxSchematy.DisplayMember = "Nazwa";

                    if (WybranySchematImportu != null)
                    {
                        // Keeps the same scheme selected by name after a reload; a name not found
                        // gives -1 and clears the selection.
                        this.comboBoxSchematy.SelectedIndex = schematImportu.FindIndex(s => s.Nazwa == WybranySchematImportu.Nazwa);
                    }

                    // Publishes the names of all loaded schemes through UstawieniaGlobalne.
                    UstawieniaGlobalne.NazwySchematow = schematImportu.Select(x => x.Nazwa).ToList();
                    UI_Ladowanie = false;
                }
            }
            catch (Exception e)
            {
                // Cleared here too, because an error inside the try would otherwise leave change
                // events blocked for good.
                UI_Ladowanie = false;
                MessageBox.Show("Błąd podczas wczytywania schematów:\n\n" + e.Message, "Błąd wczytywania schematów", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Służy do pobierania i wczytywania zapisanych schematów importu z plików na urządzeniu.
        /// </summary>
        private List<SchematImportu> PobierzZapisaneSchematy()
        {
            // Every file in the folder is read, whatever its extension; the folder must exist,
            // which WczytajSchematy checks before calling.
            List<string> schematyDoWczytania_SciezkiDoPlikow = Directory.GetFiles(UstawieniaGlobalne.FolderSchematow).ToList();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(SchematImportu));
            List<SchematImportu> schematyDoWczytania_Obiekty = new List<SchematImportu>();

            for (int i = 0; i < schematyDoWczytania_SciezkiDoPlikow.Count; i++)
            {
                try
                {
                    using (FileStream fs = new FileStream(schematyDoWczytania_SciezkiDoPlikow[i], FileMode.Open, FileAccess.Read))
                    {
                        // A file that does not deserialise is reported and skipped, and the other
                        // files still load.
                        SchematImportu tworzonySchemat = (SchematImportu)xmlSerializer.Deserialize(fs);
                        schematyDoWczytania_Obiekty.Add(tworzonySchemat);

                        // After a delete has set the selection to null, this makes the first
                        // scheme read the new selection.
                        if (WybranySchematImportu == null)
                            WybranySchematImportu = tworzonySchemat;
                    }
                }
                catch (Exception e)
                {
                    // Each unreadable file opens its own dialog, so callers that run this
                    // repeatedly show the same errors again.
                    MessageBox.Show("Błąd podczas wczytywania scheamtu: " + schematyDoWczytania_SciezkiDoPlikow[i] + "\n\n" + e.Message, "Błąd odczytu schematu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return schematyDoWczytania_Obiekty;
        }

        /// <summary>
        /// Służy do dodawania do Listview loga i wybierania odpowiedniego koloru w zależności od typu loga.
        /// </summary>
        /// <param name="log">Informacja dla użytkownika.</param>
        public void DodajLog(WiadomoscLoga log)
        {
            // Touches the list view directly, so it must run on the UI thread; worker code reaches
            // it through ReportProgress.
            ListViewItem item = new ListViewItem();
            // The time stamp uses the current culture's format.
            item.Text = DateTime.Now.ToString() + " - " + log.Wiadomosc;

            // Critical rows are dark red, invalid ones orange, fetched notes green and sent notes
            // bold black.
            switch (log.RodzajInfo)
            {
                case ERodzajInfo.A_Krytyczna:
                    item.BackColor = Color.DarkRed;
                    item.ForeColor = Color.White;
                    break;
                case ERodzajInfo.B_Niepoprawna:
                    item.BackColor = Color.DarkOrange;
                    item.ForeColor = Color.White;
                    break;
                case ERodzajInfo.C_UwagaPobrane:
                    item.BackColor = Color.DarkGreen;
                    item.ForeColor = Color.White;
                    break;
                case ERodzajInfo.D_UwagaWyslane:
                    item.BackColor = Color.Transparent;
                    item.ForeColor = Color.Black;
                    item.Font = new Font(listViewLogi.Font, FontStyle.Bold);
                    break;
            }

            // Keeps the list bounded: at 10001 rows the oldest is removed before adding, so it
            // never holds more than 10001.
            if (this.listViewLogi.Items.Count > 10000)
            {
                this.listViewLogi.Items.RemoveAt(0);
            }

            // Scrolls the list so the newest entry is visible.
            this.listViewLogi.Items.Add(item).EnsureVisible();
        }

        /// <summary>
        /// Służy do zebrania wszystkich logów z listViewLogi i połączenia ich w jeden string.
        /// </summary>
        private string KopiujLogi()
        {
            // Builds the text used by the clipboard, e-mail and disk log outputs.
            string wynik = "";

            foreach (ListViewItem item in listViewLogi.Items)
            {
                // Only the first column exists, so each row contributes its full time-stamped text
                // followed by a line break.
                wynik += item.SubItems[0].Text + Environment.NewLine;
            }

            return wynik;
        }

        /// <summary>
        /// Służy do wczytywania danych ze schematu.
        /// </summary>
        private void buttonWczytajSchemat_Click(object sender, EventArgs e)
        {
            // Cleared first, so after any failure below Importer is null and buttonImportuj_Click
            // will not start the worker.
            Importer = null;

            if (WybranySchematImportu != null)
            {
                try
                {
                    // Reset before loading so a failure leaves the count at 0.
                    this.labelWczytanychDokumentow.Text = "0";

                    // Called on the UI thread, Invoke runs this block at once and in order, before
                    // the Importer is built.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.DodajLog(new WiadomoscLoga("Rozpoczęto wczytywanie danych z wybranego schematu", ERodzajInfo.D_UwagaWyslane));
                        this.labelOpisPrac.Text = "Wyczytwanie dokumentów z wybranego schematu...";
                    }));

                    Importer = new Importer(WybranySchematImportu);
                    // Wczytaj returns the number of documents read, which is shown in the label.
                    this.labelWczytanychDokumentow.Text = Importer.Wczytaj().ToString();

                    // The count in the message is read back from the label just set.
                    this.DodajLog(new WiadomoscLoga("Wczytano " + this.labelWczytanychDokumentow.Text + " dokumentów ze schematu " + WybranySchematImportu.Nazwa, ERodzajInfo.D_UwagaWyslane));
                }
                catch (Exception exc)
                {
                    Importer = null;
                    if (sender != null)
                    {
                        MessageBox.Show("Błąd podczas wczytywania danych z wybranego schematu:\n\n" + exc.Message, "Błąd wczytywania danych ze schematu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        this.DodajLog(new WiadomoscLoga("Błąd podczas wczytywania danych z wybranego schematu:\n\n" + exc.Message, ERodzajInfo.A_Krytyczna));
                    }

                    // buttonImportuj_Click stopped the timer before calling here; without this the
                    // timed import would stay off after a load error.
                    if (UstawieniaImportera.AutoImport)
                        timer1.Enabled = true;
                }

                // Cleared in both the success and the error path.
                this.labelOpisPrac.Text = "";
            }
            else
            {
                // When called with a null sender neither message is shown and nothing is logged.
                if (this.comboBoxSchematy.Items == null || this.comboBoxSchematy.Items.Count == 0)
                {
                    if (sender != null)
                    {
                        MessageBox.Show("Nie utworzono żadnego schematu importu. Kliknij w przycisk \"Utwórz schemat\", aby za pomocą kreatora dodać nowy schemat.");
                    }
                }
                else
                {
                    if (sender != null)
                    {
                        MessageBox.Show("Nie wybrano żadnego schematu.", "Nie wybrano schematu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Służy do wyświetlania kreatora tworzenia schematu importu.
        /// </summary>
        private void buttonUtworzSchemat_Click(object sender, EventArgs e)
        {
            // After OK the new scheme becomes the selected one, and WczytajSchematy then finds it
            // in the list by name.
            using (FormSchematImportu form = new FormSchematImportu())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    WybranySchematImportu = form.tworzonySchemat;
                }
            }

            // Reloaded even when the dialog was cancelled.
            WczytajSchematy();

            if (comboBoxSchematy.Items.Count > 0)
            {
                // Syncs the static selection with whatever the combo box now shows.
                ZaladujWybranySchemat();
            }

            // Saves the options, including the name of the scheme now selected.
            UI_ZapiszUstawieniaUsera();
        }

        /// <summary>
        /// Służy do wyświetlania okna edycji schematu
        /// </summary>
        private void buttonEdytujSchemat_Click(object sender, EventArgs e)
        {
            if (WybranySchematImportu != null)
            {
                try
                {
                    // The scheme is read again from disk, so the editor gets the stored copy
                    // rather than the object held in memory.
                    List<SchematImportu> schematImportu = this.PobierzZapisaneSchematy();
                    // FirstOrDefault yields null when no stored scheme has that name, and the form
                    // then receives null.
                    SchematImportu schematDoEdycji = schematImportu.Where(x => x.Nazwa == WybranySchematImportu.Nazwa).FirstOrDefault();

                    using (FormSchematImportu form = new FormSchematImportu(schematDoEdycji))
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // The edited scheme is selected, and WczytajSchematy keeps it selected
                            // by name.
                            WybranySchematImportu = form.tworzonySchemat;
                            this.WczytajSchematy();

                            if (comboBoxSchematy.Items.Count > 0)
                            {
                                ZaladujWybranySchemat();
                            }
                        }
                        else
                        {
                            // On cancel the selection is taken back from the combo box, dropping
                            // anything the form may have changed.
                            ZaladujWybranySchemat();
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
        }

        /// <summary>
        /// Służy do usuwania schematu.
        /// </summary>
        private void buttonUsunSchemat_Click(object sender, EventArgs e)
        {
            if (WybranySchematImportu != null)
            {
                try
                {
                    // Nothing is deleted unless the user answers Yes.
                    if (MessageBox.Show("Czy na pewno chcesz usunąć ten schemat?", "Czy na pewno usunąć?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // The editor saves a scheme under its raw name, import from file under the
                        // name passed through CzyscDlaNazwyPliku; the file that exists is deleted.
                        string plikSchematu = UstawieniaGlobalne.FolderSchematow + WybranySchematImportu.Nazwa + ".xml";
                        File.Delete(File.Exists(plikSchematu) ? plikSchematu : UstawieniaGlobalne.FolderSchematow + WybranySchematImportu.Nazwa.CzyscDlaNazwyPliku() + ".xml");

                        // Cleared before the reload, so PobierzZapisaneSchematy selects the first
                        // remaining scheme, or none if the folder is empty.
                        WybranySchematImportu = null;
                        this.WczytajSchematy();
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Bład podczas usuwania:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Powielenie schematu
        /// </summary>
        private void buttonPowielSchemat_Click(object sender, EventArgs e)
        {
            if (WybranySchematImportu != null)
            {
                try
                {
                    using (FormPodajNazwe form = new FormPodajNazwe(WybranySchematImportu.Nazwa))
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            List<SchematImportu> istniejace = PobierzZapisaneSchematy();

                            // The name check ignores letter case, so "Orders" and "orders" count
                            // as the same scheme.
                            if (istniejace.Any(x => x.Nazwa.ToLower() == form.textBox1.Text.ToLower()))
                            {
                                MessageBox.Show("Schemat o podanej nazwie już istnieje. Wpisz inną nazwę.", "Wpisz inną nazwę schematu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                // A new object is filled from the selected scheme and only then
                                // renamed, so the selected scheme keeps its name.
                                SchematImportu noweDane = new SchematImportu();
                                noweDane.WypelnijNaPodstawie(WybranySchematImportu);
                                noweDane.Nazwa = form.textBox1.Text;

                                try
                                {
                                    // The file name is built from the name exactly as typed, in
                                    // the same way the editor saves schemes.
                                    string nazwaPliku = UstawieniaGlobalne.FolderSchematow + noweDane.Nazwa + ".xml";
                                    XmlSerializer x = new XmlSerializer(typeof(SchematImportu));
                                    // Creates the scheme folder if it does not yet exist.
                                    Directory.CreateDirectory(Path.GetDirectoryName(nazwaPliku));

                                    // FileMode.Create would replace an existing file; the
                                    // case-insensitive check above has already rejected a name in
                                    // use.
                                    using (FileStream fs = new FileStream(nazwaPliku, FileMode.Create))
                                    {
                                        x.Serialize(fs, noweDane);
                                    }

                                    MessageBox.Show("Schemat został zapisany pomyślnie", "Zapisano schemat", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    // The selected scheme is unchanged, so after the reload the
                                    // original stays selected, not the copy.
                                    WczytajSchematy();
                                }
                                catch (Exception e1)
                                {
                                    // Rethrown with a prefix so the outer catch shows one error
                                    // dialog.
                                    throw new Exception("Błąd podczas zapisywania schematu: " + e1.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Wystąpił błąd:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Służy do wczytywania aktualnie wybranego schematu
        /// </summary>
        private void comboBoxSchematy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while the list is empty or while UI_Ladowanie marks a programmatic update.
            if (comboBoxSchematy.Items.Count > 0 && !UI_Ladowanie)
            {
                try
                {
                    ZaladujWybranySchemat();
                    UI_ZapiszUstawieniaUsera();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
        }

        /// <summary>
        /// Fizyczne wczytywanie aktualnie wybranego schematu
        /// </summary>
        private void ZaladujWybranySchemat()
        {
            // With no selection SelectedItem is null, so the selected scheme becomes null and
            // imports are refused until one is picked.
            WybranySchematImportu = (SchematImportu)comboBoxSchematy.SelectedItem;
            Schemat_Index = comboBoxSchematy.SelectedIndex;
        }

        /// <summary>
        /// Służy do wskazania folderu na dysku, w którym będą tworzone pliki logów.
        /// </summary>
        private void buttonLogi_Dysk_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.ShowNewFolderButton = true;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The path box is read-only and has no change handler, so the save is
                        // triggered by the explicit call below.
                        this.textBoxLogi_Sciezka.Text = dialog.SelectedPath;
                        this.UI_Kontrolka_CheckedChanged(null, null);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the download address through OtworzAdres, as labelWersja does.
            OtworzAdres(UstawieniaGlobalne.LinkPobierz);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A mailto address, which the system hands to the default mail program with the
            // subject already filled in.
            OtworzAdres("mailto:info@dodatki-erp.example?subject=W sprawie programu Subiekt GT Import wielu dokumentów");
        }

        private void linkLabelKup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OtworzAdres(UstawieniaGlobalne.LinkKup);
        }

        private void labelWersja_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OtworzAdres(UstawieniaGlobalne.LinkPobierz);
        }

        private void Wizard_Resize(object sender, EventArgs e)
        {
            // Resize can fire before Wizard_Load adds the only column, hence the count check.
            if (listViewLogi.Columns.Count > 0)
                listViewLogi.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        private void Wizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the last scheme name; any failure here is ignored so closing always goes on.
            try
            {
                Settings.Default.UI_OstatniSchemat = WybranySchematImportu.Nazwa;
                Settings.Default.Save();
            }
            catch (Exception) { }

            try
            {
                // Ends the ERP session opened in the constructor.
                UstawieniaGlobalne.ERPHelper.Zakoncz();
            }
            catch (Exception) { }

            // Ends the whole process, including a background import that may still be running.
            Environment.Exit(0);
        }

        private void labelWyslijSugestie_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed right after it closes.
            ZglosSugestieForm form = new ZglosSugestieForm(this.nip, UstawieniaGlobalne.Pobierz_DaneDodatku(), "");
            form.ShowDialog();
            form.Dispose();
        }

        private void labelZglosBlad_Click(object sender, EventArgs e)
        {
            // When the flag is set, the bug report form is never opened.
            if (this.JestNowsza)
            {
                MessageBox.Show("Aby zgłosić błąd należy najpierw zaktualizować program do najnowszej wersji.", "Zaktualizuj program", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (ZglosBladForm form = new ZglosBladForm(this.nip, UstawieniaGlobalne.Pobierz_DaneDodatku(), ""))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Służy do włączania panelu z ustawieniami e-mail, gdy zaznaczony jest checkBox.
        /// </summary>
        private void checkBoxLogi_WysylajEmail_CheckedChanged(object sender, EventArgs e)
        {
            // The address box and SMTP button are usable only while the option is on.
            groupBoxLogi_AdresEmail.Enabled = checkBoxLogi_WysylajEmail.Checked;
            UI_Kontrolka_CheckedChanged(null, null);

            // Warns only when switching the option on; this also runs at startup if the saved
            // setting is on and no mail server is configured.
            if(checkBoxLogi_WysylajEmail.Checked && !MailSender.IsConfigured())
            {
                MessageBox.Show("Należy skonfigurować ustawienia serwera poczty, aby wysyłka maili z logami była możliwa.\n\nW tym celu należy kliknąć przycisk \"Ustawienia\" i wprowadzić prawidłowe dane swojego konta pocztowego.", "Skonfiguruj dane poczty", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void checkBoxLogi_ZapisujDysk_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxLogi_Dysk.Enabled = checkBoxLogi_ZapisujDysk.Checked;
            UI_Kontrolka_CheckedChanged(null, null);
        }

        /// <summary>
        /// Turning auto-import on or off also starts or stops the timer and resets the second
        /// counter, so every enable begins a full interval. While an import runs the timer stays
        /// off, and RunWorkerCompleted starts it when auto-import is on.
        /// </summary>
        private void checkBoxTimer_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxTimer.Enabled = checkBoxAutoImport.Checked;
            // Written straight to UstawieniaImportera so RunWorkerCompleted and the error paths
            // see the change at once, without waiting for the next PobierzUstawieniaImportu.
            UstawieniaImportera.AutoImport = checkBoxAutoImport.Checked;
            timer1.Enabled = checkBoxAutoImport.Checked && !bgWorkerImportuj.IsBusy;
            SekundUplynelo = 0;

            UI_Kontrolka_CheckedChanged(null, null);
        }

        private void eksportujDokumentyZSGTDoXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stays null unless the user confirms a warehouse, and no export is offered in that
            // case.
            NormeTor.Magazyn wybranyMagazyn = null;
            try
            {
                // Wybor magazynu
                using (var form = new FormWyborMagazynu(UstawieniaGlobalne.ERPHelper.Magazyny()))
                {
                    // The form receives the ERP warehouse list and exposes the chosen entry
                    // through its wybrany field.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Wybrany magazyn
                        wybranyMagazyn = form.wybrany;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Błąd podczas wybierania magazynu:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (wybranyMagazyn != null)
            {
                try
                {
                    using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                    {
                        dialog.ShowNewFolderButton = true;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // The chosen folder is passed to the export form as its target.
                            var sciezka = dialog.SelectedPath;

                            // Zapamietanie poprzedniego magazynu
                            int poprzedniMagazyn = UstawieniaGlobalne.ERPHelper.Sub.MagazynId;

                            // Ustawienie nowego
                            UstawieniaGlobalne.ERPHelper.Sub.MagazynId = wybranyMagazyn.Id;

                            // The try/finally puts the previous warehouse id back even if the
                            // export form throws, so the ERP session returns to its earlier
                            // warehouse.
                            try
                            {
                                // Pokazanie okna eksportu
                                using (var form = new FormEksportDokumentow(sciezka))
                                {
                                    form.ShowDialog();
                                }
                            }
                            finally
                            {
                                // Przywrocenie magazynu na poczatek operacji
                                UstawieniaGlobalne.ERPHelper.Sub.MagazynId = poprzedniMagazyn;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Covers the folder dialog and the export form; a failure in the warehouse
                    // choice is reported separately above.
                    MessageBox.Show("Błąd podczas eksportu plików:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void eksportujZaznaczonyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var saveFileDialog1 = new SaveFileDialog())
                {
                    saveFileDialog1.RestoreDirectory = true;
                    // Proposes the selected scheme's name as the file name.
                    saveFileDialog1.FileName = WybranySchematImportu.Nazwa ?? "";
                    saveFileDialog1.AddExtension = true;
                    saveFileDialog1.DefaultExt = "aswd";
                    // The dialog shows only .aswd files, and AddExtension appends .aswd when the
                    // user types a name without it.
                    saveFileDialog1.Filter = "Plik schematu Importera wielu dokumentów | *.aswd";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        var sciezka = saveFileDialog1.FileName;

                        XmlSerializer x = new XmlSerializer(typeof(SchematImportu));

                        // FileMode.Create replaces a file of the same name without asking.
                        using (FileStream fs = new FileStream(sciezka, FileMode.Create))
                        {
                            x.Serialize(fs, WybranySchematImportu);
                        }

                        MessageBox.Show("Zapisano pomyślnie", "Zapisano", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Błąd podczas eksportu schematu:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void eksportujWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.ShowNewFolderButton = true;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Reads all schemes from disk again, so files that fail to load are
                        // reported and left out of the export.
                        List<SchematImportu> schematImportu = this.PobierzZapisaneSchematy();

                        XmlSerializer x = new XmlSerializer(typeof(SchematImportu));
                        // Creates the target folder if needed; an existing one is left as it is.
                        Directory.CreateDirectory(dialog.SelectedPath);

                        for (int i = 0; i < schematImportu.Count; i++)
                        {
                            // Each file name passes through CzyscDlaNazwyPliku, and files with the
                            // same name in the folder are replaced.
                            using (FileStream fs = new FileStream((dialog.SelectedPath + "\\" + schematImportu[i].Nazwa.CzyscDlaNazwyPliku() + ".aswd"), FileMode.Create))
                            {
                                x.Serialize(fs, schematImportu[i]);
                            }
                        }

                        MessageBox.Show("Zapisano pomyślnie", "Zapisano", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Błąd podczas eksportu schematu:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void importujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var openFileDialog1 = new OpenFileDialog())
                {
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.Multiselect = true;
                    openFileDialog1.Filter = "Pliki schematu Importera wielu dokumentów | *.aswd";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(SchematImportu));

                        // Files are handled in order, and an error stops the loop with earlier
                        // files already copied into the scheme folder.
                        for (int i = 0; i < openFileDialog1.FileNames.Count(); i++)
                        {
                            SchematImportu importowany = null;
                            string sciezkaPlikuDocelowego = "";

                            using (FileStream fs = new FileStream(openFileDialog1.FileNames[i], FileMode.Open, FileAccess.Read))
                            {
                                importowany = (SchematImportu)xs.Deserialize(fs);
                                // Imported schemes are stored under the cleaned name, which is why
                                // buttonUsunSchemat_Click also tries that form.
                                sciezkaPlikuDocelowego = UstawieniaGlobalne.FolderSchematow + importowany.Nazwa.CzyscDlaNazwyPliku() + ".xml";
                            }

                            if (importowany != null)
                            {
                                // Creates the scheme folder if it does not yet exist.
                                Directory.CreateDirectory(Path.GetDirectoryName(sciezkaPlikuDocelowego));

                                // A stored scheme with the same cleaned name is replaced.
                                using (FileStream fs = new FileStream(sciezkaPlikuDocelowego, FileMode.Create))
                                {
                                    xs.Serialize(fs, importowany);
                                }

                                // The last imported scheme becomes selected, and the reload below
                                // selects it by name.
                                WybranySchematImportu = importowany;
                            }
                        }

                        MessageBox.Show("Zaimportowano pomyślnie", "Zapisano", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        WczytajSchematy();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Błąd podczas importu schematu:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonLogiWyczysc_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing also empties what the next e-mail or disk log will contain.
                listViewLogi.Items.Clear();
            }
            catch { }
        }

        private void buttonLogiKopiuj_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty log produces an empty string, which Clipboard.SetText rejects, so the
                // catch shows its dialog.
                Clipboard.SetText(KopiujLogi());
            }
            catch (Exception exc)
            {
                MessageBox.Show("Błąd kopiowania logów:\n\n" + exc.Message);
            }
        }

        private void UI_Kontrolka_CheckedChanged(object sender, EventArgs e)
        {
            // Shared handler for the minute field, the address box, the delete option and the
            // other option controls, all of which just save the settings.
            UI_ZapiszUstawieniaUsera();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The designer sets the interval to 1000 ms, so each tick counts about one second.
                SekundUplynelo++;
                // Read on every tick, so a changed minute value applies to the countdown at once.
                int minutyMax = (int)numericUpDownAutoImport.Value;

                // With 5 minutes the import starts on tick 300; with 0 the first tick already
                // starts it.
                if (SekundUplynelo >= (minutyMax * 60))
                {
                    // Rozpoczęcie procedury importu
                    this.buttonImportuj_Click(null, null);
                    // Reset after the call; the import itself disabled the timer, so counting
                    // resumes only when RunWorkerCompleted enables it.
                    SekundUplynelo = 0;
                }

                // For example 5 minutes with 299 seconds passed gives 1 second, shown as
                // "00g:00m:01s".
                TimeSpan t = TimeSpan.FromSeconds((minutyMax * 60) - SekundUplynelo);
                // Only hours, minutes and seconds are shown, so days are dropped: 1500 minutes
                // left is displayed as 01g:00m:00s.
                labelPozostaloCzasu.Text = string.Format("{0:D2}g:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);
            }
            catch (Exception)
            {

            }
        }

        private void buttonUstawieniaSmtp_Click(object sender, EventArgs e)
        {
            // Opens the mail server settings modally; the form is disposed when it closes.
            using (FormUstawieniaSmtp form = new FormUstawieniaSmtp())
            {
                form.ShowDialog();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SuDokument doc = UstawieniaGlobalne.ERPHelper.Dokumenty.DokManager.DodajFZ();
            SuPozycje poz = doc.Pozycje;
            Towar towar = UstawieniaGlobalne.ERPHelper.Towary.TwManager.WczytajTowar("VATTEST");
            poz.Dodaj(towar.Identyfikator);
            doc.Przelicz();
            doc.Wyswietl(false);
            doc.Zamknij();
            towar.Zamknij();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Opens the web address through the same fallback helper as the link labels.
            OtworzAdres("https://www.dodatki-erp.example");
        }

        /// <summary>
        /// Otwiera adres w domyślnym programie; gdy Process.Start go nie uruchomi, przez xdg-open.
        /// </summary>
        private void OtworzAdres(string adres)
        {
            try
            {
                // Process.Start with a single string can throw Win32Exception when the address
                // cannot be opened this way, which selects the fallback below.
                Process.Start(adres);
            }
            catch (Win32Exception)
            {
                // UseShellExecute is false, so the xdg-open program itself is started with the
                // address as its argument.
                ProcessStartInfo info = new ProcessStartInfo("xdg-open") { UseShellExecute = false };
                // The quotes keep an address with spaces, such as the mailto subject, together as
                // one argument.
                info.Arguments = "\"" + adres + "\"";
                Process.Start(info);
            }
        }
    }
}
