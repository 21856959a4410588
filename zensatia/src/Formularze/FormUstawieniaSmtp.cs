using System;
using System.Windows.Forms;
using zensatia.Properties;

namespace zensatia
{
    /// <summary>
    /// Ustawienia serwera SMTP, przez który MailSender wysyła logi. Zapisywane w ustawieniach
    /// użytkownika.
    /// </summary>
    public partial class FormUstawieniaSmtp : Form
    {
        /// <summary>
        /// Wczytuje zapisane ustawienia do pól okna.
        /// </summary>
        public FormUstawieniaSmtp()
        {
            InitializeComponent();
            Settings ustawienia = Settings.Default;
            textBoxHost.Text = ustawienia.SMTP_Host;
            numericUpDownPort.Value = Math.Min(Math.Max(ustawienia.SMTP_Port, 1), 65535);
            checkBoxSSL.Checked = ustawienia.SMTP_SSL;
            textBoxUzytkownik.Text = ustawienia.SMTP_User;
            textBoxHaslo.Text = ustawienia.SMTP_Haslo;
            textBoxNadawca.Text = ustawienia.SMTP_Nadawca;
        }

        /// <summary>
        /// Zapisuje ustawienia i zamyka okno.
        /// </summary>
        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            Settings ustawienia = Settings.Default;
            ustawienia.SMTP_Host = textBoxHost.Text.Trim();
            ustawienia.SMTP_Port = (int)numericUpDownPort.Value;
            ustawienia.SMTP_SSL = checkBoxSSL.Checked;
            ustawienia.SMTP_User = textBoxUzytkownik.Text.Trim();
            ustawienia.SMTP_Haslo = textBoxHaslo.Text;
            ustawienia.SMTP_Nadawca = textBoxNadawca.Text.Trim();
            ustawienia.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
