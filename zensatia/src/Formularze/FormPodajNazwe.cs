using System;
using System.Windows.Forms;

namespace zensatia
{
    /// <summary>
    /// Okno z prośbą o podanie nazwy, np. nowej nazwy powielanego schematu. Wpisany tekst czyta
    /// wywołujący z pola textBox1.
    /// </summary>
    public partial class FormPodajNazwe : Form
    {
        /// <summary>
        /// Otwiera okno z podpowiedzianą nazwą.
        /// </summary>
        public FormPodajNazwe(string nazwa)
        {
            InitializeComponent();
            textBox1.Text = nazwa;
        }

        /// <summary>
        /// Pusta nazwa nie może zostać zatwierdzona.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = !string.IsNullOrWhiteSpace(textBox1.Text);
        }
    }
}
