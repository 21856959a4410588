using System.Drawing;
using System.Windows.Forms;

namespace zensatia
{
    partial class FormSchematImportu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPageZrodlo = new TabPage();
            this.label1 = new Label();
            this.textBoxNazwa = new TextBox();
            this.label2 = new Label();
            this.comboBoxTypZrodla = new ComboBox();
            this.label3 = new Label();
            this.comboBoxTypPliku = new ComboBox();
            this.label4 = new Label();
            this.textBoxSciezka = new TextBox();
            this.buttonSciezka = new Button();
            this.label5 = new Label();
            this.textBoxFtpSerwer = new TextBox();
            this.label6 = new Label();
            this.numericUpDownFtpPort = new NumericUpDown();
            this.label7 = new Label();
            this.textBoxFtpUzytkownik = new TextBox();
            this.label8 = new Label();
            this.textBoxFtpHaslo = new TextBox();
            this.label9 = new Label();
            this.textBoxFtpFolder = new TextBox();
            this.label10 = new Label();
            this.textBoxFtpPlik = new TextBox();
            this.label11 = new Label();
            this.textBoxCsvSeparator = new TextBox();
            this.label12 = new Label();
            this.textBoxCsvKodowanie = new TextBox();
            this.checkBoxCsvNaglowek = new CheckBox();
            this.label13 = new Label();
            this.numericUpDownArkusz = new NumericUpDown();
            this.tabPageDokument = new TabPage();
            this.label14 = new Label();
            this.comboBoxTypDokumentu = new ComboBox();
            this.label15 = new Label();
            this.comboBoxMagazyn = new ComboBox();
            this.label16 = new Label();
            this.comboBoxKategoria = new ComboBox();
            this.label17 = new Label();
            this.textBoxWaluta = new TextBox();
            this.label18 = new Label();
            this.comboBoxRodzajTransakcjiVat = new ComboBox();
            this.label19 = new Label();
            this.comboBoxSkutekMagazynowy = new ComboBox();
            this.label20 = new Label();
            this.comboBoxStatusKSeF = new ComboBox();
            this.label21 = new Label();
            this.comboBoxLiczCenyWg = new ComboBox();
            this.checkBoxNadpisujTypDokumentu = new CheckBox();
            this.checkBoxPomijajNumerDokumentu = new CheckBox();
            this.checkBoxDopisujTransport = new CheckBox();
            this.checkBoxRezerwujStanyZK = new CheckBox();
            this.checkBoxPomijajRezerwacje = new CheckBox();
            this.checkBoxUsuwajPw = new CheckBox();
            this.checkBoxZapisujMimoBledu = new CheckBox();
            this.tabPageKontrahenciTowary = new TabPage();
            this.label22 = new Label();
            this.comboBoxRozpoznawanieKontrahentow = new ComboBox();
            this.label23 = new Label();
            this.textBoxKontrahentSymbol = new TextBox();
            this.checkBoxKontrahentAktualizuj = new CheckBox();
            this.checkBoxKontrahentGus = new CheckBox();
            this.checkBoxKontrahentNieDodawaj = new CheckBox();
            this.label24 = new Label();
            this.comboBoxRozpoznawanieTowarow = new ComboBox();
            this.label25 = new Label();
            this.textBoxTowarSymbol = new TextBox();
            this.label26 = new Label();
            this.comboBoxTowaryAkcja = new ComboBox();
            this.checkBoxAktualizujTowary = new CheckBox();
            this.ColumnPole = new DataGridViewTextBoxColumn();
            this.ColumnNrKolumny = new DataGridViewTextBoxColumn();
            this.tabPageMapowanie = new TabPage();
            this.dataGridViewMapowanie = new DataGridView();
            this.buttonZapisz = new Button();
            this.buttonAnuluj = new Button();
            this.tabControl1.SuspendLayout();
            this.tabPageZrodlo.SuspendLayout();
            this.tabPageDokument.SuspendLayout();
            this.tabPageKontrahenciTowary.SuspendLayout();
            this.tabPageMapowanie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMapowanie)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageZrodlo);
            this.tabControl1.Controls.Add(this.tabPageDokument);
            this.tabControl1.Controls.Add(this.tabPageKontrahenciTowary);
            this.tabControl1.Controls.Add(this.tabPageMapowanie);
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(524, 440);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageZrodlo
            // 
            this.tabPageZrodlo.Controls.Add(this.label1);
            this.tabPageZrodlo.Controls.Add(this.textBoxNazwa);
            this.tabPageZrodlo.Controls.Add(this.label2);
            this.tabPageZrodlo.Controls.Add(this.comboBoxTypZrodla);
            this.tabPageZrodlo.Controls.Add(this.label3);
            this.tabPageZrodlo.Controls.Add(this.comboBoxTypPliku);
            this.tabPageZrodlo.Controls.Add(this.label4);
            this.tabPageZrodlo.Controls.Add(this.textBoxSciezka);
            this.tabPageZrodlo.Controls.Add(this.buttonSciezka);
            this.tabPageZrodlo.Controls.Add(this.label5);
            this.tabPageZrodlo.Controls.Add(this.textBoxFtpSerwer);
            this.tabPageZrodlo.Controls.Add(this.label6);
            this.tabPageZrodlo.Controls.Add(this.numericUpDownFtpPort);
            this.tabPageZrodlo.Controls.Add(this.label7);
            this.tabPageZrodlo.Controls.Add(this.textBoxFtpUzytkownik);
            this.tabPageZrodlo.Controls.Add(this.label8);
            this.tabPageZrodlo.Controls.Add(this.textBoxFtpHaslo);
            this.tabPageZrodlo.Controls.Add(this.label9);
            this.tabPageZrodlo.Controls.Add(this.textBoxFtpFolder);
            this.tabPageZrodlo.Controls.Add(this.label10);
            this.tabPageZrodlo.Controls.Add(this.textBoxFtpPlik);
            this.tabPageZrodlo.Controls.Add(this.label11);
            this.tabPageZrodlo.Controls.Add(this.textBoxCsvSeparator);
            this.tabPageZrodlo.Controls.Add(this.label12);
            this.tabPageZrodlo.Controls.Add(this.textBoxCsvKodowanie);
            this.tabPageZrodlo.Controls.Add(this.checkBoxCsvNaglowek);
            this.tabPageZrodlo.Controls.Add(this.label13);
            this.tabPageZrodlo.Controls.Add(this.numericUpDownArkusz);
            this.tabPageZrodlo.Name = "tabPageZrodlo";
            this.tabPageZrodlo.Padding = new Padding(3);
            this.tabPageZrodlo.Text = "Źródło";
            this.tabPageZrodlo.UseVisualStyleBackColor = true;
            // 
            // tabPageDokument
            // 
            this.tabPageDokument.Controls.Add(this.label14);
            this.tabPageDokument.Controls.Add(this.comboBoxTypDokumentu);
            this.tabPageDokument.Controls.Add(this.label15);
            this.tabPageDokument.Controls.Add(this.comboBoxMagazyn);
            this.tabPageDokument.Controls.Add(this.label16);
            this.tabPageDokument.Controls.Add(this.comboBoxKategoria);
            this.tabPageDokument.Controls.Add(this.label17);
            this.tabPageDokument.Controls.Add(this.textBoxWaluta);
            this.tabPageDokument.Controls.Add(this.label18);
            this.tabPageDokument.Controls.Add(this.comboBoxRodzajTransakcjiVat);
            this.tabPageDokument.Controls.Add(this.label19);
            this.tabPageDokument.Controls.Add(this.comboBoxSkutekMagazynowy);
            this.tabPageDokument.Controls.Add(this.label20);
            this.tabPageDokument.Controls.Add(this.comboBoxStatusKSeF);
            this.tabPageDokument.Controls.Add(this.label21);
            this.tabPageDokument.Controls.Add(this.comboBoxLiczCenyWg);
            this.tabPageDokument.Controls.Add(this.checkBoxNadpisujTypDokumentu);
            this.tabPageDokument.Controls.Add(this.checkBoxPomijajNumerDokumentu);
            this.tabPageDokument.Controls.Add(this.checkBoxDopisujTransport);
            this.tabPageDokument.Controls.Add(this.checkBoxRezerwujStanyZK);
            this.tabPageDokument.Controls.Add(this.checkBoxPomijajRezerwacje);
            this.tabPageDokument.Controls.Add(this.checkBoxUsuwajPw);
            this.tabPageDokument.Controls.Add(this.checkBoxZapisujMimoBledu);
            this.tabPageDokument.Name = "tabPageDokument";
            this.tabPageDokument.Padding = new Padding(3);
            this.tabPageDokument.Text = "Dokument";
            this.tabPageDokument.UseVisualStyleBackColor = true;
            // 
            // tabPageKontrahenciTowary
            // 
            this.tabPageKontrahenciTowary.Controls.Add(this.label22);
            this.tabPageKontrahenciTowary.Controls.Add(this.comboBoxRozpoznawanieKontrahentow);
            this.tabPageKontrahenciTowary.Controls.Add(this.label23);
            this.tabPageKontrahenciTowary.Controls.Add(this.textBoxKontrahentSymbol);
            this.tabPageKontrahenciTowary.Controls.Add(this.checkBoxKontrahentAktualizuj);
            this.tabPageKontrahenciTowary.Controls.Add(this.checkBoxKontrahentGus);
            this.tabPageKontrahenciTowary.Controls.Add(this.checkBoxKontrahentNieDodawaj);
            this.tabPageKontrahenciTowary.Controls.Add(this.label24);
            this.tabPageKontrahenciTowary.Controls.Add(this.comboBoxRozpoznawanieTowarow);
            this.tabPageKontrahenciTowary.Controls.Add(this.label25);
            this.tabPageKontrahenciTowary.Controls.Add(this.textBoxTowarSymbol);
            this.tabPageKontrahenciTowary.Controls.Add(this.label26);
            this.tabPageKontrahenciTowary.Controls.Add(this.comboBoxTowaryAkcja);
            this.tabPageKontrahenciTowary.Controls.Add(this.checkBoxAktualizujTowary);
            this.tabPageKontrahenciTowary.Name = "tabPageKontrahenciTowary";
            this.tabPageKontrahenciTowary.Padding = new Padding(3);
            this.tabPageKontrahenciTowary.Text = "Kontrahenci i towary";
            this.tabPageKontrahenciTowary.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Nazwa schematu:";
            this.textBoxNazwa.Location = new Point(200, 12);
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new Size(300, 20);
            this.textBoxNazwa.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Źródło plików:";
            this.comboBoxTypZrodla.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTypZrodla.Location = new Point(200, 38);
            this.comboBoxTypZrodla.Name = "comboBoxTypZrodla";
            this.comboBoxTypZrodla.Size = new Size(300, 20);
            this.comboBoxTypZrodla.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Rodzaj pliku:";
            this.comboBoxTypPliku.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTypPliku.Location = new Point(200, 64);
            this.comboBoxTypPliku.Name = "comboBoxTypPliku";
            this.comboBoxTypPliku.Size = new Size(300, 20);
            this.comboBoxTypPliku.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Ścieżka (folder lub plik):";
            this.textBoxSciezka.Location = new Point(200, 90);
            this.textBoxSciezka.Name = "textBoxSciezka";
            this.textBoxSciezka.Size = new Size(268, 20);
            this.textBoxSciezka.TabIndex = 3;
            this.buttonSciezka.Location = new Point(472, 89);
            this.buttonSciezka.Name = "buttonSciezka";
            this.buttonSciezka.Size = new Size(28, 22);
            this.buttonSciezka.TabIndex = 4;
            this.buttonSciezka.Text = "...";
            this.buttonSciezka.Click += new System.EventHandler(this.buttonSciezka_Click);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Text = "Serwer FTP:";
            this.textBoxFtpSerwer.Location = new Point(200, 116);
            this.textBoxFtpSerwer.Name = "textBoxFtpSerwer";
            this.textBoxFtpSerwer.Size = new Size(300, 20);
            this.textBoxFtpSerwer.TabIndex = 5;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 145);
            this.label6.Name = "label6";
            this.label6.Text = "Port FTP:";
            this.numericUpDownFtpPort.Location = new Point(200, 142);
            this.numericUpDownFtpPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownFtpPort.Name = "numericUpDownFtpPort";
            this.numericUpDownFtpPort.Size = new Size(80, 20);
            this.numericUpDownFtpPort.TabIndex = 6;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 171);
            this.label7.Name = "label7";
            this.label7.Text = "Użytkownik FTP:";
            this.textBoxFtpUzytkownik.Location = new Point(200, 168);
            this.textBoxFtpUzytkownik.Name = "textBoxFtpUzytkownik";
            this.textBoxFtpUzytkownik.Size = new Size(300, 20);
            this.textBoxFtpUzytkownik.TabIndex = 7;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 197);
            this.label8.Name = "label8";
            this.label8.Text = "Hasło FTP:";
            this.textBoxFtpHaslo.Location = new Point(200, 194);
            this.textBoxFtpHaslo.Name = "textBoxFtpHaslo";
            this.textBoxFtpHaslo.Size = new Size(300, 20);
            this.textBoxFtpHaslo.TabIndex = 8;
            this.textBoxFtpHaslo.UseSystemPasswordChar = true;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(12, 223);
            this.label9.Name = "label9";
            this.label9.Text = "Folder na serwerze FTP:";
            this.textBoxFtpFolder.Location = new Point(200, 220);
            this.textBoxFtpFolder.Name = "textBoxFtpFolder";
            this.textBoxFtpFolder.Size = new Size(300, 20);
            this.textBoxFtpFolder.TabIndex = 9;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 249);
            this.label10.Name = "label10";
            this.label10.Text = "Plik na serwerze FTP:";
            this.textBoxFtpPlik.Location = new Point(200, 246);
            this.textBoxFtpPlik.Name = "textBoxFtpPlik";
            this.textBoxFtpPlik.Size = new Size(300, 20);
            this.textBoxFtpPlik.TabIndex = 10;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(12, 275);
            this.label11.Name = "label11";
            this.label11.Text = "Separator CSV:";
            this.textBoxCsvSeparator.Location = new Point(200, 272);
            this.textBoxCsvSeparator.Name = "textBoxCsvSeparator";
            this.textBoxCsvSeparator.Size = new Size(300, 20);
            this.textBoxCsvSeparator.TabIndex = 11;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(12, 301);
            this.label12.Name = "label12";
            this.label12.Text = "Kodowanie CSV:";
            this.textBoxCsvKodowanie.Location = new Point(200, 298);
            this.textBoxCsvKodowanie.Name = "textBoxCsvKodowanie";
            this.textBoxCsvKodowanie.Size = new Size(300, 20);
            this.textBoxCsvKodowanie.TabIndex = 12;
            this.checkBoxCsvNaglowek.AutoSize = true;
            this.checkBoxCsvNaglowek.Location = new Point(12, 326);
            this.checkBoxCsvNaglowek.Name = "checkBoxCsvNaglowek";
            this.checkBoxCsvNaglowek.TabIndex = 13;
            this.checkBoxCsvNaglowek.Text = "Pierwszy wiersz CSV to nagłówek";
            this.label13.AutoSize = true;
            this.label13.Location = new Point(12, 351);
            this.label13.Name = "label13";
            this.label13.Text = "Numer arkusza Excel (od 0):";
            this.numericUpDownArkusz.Location = new Point(200, 348);
            this.numericUpDownArkusz.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownArkusz.Name = "numericUpDownArkusz";
            this.numericUpDownArkusz.Size = new Size(80, 20);
            this.numericUpDownArkusz.TabIndex = 14;
            this.label14.AutoSize = true;
            this.label14.Location = new Point(12, 15);
            this.label14.Name = "label14";
            this.label14.Text = "Typ dokumentu:";
            this.comboBoxTypDokumentu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTypDokumentu.Location = new Point(200, 12);
            this.comboBoxTypDokumentu.Name = "comboBoxTypDokumentu";
            this.comboBoxTypDokumentu.Size = new Size(300, 20);
            this.comboBoxTypDokumentu.TabIndex = 15;
            this.label15.AutoSize = true;
            this.label15.Location = new Point(12, 41);
            this.label15.Name = "label15";
            this.label15.Text = "Magazyn:";
            this.comboBoxMagazyn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMagazyn.Location = new Point(200, 38);
            this.comboBoxMagazyn.Name = "comboBoxMagazyn";
            this.comboBoxMagazyn.Size = new Size(300, 20);
            this.comboBoxMagazyn.TabIndex = 16;
            this.label16.AutoSize = true;
            this.label16.Location = new Point(12, 67);
            this.label16.Name = "label16";
            this.label16.Text = "Kategoria:";
            this.comboBoxKategoria.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxKategoria.Location = new Point(200, 64);
            this.comboBoxKategoria.Name = "comboBoxKategoria";
            this.comboBoxKategoria.Size = new Size(300, 20);
            this.comboBoxKategoria.TabIndex = 17;
            this.label17.AutoSize = true;
            this.label17.Location = new Point(12, 93);
            this.label17.Name = "label17";
            this.label17.Text = "Waluta:";
            this.textBoxWaluta.Location = new Point(200, 90);
            this.textBoxWaluta.Name = "textBoxWaluta";
            this.textBoxWaluta.Size = new Size(300, 20);
            this.textBoxWaluta.TabIndex = 18;
            this.label18.AutoSize = true;
            this.label18.Location = new Point(12, 119);
            this.label18.Name = "label18";
            this.label18.Text = "Rodzaj transakcji VAT:";
            this.comboBoxRodzajTransakcjiVat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRodzajTransakcjiVat.Location = new Point(200, 116);
            this.comboBoxRodzajTransakcjiVat.Name = "comboBoxRodzajTransakcjiVat";
            this.comboBoxRodzajTransakcjiVat.Size = new Size(300, 20);
            this.comboBoxRodzajTransakcjiVat.TabIndex = 19;
            this.label19.AutoSize = true;
            this.label19.Location = new Point(12, 145);
            this.label19.Name = "label19";
            this.label19.Text = "Skutek magazynowy:";
            this.comboBoxSkutekMagazynowy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSkutekMagazynowy.Location = new Point(200, 142);
            this.comboBoxSkutekMagazynowy.Name = "comboBoxSkutekMagazynowy";
            this.comboBoxSkutekMagazynowy.Size = new Size(300, 20);
            this.comboBoxSkutekMagazynowy.TabIndex = 20;
            this.label20.AutoSize = true;
            this.label20.Location = new Point(12, 171);
            this.label20.Name = "label20";
            this.label20.Text = "Status dokumentu KSeF:";
            this.comboBoxStatusKSeF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStatusKSeF.Location = new Point(200, 168);
            this.comboBoxStatusKSeF.Name = "comboBoxStatusKSeF";
            this.comboBoxStatusKSeF.Size = new Size(300, 20);
            this.comboBoxStatusKSeF.TabIndex = 21;
            this.label21.AutoSize = true;
            this.label21.Location = new Point(12, 197);
            this.label21.Name = "label21";
            this.label21.Text = "Licz ceny od:";
            this.comboBoxLiczCenyWg.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLiczCenyWg.Location = new Point(200, 194);
            this.comboBoxLiczCenyWg.Name = "comboBoxLiczCenyWg";
            this.comboBoxLiczCenyWg.Size = new Size(300, 20);
            this.comboBoxLiczCenyWg.TabIndex = 22;
            this.checkBoxNadpisujTypDokumentu.AutoSize = true;
            this.checkBoxNadpisujTypDokumentu.Location = new Point(12, 222);
            this.checkBoxNadpisujTypDokumentu.Name = "checkBoxNadpisujTypDokumentu";
            this.checkBoxNadpisujTypDokumentu.TabIndex = 23;
            this.checkBoxNadpisujTypDokumentu.Text = "Nadpisuj typ dokumentu podany w pliku";
            this.checkBoxPomijajNumerDokumentu.AutoSize = true;
            this.checkBoxPomijajNumerDokumentu.Location = new Point(12, 246);
            this.checkBoxPomijajNumerDokumentu.Name = "checkBoxPomijajNumerDokumentu";
            this.checkBoxPomijajNumerDokumentu.TabIndex = 24;
            this.checkBoxPomijajNumerDokumentu.Text = "Pomijaj numer dokumentu z pliku";
            this.checkBoxDopisujTransport.AutoSize = true;
            this.checkBoxDopisujTransport.Location = new Point(12, 270);
            this.checkBoxDopisujTransport.Name = "checkBoxDopisujTransport";
            this.checkBoxDopisujTransport.TabIndex = 25;
            this.checkBoxDopisujTransport.Text = "Dopisuj usługę transportową, gdy jest zerowa";
            this.checkBoxRezerwujStanyZK.AutoSize = true;
            this.checkBoxRezerwujStanyZK.Location = new Point(12, 294);
            this.checkBoxRezerwujStanyZK.Name = "checkBoxRezerwujStanyZK";
            this.checkBoxRezerwujStanyZK.TabIndex = 26;
            this.checkBoxRezerwujStanyZK.Text = "Rezerwuj stany na zamówieniach od klientów";
            this.checkBoxPomijajRezerwacje.AutoSize = true;
            this.checkBoxPomijajRezerwacje.Location = new Point(12, 318);
            this.checkBoxPomijajRezerwacje.Name = "checkBoxPomijajRezerwacje";
            this.checkBoxPomijajRezerwacje.TabIndex = 27;
            this.checkBoxPomijajRezerwacje.Text = "Pomijaj rezerwacje przy sprawdzaniu stanów";
            this.checkBoxUsuwajPw.AutoSize = true;
            this.checkBoxUsuwajPw.Location = new Point(12, 342);
            this.checkBoxUsuwajPw.Name = "checkBoxUsuwajPw";
            this.checkBoxUsuwajPw.TabIndex = 28;
            this.checkBoxUsuwajPw.Text = "Usuwaj dokumenty PW magazynu przed importem";
            this.checkBoxZapisujMimoBledu.AutoSize = true;
            this.checkBoxZapisujMimoBledu.Location = new Point(12, 366);
            this.checkBoxZapisujMimoBledu.Name = "checkBoxZapisujMimoBledu";
            this.checkBoxZapisujMimoBledu.TabIndex = 29;
            this.checkBoxZapisujMimoBledu.Text = "Zapisuj dokument mimo błędu importu pozycji";
            this.label22.AutoSize = true;
            this.label22.Location = new Point(12, 15);
            this.label22.Name = "label22";
            this.label22.Text = "Rozpoznawaj kontrahentów po:";
            this.comboBoxRozpoznawanieKontrahentow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRozpoznawanieKontrahentow.Location = new Point(200, 12);
            this.comboBoxRozpoznawanieKontrahentow.Name = "comboBoxRozpoznawanieKontrahentow";
            this.comboBoxRozpoznawanieKontrahentow.Size = new Size(300, 20);
            this.comboBoxRozpoznawanieKontrahentow.TabIndex = 30;
            this.label23.AutoSize = true;
            this.label23.Location = new Point(12, 41);
            this.label23.Name = "label23";
            this.label23.Text = "Stały kontrahent (symbol):";
            this.textBoxKontrahentSymbol.Location = new Point(200, 38);
            this.textBoxKontrahentSymbol.Name = "textBoxKontrahentSymbol";
            this.textBoxKontrahentSymbol.Size = new Size(300, 20);
            this.textBoxKontrahentSymbol.TabIndex = 31;
            this.checkBoxKontrahentAktualizuj.AutoSize = true;
            this.checkBoxKontrahentAktualizuj.Location = new Point(12, 66);
            this.checkBoxKontrahentAktualizuj.Name = "checkBoxKontrahentAktualizuj";
            this.checkBoxKontrahentAktualizuj.TabIndex = 32;
            this.checkBoxKontrahentAktualizuj.Text = "Aktualizuj dane kontrahenta danymi z pliku";
            this.checkBoxKontrahentGus.AutoSize = true;
            this.checkBoxKontrahentGus.Location = new Point(12, 90);
            this.checkBoxKontrahentGus.Name = "checkBoxKontrahentGus";
            this.checkBoxKontrahentGus.TabIndex = 33;
            this.checkBoxKontrahentGus.Text = "Uzupełniaj dane kontrahenta z GUS";
            this.checkBoxKontrahentNieDodawaj.AutoSize = true;
            this.checkBoxKontrahentNieDodawaj.Location = new Point(12, 114);
            this.checkBoxKontrahentNieDodawaj.Name = "checkBoxKontrahentNieDodawaj";
            this.checkBoxKontrahentNieDodawaj.TabIndex = 34;
            this.checkBoxKontrahentNieDodawaj.Text = "Nie dodawaj nowych kontrahentów automatycznie";
            this.label24.AutoSize = true;
            this.label24.Location = new Point(12, 139);
            this.label24.Name = "label24";
            this.label24.Text = "Rozpoznawaj towary po:";
            this.comboBoxRozpoznawanieTowarow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRozpoznawanieTowarow.Location = new Point(200, 136);
            this.comboBoxRozpoznawanieTowarow.Name = "comboBoxRozpoznawanieTowarow";
            this.comboBoxRozpoznawanieTowarow.Size = new Size(300, 20);
            this.comboBoxRozpoznawanieTowarow.TabIndex = 35;
            this.label25.AutoSize = true;
            this.label25.Location = new Point(12, 165);
            this.label25.Name = "label25";
            this.label25.Text = "Stały towar (symbol):";
            this.textBoxTowarSymbol.Location = new Point(200, 162);
            this.textBoxTowarSymbol.Name = "textBoxTowarSymbol";
            this.textBoxTowarSymbol.Size = new Size(300, 20);
            this.textBoxTowarSymbol.TabIndex = 36;
            this.label26.AutoSize = true;
            this.label26.Location = new Point(12, 191);
            this.label26.Name = "label26";
            this.label26.Text = "Gdy towaru nie znaleziono:";
            this.comboBoxTowaryAkcja.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTowaryAkcja.Location = new Point(200, 188);
            this.comboBoxTowaryAkcja.Name = "comboBoxTowaryAkcja";
            this.comboBoxTowaryAkcja.Size = new Size(300, 20);
            this.comboBoxTowaryAkcja.TabIndex = 37;
            this.checkBoxAktualizujTowary.AutoSize = true;
            this.checkBoxAktualizujTowary.Location = new Point(12, 216);
            this.checkBoxAktualizujTowary.Name = "checkBoxAktualizujTowary";
            this.checkBoxAktualizujTowary.TabIndex = 38;
            this.checkBoxAktualizujTowary.Text = "Aktualizuj dane towarów danymi z pliku";
            // 
            // tabPageMapowanie
            // 
            this.tabPageMapowanie.Controls.Add(this.dataGridViewMapowanie);
            this.tabPageMapowanie.Name = "tabPageMapowanie";
            this.tabPageMapowanie.Padding = new Padding(3);
            this.tabPageMapowanie.Text = "Mapowanie pól";
            this.tabPageMapowanie.UseVisualStyleBackColor = true;
            // 
            // dataGridViewMapowanie
            // 
            this.dataGridViewMapowanie.AllowUserToAddRows = false;
            this.dataGridViewMapowanie.AllowUserToDeleteRows = false;
            this.dataGridViewMapowanie.Columns.AddRange(new DataGridViewColumn[] { this.ColumnPole, this.ColumnNrKolumny });
            this.dataGridViewMapowanie.Dock = DockStyle.Fill;
            this.dataGridViewMapowanie.Name = "dataGridViewMapowanie";
            this.dataGridViewMapowanie.RowHeadersVisible = false;
            this.dataGridViewMapowanie.TabIndex = 39;
            // 
            // ColumnPole
            // 
            this.ColumnPole.HeaderText = "Pole";
            this.ColumnPole.Name = "ColumnPole";
            this.ColumnPole.ReadOnly = true;
            this.ColumnPole.Width = 300;
            // 
            // ColumnNrKolumny
            // 
            this.ColumnNrKolumny.HeaderText = "Nr kolumny (od 0)";
            this.ColumnNrKolumny.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnNrKolumny.Name = "ColumnNrKolumny";
            // 
            // buttonZapisz
            // 
            this.buttonZapisz.Location = new Point(380, 462);
            this.buttonZapisz.Name = "buttonZapisz";
            this.buttonZapisz.Size = new Size(75, 25);
            this.buttonZapisz.TabIndex = 1;
            this.buttonZapisz.Text = "Zapisz";
            this.buttonZapisz.Click += new System.EventHandler(this.buttonZapisz_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.buttonAnuluj.Location = new Point(461, 462);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new Size(75, 25);
            this.buttonAnuluj.TabIndex = 2;
            this.buttonAnuluj.Text = "Anuluj";
            // 
            // FormSchematImportu
            // 
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new Size(548, 499);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonZapisz);
            this.Controls.Add(this.buttonAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSchematImportu";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Schemat importu";
            this.tabControl1.ResumeLayout(false);
            this.tabPageZrodlo.ResumeLayout(false);
            this.tabPageZrodlo.PerformLayout();
            this.tabPageDokument.ResumeLayout(false);
            this.tabPageDokument.PerformLayout();
            this.tabPageKontrahenciTowary.ResumeLayout(false);
            this.tabPageKontrahenciTowary.PerformLayout();
            this.tabPageMapowanie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMapowanie)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TabControl tabControl1;
        private TabPage tabPageZrodlo;
        private Label label1;
        private TextBox textBoxNazwa;
        private Label label2;
        private ComboBox comboBoxTypZrodla;
        private Label label3;
        private ComboBox comboBoxTypPliku;
        private Label label4;
        private TextBox textBoxSciezka;
        private Button buttonSciezka;
        private Label label5;
        private TextBox textBoxFtpSerwer;
        private Label label6;
        private NumericUpDown numericUpDownFtpPort;
        private Label label7;
        private TextBox textBoxFtpUzytkownik;
        private Label label8;
        private TextBox textBoxFtpHaslo;
        private Label label9;
        private TextBox textBoxFtpFolder;
        private Label label10;
        private TextBox textBoxFtpPlik;
        private Label label11;
        private TextBox textBoxCsvSeparator;
        private Label label12;
        private TextBox textBoxCsvKodowanie;
        private CheckBox checkBoxCsvNaglowek;
        private Label label13;
        private NumericUpDown numericUpDownArkusz;
        private TabPage tabPageDokument;
        private Label label14;
        private ComboBox comboBoxTypDokumentu;
        private Label label15;
        private ComboBox comboBoxMagazyn;
        private Label label16;
        private ComboBox comboBoxKategoria;
        private Label label17;
        private TextBox textBoxWaluta;
        private Label label18;
        private ComboBox comboBoxRodzajTransakcjiVat;
        private Label label19;
        private ComboBox comboBoxSkutekMagazynowy;
        private Label label20;
        private ComboBox comboBoxStatusKSeF;
        private Label label21;
        private ComboBox comboBoxLiczCenyWg;
        private CheckBox checkBoxNadpisujTypDokumentu;
        private CheckBox checkBoxPomijajNumerDokumentu;
        private CheckBox checkBoxDopisujTransport;
        private CheckBox checkBoxRezerwujStanyZK;
        private CheckBox checkBoxPomijajRezerwacje;
        private CheckBox checkBoxUsuwajPw;
        private CheckBox checkBoxZapisujMimoBledu;
        private TabPage tabPageKontrahenciTowary;
        private Label label22;
        private ComboBox comboBoxRozpoznawanieKontrahentow;
        private Label label23;
        private TextBox textBoxKontrahentSymbol;
        private CheckBox checkBoxKontrahentAktualizuj;
        private CheckBox checkBoxKontrahentGus;
        private CheckBox checkBoxKontrahentNieDodawaj;
        private Label label24;
        private ComboBox comboBoxRozpoznawanieTowarow;
        private Label label25;
        private TextBox textBoxTowarSymbol;
        private Label label26;
        private ComboBox comboBoxTowaryAkcja;
        private CheckBox checkBoxAktualizujTowary;
        private DataGridViewTextBoxColumn ColumnPole;
        private DataGridViewTextBoxColumn ColumnNrKolumny;
        private TabPage tabPageMapowanie;
        private DataGridView dataGridViewMapowanie;
        private Button buttonZapisz;
        private Button buttonAnuluj;
    }
}
