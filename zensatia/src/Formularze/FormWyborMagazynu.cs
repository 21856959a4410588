using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace zensatia
{
    /// <summary>
    /// Okno wyboru magazynu. Wybrany magazyn jest po zatwierdzeniu w polu wybrany.
    /// </summary>
    public partial class FormWyborMagazynu : Form
    {
        /// <summary>
        /// Magazyn wybrany przez użytkownika; null, dopóki okno nie zostanie zatwierdzone.
        /// </summary>
        public NormeTor.Magazyn wybrany;

        /// <summary>
        /// Pokazuje podane magazyny; pierwszy jest zaznaczony.
        /// </summary>
        public FormWyborMagazynu(IEnumerable<NormeTor.Magazyn> magazyny)
        {
            InitializeComponent();
            foreach (NormeTor.Magazyn magazyn in magazyny)
            {
                listBoxMagazyny.Items.Add(magazyn);
            }
            if (listBoxMagazyny.Items.Count > 0)
            {
                listBoxMagazyny.SelectedIndex = 0;
            }
            buttonOK.Enabled = listBoxMagazyny.Items.Count > 0;
        }

        /// <summary>
        /// Magazyn jest pokazywany jako "symbol - nazwa".
        /// </summary>
        private void listBoxMagazyny_Format(object sender, ListControlConvertEventArgs e)
        {
            if (e.ListItem is NormeTor.Magazyn magazyn)
            {
                e.Value = magazyn.Symbol + " - " + magazyn.Nazwa;
            }
        }

        /// <summary>
        /// Zapamiętuje zaznaczony magazyn i zamyka okno.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            wybrany = listBoxMagazyny.SelectedItem as NormeTor.Magazyn;
            if (wybrany != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
