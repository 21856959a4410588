using System;
using System.Windows.Forms;

namespace zensatia
{
    /// <summary>
    /// Okno zgłoszenia błędu: tekst trafia do usługi dostawcy razem z NIP i symbolem dodatku.
    /// </summary>
    public partial class ZglosBladForm : Form
    {
        private readonly string nip;
        private readonly DaneDodatku daneDodatku;

        /// <summary>
        /// Otwiera okno z podpowiedzianym tekstem.
        /// </summary>
        public ZglosBladForm(string nip, DaneDodatku daneDodatku, string tekst)
        {
            InitializeComponent();
            this.nip = nip;
            this.daneDodatku = daneDodatku;
            textBoxTekst.Text = tekst;
        }

        /// <summary>
        /// Przekazuje tekst usłudze dostawcy i zwraca podziękowanie dla użytkownika.
        /// </summary>
        protected virtual string Wyslij(string nip, string symbolDodatku, string tekst)
        {
            UstawieniaGlobalne.ApiZenrilor.ZglosBlad(nip, symbolDodatku, tekst);
            return "Dziękujemy, zgłoszenie błędu zostało wysłane.";
        }

        /// <summary>
        /// Wysyła tekst; pusty tekst nie jest wysyłany.
        /// </summary>
        private void buttonWyslij_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(textBoxTekst.Text))
            {
                MessageBox.Show("Wpisz treść wiadomości.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                MessageBox.Show(Wyslij(nip, daneDodatku?.Symbol, textBoxTekst.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Nie udało się wysłać wiadomości:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
