namespace zensatia
{
    partial class Wizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizard));
            this.openExcelFile = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listViewLogi = new System.Windows.Forms.ListView();
            this.buttonImportuj = new System.Windows.Forms.Button();
            this.bgWorkerImportuj = new System.ComponentModel.BackgroundWorker();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panelPrawy = new System.Windows.Forms.Panel();
            this.groupBoxLogi_Dysk = new System.Windows.Forms.GroupBox();
            this.buttonLogi_Przegladaj = new System.Windows.Forms.Button();
            this.textBoxLogi_Sciezka = new System.Windows.Forms.TextBox();
            this.checkBoxLogi_ZapisujDysk = new System.Windows.Forms.CheckBox();
            this.groupBoxTimer = new System.Windows.Forms.GroupBox();
            this.labelPozostaloCzasu = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownAutoImport = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAutoImport = new System.Windows.Forms.CheckBox();
            this.groupBoxLogi_AdresEmail = new System.Windows.Forms.GroupBox();
            this.buttonUstawieniaSmtp = new System.Windows.Forms.Button();
            this.textBoxLogi_Email = new System.Windows.Forms.TextBox();
            this.checkBoxLogi_WysylajEmail = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxUsuwajPoImporcie = new System.Windows.Forms.CheckBox();
            this.labelWersja = new System.Windows.Forms.LinkLabel();
            this.linkLabelKup = new System.Windows.Forms.LinkLabel();
            this.panelWyslij = new System.Windows.Forms.Panel();
            this.labelZglosBlad = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.labelWyslijSugestie = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelDol = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.panelDGV = new System.Windows.Forms.Panel();
            this.labelOpisPrac = new System.Windows.Forms.Label();
            this.buttonLogiKopiuj = new System.Windows.Forms.Button();
            this.buttonLogiWyczysc = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelWczytanychDokumentow = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelGora = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonPowielSchemat = new System.Windows.Forms.Button();
            this.buttonWczytajSchemat = new System.Windows.Forms.Button();
            this.buttonUsunSchemat = new System.Windows.Forms.Button();
            this.buttonEdytujSchemat = new System.Windows.Forms.Button();
            this.comboBoxSchematy = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonUtworzSchemat = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.schematyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportujZaznaczonyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportujWszystkieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportujDokumentyZSGTDoXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerSprawdzTowary = new System.ComponentModel.BackgroundWorker();
            this.twTowarBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelMenu = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.panelPrawy.SuspendLayout();
            this.groupBoxLogi_Dysk.SuspendLayout();
            this.groupBoxTimer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoImport)).BeginInit();
            this.groupBoxLogi_AdresEmail.SuspendLayout();
            this.panelWyslij.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelDol.SuspendLayout();
            this.panelDGV.SuspendLayout();
            this.panelGora.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.twTowarBindingSource)).BeginInit();
            this.panelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // openExcelFile
            // 
            this.openExcelFile.FileName = "openFileDialog1";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.listViewLogi);
            this.groupBox2.Location = new System.Drawing.Point(5, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(664, 298);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Logi";
            // 
            // listViewLogi
            // 
            this.listViewLogi.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewLogi.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.listViewLogi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLogi.FullRowSelect = true;
            this.listViewLogi.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewLogi.HideSelection = false;
            this.listViewLogi.Location = new System.Drawing.Point(3, 16);
            this.listViewLogi.Name = "listViewLogi";
            this.listViewLogi.ShowGroups = false;
            this.listViewLogi.ShowItemToolTips = true;
            this.listViewLogi.Size = new System.Drawing.Size(658, 279);
            this.listViewLogi.TabIndex = 5;
            this.listViewLogi.UseCompatibleStateImageBehavior = false;
            this.listViewLogi.View = System.Windows.Forms.View.Details;
            // 
            // buttonImportuj
            // 
            this.buttonImportuj.BackColor = System.Drawing.Color.Firebrick;
            this.buttonImportuj.FlatAppearance.BorderSize = 0;
            this.buttonImportuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonImportuj.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonImportuj.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonImportuj.Location = new System.Drawing.Point(8, 2);
            this.buttonImportuj.Name = "buttonImportuj";
            this.buttonImportuj.Size = new System.Drawing.Size(184, 41);
            this.buttonImportuj.TabIndex = 13;
            this.buttonImportuj.Text = "IMPORTUJ ";
            this.buttonImportuj.UseVisualStyleBackColor = false;
            this.buttonImportuj.Click += new System.EventHandler(this.buttonImportuj_Click);
            // 
            // bgWorkerImportuj
            // 
            this.bgWorkerImportuj.WorkerReportsProgress = true;
            this.bgWorkerImportuj.WorkerSupportsCancellation = true;
            this.bgWorkerImportuj.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerImportuj_DoWork);
            this.bgWorkerImportuj.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerImportuj_ProgressChanged);
            this.bgWorkerImportuj.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerImportuj_RunWorkerCompleted);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.linkLabel1.Location = new System.Drawing.Point(65, 446);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(81, 15);
            this.linkLabel1.TabIndex = 16;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.dodatki-erp.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.linkLabel2.Location = new System.Drawing.Point(42, 462);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(127, 15);
            this.linkLabel2.TabIndex = 18;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "e-mail: info@dodatki-erp.example";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(0, 332);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(212, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Importer wielu dokumentów";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(0, 348);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(212, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "do programu Subiekt GT";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPrawy
            // 
            this.panelPrawy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.panelPrawy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPrawy.Controls.Add(this.groupBoxLogi_Dysk);
            this.panelPrawy.Controls.Add(this.checkBoxLogi_ZapisujDysk);
            this.panelPrawy.Controls.Add(this.groupBoxTimer);
            this.panelPrawy.Controls.Add(this.checkBoxAutoImport);
            this.panelPrawy.Controls.Add(this.groupBoxLogi_AdresEmail);
            this.panelPrawy.Controls.Add(this.checkBoxLogi_WysylajEmail);
            this.panelPrawy.Controls.Add(this.label9);
            this.panelPrawy.Controls.Add(this.checkBoxUsuwajPoImporcie);
            this.panelPrawy.Controls.Add(this.labelWersja);
            this.panelPrawy.Controls.Add(this.linkLabelKup);
            this.panelPrawy.Controls.Add(this.panelWyslij);
            this.panelPrawy.Controls.Add(this.label7);
            this.panelPrawy.Controls.Add(this.label3);
            this.panelPrawy.Controls.Add(this.linkLabel2);
            this.panelPrawy.Controls.Add(this.linkLabel1);
            this.panelPrawy.Controls.Add(this.pictureBox1);
            this.panelPrawy.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPrawy.Location = new System.Drawing.Point(672, 24);
            this.panelPrawy.Name = "panelPrawy";
            this.panelPrawy.Size = new System.Drawing.Size(218, 547);
            this.panelPrawy.TabIndex = 26;
            // 
            // groupBoxLogi_Dysk
            // 
            this.groupBoxLogi_Dysk.Controls.Add(this.buttonLogi_Przegladaj);
            this.groupBoxLogi_Dysk.Controls.Add(this.textBoxLogi_Sciezka);
            this.groupBoxLogi_Dysk.Enabled = false;
            this.groupBoxLogi_Dysk.Location = new System.Drawing.Point(4, 172);
            this.groupBoxLogi_Dysk.Name = "groupBoxLogi_Dysk";
            this.groupBoxLogi_Dysk.Size = new System.Drawing.Size(208, 65);
            this.groupBoxLogi_Dysk.TabIndex = 54;
            this.groupBoxLogi_Dysk.TabStop = false;
            this.groupBoxLogi_Dysk.Text = "Ścieżka na dysku";
            // 
            // buttonLogi_Przegladaj
            // 
            this.buttonLogi_Przegladaj.Location = new System.Drawing.Point(127, 38);
            this.buttonLogi_Przegladaj.Name = "buttonLogi_Przegladaj";
            this.buttonLogi_Przegladaj.Size = new System.Drawing.Size(75, 23);
            this.buttonLogi_Przegladaj.TabIndex = 2;
            this.buttonLogi_Przegladaj.Text = "Przeglądaj";
            this.buttonLogi_Przegladaj.UseVisualStyleBackColor = true;
            this.buttonLogi_Przegladaj.Click += new System.EventHandler(this.buttonLogi_Dysk_Click);
            // 
            // textBoxLogi_Sciezka
            // 
            this.textBoxLogi_Sciezka.Location = new System.Drawing.Point(5, 16);
            this.textBoxLogi_Sciezka.Name = "textBoxLogi_Sciezka";
            this.textBoxLogi_Sciezka.ReadOnly = true;
            this.textBoxLogi_Sciezka.Size = new System.Drawing.Size(197, 20);
            this.textBoxLogi_Sciezka.TabIndex = 1;
            // 
            // checkBoxLogi_ZapisujDysk
            // 
            this.checkBoxLogi_ZapisujDysk.AutoSize = true;
            this.checkBoxLogi_ZapisujDysk.Location = new System.Drawing.Point(4, 154);
            this.checkBoxLogi_ZapisujDysk.Name = "checkBoxLogi_ZapisujDysk";
            this.checkBoxLogi_ZapisujDysk.Size = new System.Drawing.Size(125, 17);
            this.checkBoxLogi_ZapisujDysk.TabIndex = 53;
            this.checkBoxLogi_ZapisujDysk.Text = "Zapisuj logi na dysku";
            this.checkBoxLogi_ZapisujDysk.UseVisualStyleBackColor = true;
            this.checkBoxLogi_ZapisujDysk.CheckedChanged += new System.EventHandler(this.checkBoxLogi_ZapisujDysk_CheckedChanged);
            // 
            // groupBoxTimer
            // 
            this.groupBoxTimer.Controls.Add(this.labelPozostaloCzasu);
            this.groupBoxTimer.Controls.Add(this.label5);
            this.groupBoxTimer.Controls.Add(this.label11);
            this.groupBoxTimer.Controls.Add(this.label10);
            this.groupBoxTimer.Controls.Add(this.numericUpDownAutoImport);
            this.groupBoxTimer.Enabled = false;
            this.groupBoxTimer.Location = new System.Drawing.Point(4, 262);
            this.groupBoxTimer.Name = "groupBoxTimer";
            this.groupBoxTimer.Size = new System.Drawing.Size(208, 59);
            this.groupBoxTimer.TabIndex = 52;
            this.groupBoxTimer.TabStop = false;
            // 
            // labelPozostaloCzasu
            // 
            this.labelPozostaloCzasu.AutoSize = true;
            this.labelPozostaloCzasu.Font = new System.Drawing.Font("Calibri Light", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPozostaloCzasu.Location = new System.Drawing.Point(61, 37);
            this.labelPozostaloCzasu.Name = "labelPozostaloCzasu";
            this.labelPozostaloCzasu.Size = new System.Drawing.Size(46, 13);
            this.labelPozostaloCzasu.TabIndex = 9;
            this.labelPozostaloCzasu.Text = "0 g. 0 m.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri Light", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(5, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Pozostało:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Co:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(121, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "minut";
            // 
            // numericUpDownAutoImport
            // 
            this.numericUpDownAutoImport.Location = new System.Drawing.Point(35, 13);
            this.numericUpDownAutoImport.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownAutoImport.Name = "numericUpDownAutoImport";
            this.numericUpDownAutoImport.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownAutoImport.TabIndex = 0;
            this.numericUpDownAutoImport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownAutoImport.ValueChanged += new System.EventHandler(this.UI_Kontrolka_CheckedChanged);
            // 
            // checkBoxAutoImport
            // 
            this.checkBoxAutoImport.AutoSize = true;
            this.checkBoxAutoImport.Location = new System.Drawing.Point(4, 248);
            this.checkBoxAutoImport.Name = "checkBoxAutoImport";
            this.checkBoxAutoImport.Size = new System.Drawing.Size(181, 17);
            this.checkBoxAutoImport.TabIndex = 51;
            this.checkBoxAutoImport.Text = "Uruchamiaj import automatycznie";
            this.checkBoxAutoImport.UseVisualStyleBackColor = true;
            this.checkBoxAutoImport.CheckedChanged += new System.EventHandler(this.checkBoxTimer_CheckedChanged);
            // 
            // groupBoxLogi_AdresEmail
            // 
            this.groupBoxLogi_AdresEmail.Controls.Add(this.buttonUstawieniaSmtp);
            this.groupBoxLogi_AdresEmail.Controls.Add(this.textBoxLogi_Email);
            this.groupBoxLogi_AdresEmail.Enabled = false;
            this.groupBoxLogi_AdresEmail.Location = new System.Drawing.Point(4, 76);
            this.groupBoxLogi_AdresEmail.Name = "groupBoxLogi_AdresEmail";
            this.groupBoxLogi_AdresEmail.Size = new System.Drawing.Size(208, 72);
            this.groupBoxLogi_AdresEmail.TabIndex = 50;
            this.groupBoxLogi_AdresEmail.TabStop = false;
            this.groupBoxLogi_AdresEmail.Text = "Adres E-mail";
            // 
            // buttonUstawieniaSmtp
            // 
            this.buttonUstawieniaSmtp.Location = new System.Drawing.Point(127, 42);
            this.buttonUstawieniaSmtp.Name = "buttonUstawieniaSmtp";
            this.buttonUstawieniaSmtp.Size = new System.Drawing.Size(75, 23);
            this.buttonUstawieniaSmtp.TabIndex = 3;
            this.buttonUstawieniaSmtp.Text = "Ustawienia";
            this.buttonUstawieniaSmtp.UseVisualStyleBackColor = true;
            this.buttonUstawieniaSmtp.Click += new System.EventHandler(this.buttonUstawieniaSmtp_Click);
            // 
            // textBoxLogi_Email
            // 
            this.textBoxLogi_Email.Location = new System.Drawing.Point(5, 16);
            this.textBoxLogi_Email.Name = "textBoxLogi_Email";
            this.textBoxLogi_Email.Size = new System.Drawing.Size(197, 20);
            this.textBoxLogi_Email.TabIndex = 1;
            this.textBoxLogi_Email.Text = "twoj@adres.com.pl";
            this.textBoxLogi_Email.TextChanged += new System.EventHandler(this.UI_Kontrolka_CheckedChanged);
            // 
            // checkBoxLogi_WysylajEmail
            // 
            this.checkBoxLogi_WysylajEmail.AutoSize = true;
            this.checkBoxLogi_WysylajEmail.Location = new System.Drawing.Point(4, 57);
            this.checkBoxLogi_WysylajEmail.Name = "checkBoxLogi_WysylajEmail";
            this.checkBoxLogi_WysylajEmail.Size = new System.Drawing.Size(128, 17);
            this.checkBoxLogi_WysylajEmail.TabIndex = 49;
            this.checkBoxLogi_WysylajEmail.Text = "Wysyłaj logi na e-mail";
            this.checkBoxLogi_WysylajEmail.UseVisualStyleBackColor = true;
            this.checkBoxLogi_WysylajEmail.CheckedChanged += new System.EventHandler(this.checkBoxLogi_WysylajEmail_CheckedChanged);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.DimGray;
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(216, 24);
            this.label9.TabIndex = 48;
            this.label9.Text = "USTAWIENIA";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxUsuwajPoImporcie
            // 
            this.checkBoxUsuwajPoImporcie.AutoSize = true;
            this.checkBoxUsuwajPoImporcie.Location = new System.Drawing.Point(4, 34);
            this.checkBoxUsuwajPoImporcie.Name = "checkBoxUsuwajPoImporcie";
            this.checkBoxUsuwajPoImporcie.Size = new System.Drawing.Size(196, 17);
            this.checkBoxUsuwajPoImporcie.TabIndex = 47;
            this.checkBoxUsuwajPoImporcie.Text = "Usuwaj pliki po poprawnym imporcie";
            this.toolTip1.SetToolTip(this.checkBoxUsuwajPoImporcie, "Usuwa pliki w przypadku poprawnego zaimportowania z nich dokumentów. Opcja nie dzi" +
        "ała przy schemacie: Jeden Plik = Wiele Dokumentów.");
            this.checkBoxUsuwajPoImporcie.UseVisualStyleBackColor = true;
            this.checkBoxUsuwajPoImporcie.CheckedChanged += new System.EventHandler(this.UI_Kontrolka_CheckedChanged);
            // 
            // labelWersja
            // 
            this.labelWersja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWersja.LinkColor = System.Drawing.Color.DarkGreen;
            this.labelWersja.Location = new System.Drawing.Point(120, 503);
            this.labelWersja.Name = "labelWersja";
            this.labelWersja.Size = new System.Drawing.Size(93, 13);
            this.labelWersja.TabIndex = 46;
            this.labelWersja.TabStop = true;
            this.labelWersja.Text = "Brak danych";
            this.labelWersja.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelWersja.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelWersja_LinkClicked);
            // 
            // linkLabelKup
            // 
            this.linkLabelKup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelKup.AutoSize = true;
            this.linkLabelKup.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.linkLabelKup.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelKup.Location = new System.Drawing.Point(0, 503);
            this.linkLabelKup.Name = "linkLabelKup";
            this.linkLabelKup.Size = new System.Drawing.Size(106, 14);
            this.linkLabelKup.TabIndex = 45;
            this.linkLabelKup.TabStop = true;
            this.linkLabelKup.Text = "KUP PEŁNĄ WERSJĘ";
            this.linkLabelKup.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelKup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKup_LinkClicked);
            // 
            // panelWyslij
            // 
            this.panelWyslij.BackColor = System.Drawing.Color.SteelBlue;
            this.panelWyslij.Controls.Add(this.labelZglosBlad);
            this.panelWyslij.Controls.Add(this.label20);
            this.panelWyslij.Controls.Add(this.labelWyslijSugestie);
            this.panelWyslij.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelWyslij.Location = new System.Drawing.Point(0, 520);
            this.panelWyslij.Name = "panelWyslij";
            this.panelWyslij.Size = new System.Drawing.Size(216, 25);
            this.panelWyslij.TabIndex = 44;
            // 
            // labelZglosBlad
            // 
            this.labelZglosBlad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelZglosBlad.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZglosBlad.ForeColor = System.Drawing.Color.White;
            this.labelZglosBlad.Location = new System.Drawing.Point(132, 0);
            this.labelZglosBlad.Name = "labelZglosBlad";
            this.labelZglosBlad.Size = new System.Drawing.Size(87, 25);
            this.labelZglosBlad.TabIndex = 2;
            this.labelZglosBlad.Text = "ZGŁOŚ BŁĄD";
            this.labelZglosBlad.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelZglosBlad.Click += new System.EventHandler(this.labelZglosBlad_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(118, 2);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(17, 19);
            this.label20.TabIndex = 1;
            this.label20.Text = "|";
            // 
            // labelWyslijSugestie
            // 
            this.labelWyslijSugestie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelWyslijSugestie.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelWyslijSugestie.ForeColor = System.Drawing.Color.White;
            this.labelWyslijSugestie.Location = new System.Drawing.Point(0, 0);
            this.labelWyslijSugestie.Name = "labelWyslijSugestie";
            this.labelWyslijSugestie.Size = new System.Drawing.Size(121, 25);
            this.labelWyslijSugestie.TabIndex = 0;
            this.labelWyslijSugestie.Text = "WYŚLIJ SUGESTIĘ";
            this.labelWyslijSugestie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelWyslijSugestie.Click += new System.EventHandler(this.labelWyslijSugestie_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::zensatia.Properties.Resources.zenrilor_logo2;
            this.pictureBox1.Location = new System.Drawing.Point(13, 367);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(187, 75);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panelDol
            // 
            this.panelDol.Controls.Add(this.button1);
            this.panelDol.Controls.Add(this.buttonImportuj);
            this.panelDol.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDol.Location = new System.Drawing.Point(0, 523);
            this.panelDol.Name = "panelDol";
            this.panelDol.Size = new System.Drawing.Size(672, 48);
            this.panelDol.TabIndex = 27;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(393, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panelDGV
            // 
            this.panelDGV.Controls.Add(this.labelOpisPrac);
            this.panelDGV.Controls.Add(this.buttonLogiKopiuj);
            this.panelDGV.Controls.Add(this.buttonLogiWyczysc);
            this.panelDGV.Controls.Add(this.progressBar1);
            this.panelDGV.Controls.Add(this.labelWczytanychDokumentow);
            this.panelDGV.Controls.Add(this.label2);
            this.panelDGV.Controls.Add(this.groupBox2);
            this.panelDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDGV.Location = new System.Drawing.Point(0, 148);
            this.panelDGV.Name = "panelDGV";
            this.panelDGV.Padding = new System.Windows.Forms.Padding(5);
            this.panelDGV.Size = new System.Drawing.Size(672, 375);
            this.panelDGV.TabIndex = 28;
            // 
            // labelOpisPrac
            // 
            this.labelOpisPrac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelOpisPrac.AutoSize = true;
            this.labelOpisPrac.Location = new System.Drawing.Point(5, 325);
            this.labelOpisPrac.Name = "labelOpisPrac";
            this.labelOpisPrac.Size = new System.Drawing.Size(0, 13);
            this.labelOpisPrac.TabIndex = 9;
            // 
            // buttonLogiKopiuj
            // 
            this.buttonLogiKopiuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogiKopiuj.Location = new System.Drawing.Point(498, 300);
            this.buttonLogiKopiuj.Name = "buttonLogiKopiuj";
            this.buttonLogiKopiuj.Size = new System.Drawing.Size(82, 23);
            this.buttonLogiKopiuj.TabIndex = 7;
            this.buttonLogiKopiuj.Text = "Kopiuj logi";
            this.buttonLogiKopiuj.UseVisualStyleBackColor = true;
            this.buttonLogiKopiuj.Click += new System.EventHandler(this.buttonLogiKopiuj_Click);
            // 
            // buttonLogiWyczysc
            // 
            this.buttonLogiWyczysc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogiWyczysc.Location = new System.Drawing.Point(586, 300);
            this.buttonLogiWyczysc.Name = "buttonLogiWyczysc";
            this.buttonLogiWyczysc.Size = new System.Drawing.Size(82, 23);
            this.buttonLogiWyczysc.TabIndex = 6;
            this.buttonLogiWyczysc.Text = "Wyczyść logi";
            this.buttonLogiWyczysc.UseVisualStyleBackColor = true;
            this.buttonLogiWyczysc.Click += new System.EventHandler(this.buttonLogiWyczysc_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(8, 347);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(658, 23);
            this.progressBar1.TabIndex = 5;
            // 
            // labelWczytanychDokumentow
            // 
            this.labelWczytanychDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelWczytanychDokumentow.AutoSize = true;
            this.labelWczytanychDokumentow.Location = new System.Drawing.Point(137, 307);
            this.labelWczytanychDokumentow.Name = "labelWczytanychDokumentow";
            this.labelWczytanychDokumentow.Size = new System.Drawing.Size(13, 13);
            this.labelWczytanychDokumentow.TabIndex = 4;
            this.labelWczytanychDokumentow.Text = "0";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 307);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Wczytanych dokumentów:";
            // 
            // panelGora
            // 
            this.panelGora.Controls.Add(this.groupBox1);
            this.panelGora.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGora.Location = new System.Drawing.Point(0, 61);
            this.panelGora.Name = "panelGora";
            this.panelGora.Padding = new System.Windows.Forms.Padding(5);
            this.panelGora.Size = new System.Drawing.Size(672, 87);
            this.panelGora.TabIndex = 29;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonPowielSchemat);
            this.groupBox1.Controls.Add(this.buttonWczytajSchemat);
            this.groupBox1.Controls.Add(this.buttonUsunSchemat);
            this.groupBox1.Controls.Add(this.buttonEdytujSchemat);
            this.groupBox1.Controls.Add(this.comboBoxSchematy);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.buttonUtworzSchemat);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(662, 77);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Schematy importu";
            // 
            // buttonPowielSchemat
            // 
            this.buttonPowielSchemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPowielSchemat.BackColor = System.Drawing.Color.CadetBlue;
            this.buttonPowielSchemat.FlatAppearance.BorderSize = 0;
            this.buttonPowielSchemat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPowielSchemat.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonPowielSchemat.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPowielSchemat.Location = new System.Drawing.Point(443, 11);
            this.buttonPowielSchemat.Name = "buttonPowielSchemat";
            this.buttonPowielSchemat.Size = new System.Drawing.Size(75, 29);
            this.buttonPowielSchemat.TabIndex = 20;
            this.buttonPowielSchemat.Text = "POWIEL";
            this.buttonPowielSchemat.UseVisualStyleBackColor = false;
            this.buttonPowielSchemat.Click += new System.EventHandler(this.buttonPowielSchemat_Click);
            // 
            // buttonWczytajSchemat
            // 
            this.buttonWczytajSchemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonWczytajSchemat.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.buttonWczytajSchemat.FlatAppearance.BorderSize = 0;
            this.buttonWczytajSchemat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonWczytajSchemat.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonWczytajSchemat.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonWczytajSchemat.Location = new System.Drawing.Point(312, 11);
            this.buttonWczytajSchemat.Name = "buttonWczytajSchemat";
            this.buttonWczytajSchemat.Size = new System.Drawing.Size(85, 29);
            this.buttonWczytajSchemat.TabIndex = 19;
            this.buttonWczytajSchemat.Text = "WCZYTAJ";
            this.buttonWczytajSchemat.UseVisualStyleBackColor = false;
            this.buttonWczytajSchemat.Click += new System.EventHandler(this.buttonWczytajSchemat_Click);
            // 
            // buttonUsunSchemat
            // 
            this.buttonUsunSchemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUsunSchemat.BackColor = System.Drawing.Color.DarkRed;
            this.buttonUsunSchemat.FlatAppearance.BorderSize = 0;
            this.buttonUsunSchemat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUsunSchemat.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonUsunSchemat.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonUsunSchemat.Location = new System.Drawing.Point(596, 11);
            this.buttonUsunSchemat.Name = "buttonUsunSchemat";
            this.buttonUsunSchemat.Size = new System.Drawing.Size(60, 29);
            this.buttonUsunSchemat.TabIndex = 18;
            this.buttonUsunSchemat.Text = "USUŃ";
            this.buttonUsunSchemat.UseVisualStyleBackColor = false;
            this.buttonUsunSchemat.Click += new System.EventHandler(this.buttonUsunSchemat_Click);
            // 
            // buttonEdytujSchemat
            // 
            this.buttonEdytujSchemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdytujSchemat.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonEdytujSchemat.FlatAppearance.BorderSize = 0;
            this.buttonEdytujSchemat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEdytujSchemat.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonEdytujSchemat.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonEdytujSchemat.Location = new System.Drawing.Point(524, 11);
            this.buttonEdytujSchemat.Name = "buttonEdytujSchemat";
            this.buttonEdytujSchemat.Size = new System.Drawing.Size(66, 29);
            this.buttonEdytujSchemat.TabIndex = 17;
            this.buttonEdytujSchemat.Text = "EDYTUJ";
            this.buttonEdytujSchemat.UseVisualStyleBackColor = false;
            this.buttonEdytujSchemat.Click += new System.EventHandler(this.buttonEdytujSchemat_Click);
            // 
            // comboBoxSchematy
            // 
            this.comboBoxSchematy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSchematy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSchematy.FormattingEnabled = true;
            this.comboBoxSchematy.Location = new System.Drawing.Point(126, 15);
            this.comboBoxSchematy.Name = "comboBoxSchematy";
            this.comboBoxSchematy.Size = new System.Drawing.Size(180, 21);
            this.comboBoxSchematy.TabIndex = 16;
            this.comboBoxSchematy.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchematy_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(6, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 18);
            this.label4.TabIndex = 15;
            this.label4.Text = "Wybrany schemat:";
            // 
            // buttonUtworzSchemat
            // 
            this.buttonUtworzSchemat.BackColor = System.Drawing.Color.DarkGreen;
            this.buttonUtworzSchemat.FlatAppearance.BorderSize = 0;
            this.buttonUtworzSchemat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUtworzSchemat.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonUtworzSchemat.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonUtworzSchemat.Location = new System.Drawing.Point(9, 42);
            this.buttonUtworzSchemat.Name = "buttonUtworzSchemat";
            this.buttonUtworzSchemat.Size = new System.Drawing.Size(204, 29);
            this.buttonUtworzSchemat.TabIndex = 14;
            this.buttonUtworzSchemat.Text = "UTWÓRZ NOWY SCHEMAT";
            this.buttonUtworzSchemat.UseVisualStyleBackColor = false;
            this.buttonUtworzSchemat.Click += new System.EventHandler(this.buttonUtworzSchemat_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 24);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(672, 37);
            this.panelTop.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.Indigo;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(672, 37);
            this.label1.TabIndex = 1;
            this.label1.Text = "IMPORTER DOKUMENTÓW / ZAMÓWIEŃ DO SUBIEKTA GT";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schematyToolStripMenuItem,
            this.operacjeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(890, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // schematyToolStripMenuItem
            // 
            this.schematyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eksportujZaznaczonyToolStripMenuItem,
            this.eksportujWszystkieToolStripMenuItem,
            this.toolStripSeparator1,
            this.importujToolStripMenuItem});
            this.schematyToolStripMenuItem.Name = "schematyToolStripMenuItem";
            this.schematyToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.schematyToolStripMenuItem.Text = "Schematy";
            // 
            // eksportujZaznaczonyToolStripMenuItem
            // 
            this.eksportujZaznaczonyToolStripMenuItem.Name = "eksportujZaznaczonyToolStripMenuItem";
            this.eksportujZaznaczonyToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.eksportujZaznaczonyToolStripMenuItem.Text = "Eksportuj zaznaczony";
            this.eksportujZaznaczonyToolStripMenuItem.Click += new System.EventHandler(this.eksportujZaznaczonyToolStripMenuItem_Click);
            // 
            // eksportujWszystkieToolStripMenuItem
            // 
            this.eksportujWszystkieToolStripMenuItem.Name = "eksportujWszystkieToolStripMenuItem";
            this.eksportujWszystkieToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.eksportujWszystkieToolStripMenuItem.Text = "Eksportuj wszystkie";
            this.eksportujWszystkieToolStripMenuItem.Click += new System.EventHandler(this.eksportujWszystkieToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
            // 
            // importujToolStripMenuItem
            // 
            this.importujToolStripMenuItem.Name = "importujToolStripMenuItem";
            this.importujToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.importujToolStripMenuItem.Text = "Importuj";
            this.importujToolStripMenuItem.Click += new System.EventHandler(this.importujToolStripMenuItem_Click);
            // 
            // operacjeToolStripMenuItem
            // 
            this.operacjeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eksportujDokumentyZSGTDoXMLToolStripMenuItem});
            this.operacjeToolStripMenuItem.Name = "operacjeToolStripMenuItem";
            this.operacjeToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.operacjeToolStripMenuItem.Text = "Operacje";
            // 
            // eksportujDokumentyZSGTDoXMLToolStripMenuItem
            // 
            this.eksportujDokumentyZSGTDoXMLToolStripMenuItem.Name = "eksportujDokumentyZSGTDoXMLToolStripMenuItem";
            this.eksportujDokumentyZSGTDoXMLToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.eksportujDokumentyZSGTDoXMLToolStripMenuItem.Text = "Eksportuj dokumenty z MELRATRA do XML";
            this.eksportujDokumentyZSGTDoXMLToolStripMenuItem.Click += new System.EventHandler(this.eksportujDokumentyZSGTDoXMLToolStripMenuItem_Click);
            // 
            // panelMenu
            // 
            this.panelMenu.AutoScroll = true;
            this.panelMenu.AutoSize = true;
            this.panelMenu.Controls.Add(this.menuStrip1);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(890, 24);
            this.panelMenu.TabIndex = 15;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 571);
            this.Controls.Add(this.panelDGV);
            this.Controls.Add(this.panelGora);
            this.Controls.Add(this.panelDol);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelPrawy);
            this.Controls.Add(this.panelMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(815, 610);
            this.Name = "Wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importer wielu Dokumentów do Subiekta GT";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Wizard_FormClosing);
            this.Load += new System.EventHandler(this.Wizard_Load);
            this.Resize += new System.EventHandler(this.Wizard_Resize);
            this.groupBox2.ResumeLayout(false);
            this.panelPrawy.ResumeLayout(false);
            this.panelPrawy.PerformLayout();
            this.groupBoxLogi_Dysk.ResumeLayout(false);
            this.groupBoxLogi_Dysk.PerformLayout();
            this.groupBoxTimer.ResumeLayout(false);
            this.groupBoxTimer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoImport)).EndInit();
            this.groupBoxLogi_AdresEmail.ResumeLayout(false);
            this.groupBoxLogi_AdresEmail.PerformLayout();
            this.panelWyslij.ResumeLayout(false);
            this.panelWyslij.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelDol.ResumeLayout(false);
            this.panelDGV.ResumeLayout(false);
            this.panelDGV.PerformLayout();
            this.panelGora.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.twTowarBindingSource)).EndInit();
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openExcelFile;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.BindingSource twTowarBindingSource;
        private System.Windows.Forms.Button buttonImportuj;
        public System.ComponentModel.BackgroundWorker bgWorkerImportuj;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelPrawy;
        private System.Windows.Forms.Panel panelDol;
        private System.Windows.Forms.Panel panelDGV;
        private System.Windows.Forms.Panel panelGora;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem operacjeToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSprawdzTowary;
        private System.Windows.Forms.LinkLabel labelWersja;
        private System.Windows.Forms.LinkLabel linkLabelKup;
        private System.Windows.Forms.Panel panelWyslij;
        private System.Windows.Forms.Label labelZglosBlad;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label labelWyslijSugestie;
        private System.Windows.Forms.Label labelWczytanychDokumentow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxUsuwajPoImporcie;
        private System.Windows.Forms.GroupBox groupBoxLogi_AdresEmail;
        private System.Windows.Forms.TextBox textBoxLogi_Email;
        private System.Windows.Forms.CheckBox checkBoxLogi_WysylajEmail;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBoxTimer;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownAutoImport;
        private System.Windows.Forms.CheckBox checkBoxAutoImport;
        private System.Windows.Forms.GroupBox groupBoxLogi_Dysk;
        private System.Windows.Forms.TextBox textBoxLogi_Sciezka;
        private System.Windows.Forms.CheckBox checkBoxLogi_ZapisujDysk;
        private System.Windows.Forms.Button buttonLogi_Przegladaj;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Button buttonUtworzSchemat;
        private System.Windows.Forms.ComboBox comboBoxSchematy;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonUsunSchemat;
        private System.Windows.Forms.Button buttonEdytujSchemat;
        private System.Windows.Forms.Button buttonWczytajSchemat;
        private System.Windows.Forms.ListView listViewLogi;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonLogiKopiuj;
        private System.Windows.Forms.Button buttonLogiWyczysc;
        private System.Windows.Forms.ToolStripMenuItem eksportujDokumentyZSGTDoXMLToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelPozostaloCzasu;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem schematyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eksportujZaznaczonyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eksportujWszystkieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importujToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label labelOpisPrac;
        private System.Windows.Forms.Button buttonUstawieniaSmtp;
        private System.Windows.Forms.Button buttonPowielSchemat;
        private System.Windows.Forms.Button button1;
    }
}
