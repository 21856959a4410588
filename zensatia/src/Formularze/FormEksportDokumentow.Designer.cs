namespace zensatia
{
    partial class FormEksportDokumentow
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
            this.labelFolder = new System.Windows.Forms.Label();
            this.checkedListBoxDokumenty = new System.Windows.Forms.CheckedListBox();
            this.buttonEksportuj = new System.Windows.Forms.Button();
            this.buttonZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.labelFolder.Location = new System.Drawing.Point(12, 9);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Text = "Folder docelowy:";
            // 
            // checkedListBoxDokumenty
            // 
            this.checkedListBoxDokumenty.CheckOnClick = true;
            this.checkedListBoxDokumenty.FormattingEnabled = true;
            this.checkedListBoxDokumenty.Location = new System.Drawing.Point(12, 30);
            this.checkedListBoxDokumenty.Name = "checkedListBoxDokumenty";
            this.checkedListBoxDokumenty.Size = new System.Drawing.Size(420, 259);
            this.checkedListBoxDokumenty.TabIndex = 0;
            // 
            // buttonEksportuj
            // 
            this.buttonEksportuj.Location = new System.Drawing.Point(276, 300);
            this.buttonEksportuj.Name = "buttonEksportuj";
            this.buttonEksportuj.Size = new System.Drawing.Size(75, 25);
            this.buttonEksportuj.TabIndex = 1;
            this.buttonEksportuj.Text = "Eksportuj";
            this.buttonEksportuj.Click += new System.EventHandler(this.buttonEksportuj_Click);
            // 
            // buttonZamknij
            // 
            this.buttonZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonZamknij.Location = new System.Drawing.Point(357, 300);
            this.buttonZamknij.Name = "buttonZamknij";
            this.buttonZamknij.Size = new System.Drawing.Size(75, 25);
            this.buttonZamknij.TabIndex = 2;
            this.buttonZamknij.Text = "Zamknij";
            // 
            // FormEksportDokumentow
            // 
            this.CancelButton = this.buttonZamknij;
            this.ClientSize = new System.Drawing.Size(444, 337);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.checkedListBoxDokumenty);
            this.Controls.Add(this.buttonEksportuj);
            this.Controls.Add(this.buttonZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEksportDokumentow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Eksport dokumentów do XML";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.CheckedListBox checkedListBoxDokumenty;
        private System.Windows.Forms.Button buttonEksportuj;
        private System.Windows.Forms.Button buttonZamknij;
    }
}
