namespace zensatia
{
    partial class FormUstawieniaSmtp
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
            this.labelHost = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSSL = new System.Windows.Forms.CheckBox();
            this.labelUzytkownik = new System.Windows.Forms.Label();
            this.textBoxUzytkownik = new System.Windows.Forms.TextBox();
            this.labelHaslo = new System.Windows.Forms.Label();
            this.textBoxHaslo = new System.Windows.Forms.TextBox();
            this.labelNadawca = new System.Windows.Forms.Label();
            this.textBoxNadawca = new System.Windows.Forms.TextBox();
            this.buttonZapisz = new System.Windows.Forms.Button();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(12, 15);
            this.labelHost.Name = "labelHost";
            this.labelHost.Text = "Serwer SMTP:";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(110, 12);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(220, 20);
            this.textBoxHost.TabIndex = 0;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 41);
            this.labelPort.Name = "labelPort";
            this.labelPort.Text = "Port:";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(110, 38);
            this.numericUpDownPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownPort.TabIndex = 1;
            this.numericUpDownPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // checkBoxSSL
            // 
            this.checkBoxSSL.AutoSize = true;
            this.checkBoxSSL.Location = new System.Drawing.Point(210, 39);
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.TabIndex = 2;
            this.checkBoxSSL.Text = "SSL/TLS";
            // 
            // labelUzytkownik
            // 
            this.labelUzytkownik.AutoSize = true;
            this.labelUzytkownik.Location = new System.Drawing.Point(12, 67);
            this.labelUzytkownik.Name = "labelUzytkownik";
            this.labelUzytkownik.Text = "Użytkownik:";
            // 
            // textBoxUzytkownik
            // 
            this.textBoxUzytkownik.Location = new System.Drawing.Point(110, 64);
            this.textBoxUzytkownik.Name = "textBoxUzytkownik";
            this.textBoxUzytkownik.Size = new System.Drawing.Size(220, 20);
            this.textBoxUzytkownik.TabIndex = 3;
            // 
            // labelHaslo
            // 
            this.labelHaslo.AutoSize = true;
            this.labelHaslo.Location = new System.Drawing.Point(12, 93);
            this.labelHaslo.Name = "labelHaslo";
            this.labelHaslo.Text = "Hasło:";
            // 
            // textBoxHaslo
            // 
            this.textBoxHaslo.Location = new System.Drawing.Point(110, 90);
            this.textBoxHaslo.Name = "textBoxHaslo";
            this.textBoxHaslo.Size = new System.Drawing.Size(220, 20);
            this.textBoxHaslo.TabIndex = 4;
            this.textBoxHaslo.UseSystemPasswordChar = true;
            // 
            // labelNadawca
            // 
            this.labelNadawca.AutoSize = true;
            this.labelNadawca.Location = new System.Drawing.Point(12, 119);
            this.labelNadawca.Name = "labelNadawca";
            this.labelNadawca.Text = "Adres nadawcy:";
            // 
            // textBoxNadawca
            // 
            this.textBoxNadawca.Location = new System.Drawing.Point(110, 116);
            this.textBoxNadawca.Name = "textBoxNadawca";
            this.textBoxNadawca.Size = new System.Drawing.Size(220, 20);
            this.textBoxNadawca.TabIndex = 5;
            // 
            // buttonZapisz
            // 
            this.buttonZapisz.Location = new System.Drawing.Point(174, 150);
            this.buttonZapisz.Name = "buttonZapisz";
            this.buttonZapisz.Size = new System.Drawing.Size(75, 25);
            this.buttonZapisz.TabIndex = 6;
            this.buttonZapisz.Text = "Zapisz";
            this.buttonZapisz.Click += new System.EventHandler(this.buttonZapisz_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAnuluj.Location = new System.Drawing.Point(255, 150);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(75, 25);
            this.buttonAnuluj.TabIndex = 7;
            this.buttonAnuluj.Text = "Anuluj";
            // 
            // FormUstawieniaSmtp
            // 
            this.AcceptButton = this.buttonZapisz;
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new System.Drawing.Size(344, 187);
            this.Controls.Add(this.labelHost);
            this.Controls.Add(this.textBoxHost);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.numericUpDownPort);
            this.Controls.Add(this.checkBoxSSL);
            this.Controls.Add(this.labelUzytkownik);
            this.Controls.Add(this.textBoxUzytkownik);
            this.Controls.Add(this.labelHaslo);
            this.Controls.Add(this.textBoxHaslo);
            this.Controls.Add(this.labelNadawca);
            this.Controls.Add(this.textBoxNadawca);
            this.Controls.Add(this.buttonZapisz);
            this.Controls.Add(this.buttonAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUstawieniaSmtp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia SMTP";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.CheckBox checkBoxSSL;
        private System.Windows.Forms.Label labelUzytkownik;
        private System.Windows.Forms.TextBox textBoxUzytkownik;
        private System.Windows.Forms.Label labelHaslo;
        private System.Windows.Forms.TextBox textBoxHaslo;
        private System.Windows.Forms.Label labelNadawca;
        private System.Windows.Forms.TextBox textBoxNadawca;
        private System.Windows.Forms.Button buttonZapisz;
        private System.Windows.Forms.Button buttonAnuluj;
    }
}
