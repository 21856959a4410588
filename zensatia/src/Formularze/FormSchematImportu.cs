/*
 * Edits one import schema in a dialog and saves it as an XML file. The constructor copies the
 * schema into the controls through WypelnijFormularz. The save button copies the controls back
 * through PrzepiszDoSchematu, then writes the file through ZapiszSchemat. Drop-down lists are
 * filled by Wypelnij, which wraps each item in an Opcja whose key re-selects the stored value;
 * Wybrana reads the chosen value back. Edits go into the passed schema object itself, before the
 * save is attempted. Only a successful save sets tworzonySchemat and the OK result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using NormeTor;
using zenrilor.PreEncjeERP;
using zensatia.Klasy;

namespace zensatia
{
    /// <summary>
    /// Tworzenie i edycja schematu importu. Po zatwierdzeniu okno samo zapisuje schemat do pliku
    /// FolderSchematow + Nazwa + ".xml", a Wizard wczytuje folder schematów ponownie.
    /// </summary>
    public partial class FormSchematImportu : Form
    {
        /// <summary>
        /// Schemat zapisany po zatwierdzeniu okna.
        /// </summary>
        public SchematImportu tworzonySchemat;

        /// <summary>
        /// Edytowany schemat; nowy obiekt dla nowego schematu.
        /// </summary>
        private readonly SchematImportu schemat;

        /// <summary>
        /// Nazwa edytowanego schematu sprzed zmian; null dla nowego schematu.
        /// </summary>
        private readonly string poprzedniaNazwa;

        /// <summary>
        /// Pozycja listy rozwijanej: wyświetlana nazwa, wartość i klucz, po którym pozycja jest
        /// odnajdywana w schemacie.
        /// </summary>
        private class Opcja
        {
            public string Nazwa;
            public object Wartosc;
            /// <summary>
            /// Compared by Equals with the key stored in the schema. It is null for the brak entry,
            /// so that entry never matches by key.
            /// </summary>
            public object Klucz;

            /// <summary>
            /// The ComboBox displays items through ToString, so this text is what the user sees.
            /// </summary>
            public override string ToString()
            {
                return Nazwa;
            }
        }

        /// <summary>
        /// Polskie nazwy wartości wyliczeń, których nazwy nie mówią same za siebie.
        /// </summary>
        private static readonly Dictionary<string, string> NazwyWartosci = new Dictionary<string, string>
        {
            { "Folder", "Folder na dysku" },
            { "PlikPerDokument", "Plik na każdy dokument (XML, EDI, EPP)" },
            { "JedenPlik_WieleDokumentow", "Jeden arkusz z wieloma dokumentami" },
            { "JedenPlik_JedenDokument", "Arkusz na każdy dokument" },
            { "DodajKartoteke", "Dodaj kartotekę towaru" },
            { "Pomijaj", "Pomiń pozycję" },
            { "DodajJakoUslugeJednorazowa", "Dodaj jako usługę jednorazową" },
            { "DodajJakoUslugaJednorazowa", "Dodaj jako usługę jednorazową" }
        };

        /// <summary>
        /// Tworzenie nowego schematu.
        /// </summary>
        public FormSchematImportu() : this(null)
        {
        }

        /// <summary>
        /// Edycja podanego schematu; null oznacza nowy schemat.
        /// </summary>
        public FormSchematImportu(SchematImportu schemat)
        {
            InitializeComponent();
            // Captured before any edit. Null marks a new schema, which makes ZapiszSchemat treat
            // every name as new and skip deleting an old file.
            poprzedniaNazwa = schemat?.Nazwa;
            this.schemat = schemat ?? new SchematImportu();
            // Tests the parameter, not the field, because the field is never null after the line
            // above.
            Text = schemat == null ? "Nowy schemat importu" : "Edycja schematu importu";
            WypelnijFormularz();
        }

        /// <summary>
        /// Sprawdza nazwę schematu i zapisuje go do FolderSchematow + Nazwa + ".xml". Odmawia pustej
        /// nazwy oraz nazwy innego istniejącego schematu (UstawieniaGlobalne.NazwySchematow) dla
        /// nowego schematu lub przy zmianie nazwy; przy zmianie nazwy usuwa plik pod starą nazwą.
        /// Zwraca komunikat odmowy albo null, gdy schemat zapisano.
        /// </summary>
        public static string ZapiszSchemat(SchematImportu schemat, string poprzedniaNazwa)
        {
            // Checked before Trim, so a name of only spaces is refused as empty.
            if (string.IsNullOrWhiteSpace(schemat.Nazwa))
            {
                return "Podaj nazwę schematu.";
            }
            // The trimmed name is written back, so the stored Nazwa and the file name match.
            schemat.Nazwa = schemat.Nazwa.Trim();

            // A change of letter case alone does not count as a new name. For example, renaming
            // "Faktury" to "faktury" skips the duplicate check, which would otherwise find the
            // schema's own entry in NazwySchematow.
            bool innaNazwa = poprzedniaNazwa == null || !string.Equals(schemat.Nazwa, poprzedniaNazwa, StringComparison.OrdinalIgnoreCase);
            if (innaNazwa && UstawieniaGlobalne.NazwySchematow.Any(n => string.Equals(n, schemat.Nazwa, StringComparison.OrdinalIgnoreCase)))
            {
                return "Schemat o nazwie \"" + schemat.Nazwa + "\" już istnieje. Wpisz inną nazwę.";
            }

            // Serializacja przed usunięciem starego pliku, aby błąd schematu niczego nie skasował.
            MemoryStream dane = new MemoryStream();
            new XmlSerializer(typeof(SchematImportu)).Serialize(dane, schemat);

            Directory.CreateDirectory(UstawieniaGlobalne.FolderSchematow);
            // This comparison is case-sensitive, unlike the duplicate check. So "Faktury" to
            // "faktury" still deletes the old file and writes the new one.
            if (poprzedniaNazwa != null && schemat.Nazwa != poprzedniaNazwa)
            {
                // Paths are built by plain concatenation, so FolderSchematow must end with a
                // directory separator.
                File.Delete(UstawieniaGlobalne.FolderSchematow + poprzedniaNazwa + ".xml");
            }
            // WriteAllBytes overwrites an existing file of the same name.
            File.WriteAllBytes(UstawieniaGlobalne.FolderSchematow + schemat.Nazwa + ".xml", dane.ToArray());
            return null;
        }

        /// <summary>
        /// Wypełnia listę rozwijaną i zaznacza pozycję o kluczu wybranyKlucz, a gdy jej nie ma,
        /// pierwszą pozycję. Pozycja brak (wartość null) jest dodawana na początku, gdy podana.
        /// </summary>
        private static void Wypelnij<T>(ComboBox lista, IEnumerable<T> pozycje, Func<T, string> nazwa, Func<T, object> klucz, object wybranyKlucz, string brak = null)
        {
            if (brak != null)
            {
                lista.Items.Add(new Opcja { Nazwa = brak });
            }
            foreach (T pozycja in pozycje)
            {
                lista.Items.Add(new Opcja { Nazwa = nazwa(pozycja), Wartosc = pozycja, Klucz = klucz(pozycja) });
            }
            if (lista.Items.Count > 0)
            {
                // FindIndex returns -1 when no key matches, and Math.Max turns that into index 0.
                // A null wybranyKlucz never matches, because null keys are skipped and
                // Equals(null) is false. So a null stored value selects the brak entry if there is
                // one, else the first real item. An empty list leaves nothing selected.
                lista.SelectedIndex = Math.Max(0, lista.Items.Cast<Opcja>().ToList().FindIndex(o => o.Klucz != null && o.Klucz.Equals(wybranyKlucz)));
            }
        }

        /// <summary>
        /// Wypełnia listę rozwijaną wartościami typu wyliczeniowego (każdą wartością raz).
        /// </summary>
        private static void WypelnijEnum<T>(ComboBox lista, object wybrany, string brak = null)
        {
            // Enum.GetValues lists a value once per alias name; Distinct keeps one item per value.
            // The key is the boxed value itself, so a stored enum matches by Equals. A null
            // nullable enum selects brak.
            Wypelnij(lista, Enum.GetValues(typeof(T)).Cast<T>().Distinct(), x => NazwyWartosci.TryGetValue(x.ToString(), out string nazwa) ? nazwa : x.ToString(), x => x, wybrany, brak);
        }

        /// <summary>
        /// Wartość zaznaczonej pozycji listy rozwijanej; null dla pozycji brak.
        /// </summary>
        private static object Wybrana(ComboBox lista)
        {
            // Returns null both for the brak entry and when nothing is selected.
            return (lista.SelectedItem as Opcja)?.Wartosc;
        }

        /// <summary>
        /// Skutek magazynowy z listy SkutkiMagazynowe w postaci, w jakiej zapisuje go schemat.
        /// </summary>
        private static EOpcjeSkutkuMagazynowego OpcjaSkutku(SkutkiMagazynowe skutek)
        {
            // Converts by member name, so SkutkiMagazynowe.Skutek's enum and
            // EOpcjeSkutkuMagazynowego must share names; Enum.Parse throws otherwise.
            return (EOpcjeSkutkuMagazynowego)Enum.Parse(typeof(EOpcjeSkutkuMagazynowego), skutek.Skutek.ToString());
        }

        /// <summary>
        /// Przepisuje ustawienia schematu do kontrolek okna.
        /// </summary>
        private void WypelnijFormularz()
        {
            textBoxNazwa.Text = schemat.Nazwa;
            WypelnijEnum<ETypZrodla>(comboBoxTypZrodla, schemat.TypZrodla);
            WypelnijEnum<ETypPliku>(comboBoxTypPliku, schemat.TypPliku);
            textBoxSciezka.Text = schemat.Sciezka;
            // A missing FTP or CSV block is replaced by a default object for display only; the
            // schema itself is unchanged until save.
            PolaczenieFTP ftp = schemat.DanePolaczeniaFTP ?? new PolaczenieFTP();
            textBoxFtpSerwer.Text = ftp.Serwer;
            // Clamped before assignment. For example, a stored port of 0 shows as 1, and 70000 as
            // 65535.
            numericUpDownFtpPort.Value = Math.Max(1, Math.Min(ftp.Port, 65535));
            textBoxFtpUzytkownik.Text = ftp.Uzytkownik;
            textBoxFtpHaslo.Text = ftp.Haslo;
            textBoxFtpFolder.Text = ftp.Folder;
            textBoxFtpPlik.Text = ftp.FTP_Plik;
            UstawieniaCSV csv = schemat.CsvUstawienia ?? new UstawieniaCSV();
            textBoxCsvSeparator.Text = csv.Separator;
            textBoxCsvKodowanie.Text = csv.Kodowanie;
            checkBoxCsvNaglowek.Checked = csv.PierwszyWierszNaglowek;
            numericUpDownArkusz.Value = Math.Max(0, Math.Min(schemat.NrArkuszaExcel, 255));

            // Items are matched by key rather than by reference, because a schema read from XML
            // does not hold the list's instances. A null TypDokumentu gives key null and selects
            // the first item.
            Wypelnij(comboBoxTypDokumentu, TypyDokumentow_HandloMag.Wszystkie(), t => t.Nazwa, t => t.Typ, schemat.TypDokumentu?.Typ);
            Wypelnij(comboBoxMagazyn, UstawieniaGlobalne.ERPHelper.Magazyny(), m => m.Symbol + " - " + m.Nazwa, m => m.Id, schemat.Magazyn?.Id);
            Wypelnij(comboBoxKategoria, UstawieniaGlobalne.ERPHelper.KategorieDokumentow(), k => k.Nazwa, k => k.ID, schemat.Kategoria?.ID);
            textBoxWaluta.Text = schemat.Waluta;
            // The "(z pliku)" entry comes first and stands for a null RodzajTransakcjiVat.
            // Choosing it saves null.
            WypelnijEnum<ERodzajTransakcjiVAT>(comboBoxRodzajTransakcjiVat, schemat.RodzajTransakcjiVat, "(z pliku)");
            // The key is converted to the schema's enum so it compares equal to the stored
            // SkutekMagazynowy.
            Wypelnij(comboBoxSkutekMagazynowy, SkutkiMagazynowe.PobierzListe(), s => s.Nazwa, s => OpcjaSkutku(s), schemat.SkutekMagazynowy);
            Wypelnij(comboBoxStatusKSeF, StatusyDokKSeF.PobierzListe(), s => s.Nazwa, s => s.StatusDoKSeF, schemat.StatusDokumentuKSeF);
            WypelnijEnum<ELiczCenyWg>(comboBoxLiczCenyWg, schemat.LiczCenyWg);
            checkBoxNadpisujTypDokumentu.Checked = schemat.NadpisujTypDokumentu;
            checkBoxPomijajNumerDokumentu.Checked = schemat.PomijajNumerDokumentuZPliku;
            checkBoxDopisujTransport.Checked = schemat.DopisujTransportGdyZerowy;
            checkBoxRezerwujStanyZK.Checked = schemat.RezerwujStanyZK;
            checkBoxPomijajRezerwacje.Checked = schemat.PomijajRezerwacje;
            checkBoxUsuwajPw.Checked = schemat.UsuwajPwPrzedImportem;
            checkBoxZapisujMimoBledu.Checked = schemat.ZapisujMimoBleduImportuPozycji;

            Wypelnij(comboBoxRozpoznawanieKontrahentow, RozpoznawanieKlientow.PobierzListe(), r => r.Nazwa, r => r.RozpoznawanieWg, schemat.RozpoznawanieKontrahentow);
            textBoxKontrahentSymbol.Text = schemat.KontrahentWybrany_Symbol;
            checkBoxKontrahentAktualizuj.Checked = schemat.KontrahentAktualizujODaneZPliku;
            checkBoxKontrahentGus.Checked = schemat.KontrahentAktualizujZGus;
            checkBoxKontrahentNieDodawaj.Checked = schemat.KontrahentNieDodawajAutomatycznie;
            Wypelnij(comboBoxRozpoznawanieTowarow, RozpoznawanieTowarow.PobierzListePelna(), r => r.Nazwa, r => r.RozpoznawanieWg, schemat.RozpoznawanieTowarow);
            textBoxTowarSymbol.Text = schemat.TowarWybrany_Symbol;
            WypelnijEnum<ETowaryAkcjaGdyNieZnaleziono>(comboBoxTowaryAkcja, schemat.TowaryAkcjaGdyNieZnaleziono);
            checkBoxAktualizujTowary.Checked = schemat.AktualizujTowary;

            foreach (PoleSchematu pole in PoleSchematu.PobierzListe())
            {
                // Matches mappings by the Pole value. Mappings for fields missing from
                // PobierzListe get no row, so they are dropped on the next save.
                ZmapowanePoleSchematu zmapowane = schemat.ListaZmapowanychPolSchematu?.FirstOrDefault(z => z.WybranePole?.Pole == pole.Pole);
                int wiersz = dataGridViewMapowanie.Rows.Add(pole.Nazwa, zmapowane?.NrKolumny.ToString());
                // The Tag keeps the PoleSchematu so PrzepiszDoSchematu can rebuild the mapping
                // from the grid.
                dataGridViewMapowanie.Rows[wiersz].Tag = pole;
            }
        }

        /// <summary>
        /// Przepisuje kontrolki okna do schematu. Zwraca komunikat o błędnym numerze kolumny albo
        /// null.
        /// </summary>
        private string PrzepiszDoSchematu()
        {
            // Built in a separate list and assigned only after every row passes. An invalid number
            // therefore returns before any schema field has changed.
            List<ZmapowanePoleSchematu> mapowanie = new List<ZmapowanePoleSchematu>();
            foreach (DataGridViewRow wiersz in dataGridViewMapowanie.Rows)
            {
                // Convert.ToString turns a null cell into "", so unmapped fields are skipped.
                string tekst = Convert.ToString(wiersz.Cells[1].Value).Trim();
                if (tekst.Length > 0)
                {
                    // Column 0 is accepted. Text such as "A" or "-1" is refused with the field's
                    // name.
                    if (!int.TryParse(tekst, out int nrKolumny) || nrKolumny < 0)
                    {
                        return "Niepoprawny numer kolumny pola " + wiersz.Cells[0].Value + ": " + tekst;
                    }
                    mapowanie.Add(new ZmapowanePoleSchematu { WybranePole = (PoleSchematu)wiersz.Tag, NrKolumny = nrKolumny });
                }
            }
            schemat.ListaZmapowanychPolSchematu = mapowanie;

            // Not trimmed here; ZapiszSchemat validates and trims the name.
            schemat.Nazwa = textBoxNazwa.Text;
            schemat.TypZrodla = (ETypZrodla)Wybrana(comboBoxTypZrodla);
            schemat.TypPliku = (ETypPliku)Wybrana(comboBoxTypPliku);
            schemat.Sciezka = textBoxSciezka.Text.Trim();
            // Wizard rozpoznaje źródło lokalne po braku danych FTP.
            schemat.DanePolaczeniaFTP = schemat.TypZrodla != ETypZrodla.FTP ? null : new PolaczenieFTP
            {
                Serwer = textBoxFtpSerwer.Text.Trim(),
                Port = (int)numericUpDownFtpPort.Value,
                Uzytkownik = textBoxFtpUzytkownik.Text.Trim(),
                Haslo = textBoxFtpHaslo.Text,
                Folder = textBoxFtpFolder.Text.Trim(),
                FTP_Plik = textBoxFtpPlik.Text.Trim()
            };
            // CSV settings are rebuilt whatever the file type. The separator is not trimmed, so a
            // space or tab separator survives.
            schemat.CsvUstawienia = new UstawieniaCSV
            {
                Separator = textBoxCsvSeparator.Text,
                Kodowanie = textBoxCsvKodowanie.Text.Trim(),
                PierwszyWierszNaglowek = checkBoxCsvNaglowek.Checked
            };
            schemat.NrArkuszaExcel = (int)numericUpDownArkusz.Value;

            // Stores the list's own instance; with nothing selected this becomes null.
            schemat.TypDokumentu = (TypyDokumentow_HandloMag)Wybrana(comboBoxTypDokumentu);
            schemat.Magazyn = (Magazyn)Wybrana(comboBoxMagazyn);
            schemat.Kategoria = (KategoriaDokumentu)Wybrana(comboBoxKategoria);
            schemat.Waluta = textBoxWaluta.Text.Trim();
            // The nullable cast lets the brak entry's null reach the schema.
            schemat.RodzajTransakcjiVat = (ERodzajTransakcjiVAT?)Wybrana(comboBoxRodzajTransakcjiVat);
            // Converted back to the schema's enum the same way as when the list was filled.
            schemat.SkutekMagazynowy = OpcjaSkutku((SkutkiMagazynowe)Wybrana(comboBoxSkutekMagazynowy));
            schemat.StatusDokumentuKSeF = ((StatusyDokKSeF)Wybrana(comboBoxStatusKSeF)).StatusDoKSeF;
            schemat.LiczCenyWg = (ELiczCenyWg)Wybrana(comboBoxLiczCenyWg);
            schemat.NadpisujTypDokumentu = checkBoxNadpisujTypDokumentu.Checked;
            schemat.PomijajNumerDokumentuZPliku = checkBoxPomijajNumerDokumentu.Checked;
            schemat.DopisujTransportGdyZerowy = checkBoxDopisujTransport.Checked;
            schemat.RezerwujStanyZK = checkBoxRezerwujStanyZK.Checked;
            schemat.PomijajRezerwacje = checkBoxPomijajRezerwacje.Checked;
            schemat.UsuwajPwPrzedImportem = checkBoxUsuwajPw.Checked;
            schemat.ZapisujMimoBleduImportuPozycji = checkBoxZapisujMimoBledu.Checked;

            // Stores only the key property of the chosen item, which is the value
            // WypelnijFormularz uses to re-select it.
            schemat.RozpoznawanieKontrahentow = ((RozpoznawanieKlientow)Wybrana(comboBoxRozpoznawanieKontrahentow)).RozpoznawanieWg;
            schemat.KontrahentWybrany_Symbol = textBoxKontrahentSymbol.Text.Trim();
            schemat.KontrahentAktualizujODaneZPliku = checkBoxKontrahentAktualizuj.Checked;
            schemat.KontrahentAktualizujZGus = checkBoxKontrahentGus.Checked;
            schemat.KontrahentNieDodawajAutomatycznie = checkBoxKontrahentNieDodawaj.Checked;
            schemat.RozpoznawanieTowarow = ((RozpoznawanieTowarow)Wybrana(comboBoxRozpoznawanieTowarow)).RozpoznawanieWg;
            schemat.TowarWybrany_Symbol = textBoxTowarSymbol.Text.Trim();
            schemat.TowaryAkcjaGdyNieZnaleziono = (ETowaryAkcjaGdyNieZnaleziono)Wybrana(comboBoxTowaryAkcja);
            schemat.AktualizujTowary = checkBoxAktualizujTowary.Checked;
            return null;
        }

        /// <summary>
        /// Wskazanie pliku (dla jednego pliku z wieloma dokumentami) albo folderu z plikami.
        /// </summary>
        private void buttonSciezka_Click(object sender, EventArgs e)
        {
            // Equals is needed because Wybrana returns a boxed object, and == would compare
            // references. Every other file type browses for a folder.
            if (Equals(Wybrana(comboBoxTypPliku), ETypPliku.JedenPlik_WieleDokumentow))
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Arkusze i pliki tekstowe (*.csv;*.txt;*.xls;*.xlsx)|*.csv;*.txt;*.xls;*.xlsx|Wszystkie pliki|*.*";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        textBoxSciezka.Text = dialog.FileName;
                    }
                }
            }
            else
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        textBoxSciezka.Text = dialog.SelectedPath;
                    }
                }
            }
        }

        /// <summary>
        /// Zapisuje schemat i zamyka okno; przy odmowie lub błędzie okno zostaje otwarte.
        /// </summary>
        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            string blad;
            // Commits a cell still being edited, so a column number typed but not confirmed is
            // read.
            dataGridViewMapowanie.EndEdit();
            try
            {
                // The ?? runs ZapiszSchemat only when PrzepiszDoSchematu returned null, meaning no
                // mapping error.
                blad = PrzepiszDoSchematu() ?? ZapiszSchemat(schemat, poprzedniaNazwa);
            }
            catch (Exception exc)
            {
                // Errors from casts, serialization or file access are shown instead, and the
                // window stays open.
                blad = "Błąd podczas zapisywania schematu:\n\n" + exc.Message;
            }
            if (blad != null)
            {
                MessageBox.Show(blad, "Schemat importu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Set only after a successful save. Setting DialogResult closes the modal window with
            // OK.
            tworzonySchemat = schemat;
            DialogResult = DialogResult.OK;
        }
    }
}
