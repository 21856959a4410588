/*
 * Builds a MIME message from the stored user settings and sends it over SMTP with MailKit.
 * SendMail checks IsConfigured first, so a missing host or sender fails before any message is
 * built or any connection is opened.
 */
using System;
using System.Collections.Generic;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using zensatia.Properties;

namespace zensatia
{
    /// <summary>
    /// Wysyła wiadomości przez serwer SMTP z ustawień użytkownika (okno FormUstawieniaSmtp).
    /// </summary>
    public static class MailSender
    {
        /// <summary>
        /// Czy podano serwer i adres nadawcy.
        /// </summary>
        public static bool IsConfigured()
        {
            return !string.IsNullOrWhiteSpace(Settings.Default.SMTP_Host) && !string.IsNullOrWhiteSpace(Settings.Default.SMTP_Nadawca);
        }

        /// <summary>
        /// Wysyła wiadomość HTML, z plikami ze ścieżek zalaczniki (może być null).
        /// </summary>
        public static void SendMail(string adresat, string temat, string trescHtml, List<string> zalaczniki = null)
        {
            if (!IsConfigured())
            {
                throw new Exception("Nie skonfigurowano serwera poczty (przycisk \"Ustawienia\").");
            }

            MimeMessage wiadomosc = new MimeMessage();
            // MailboxAddress.Parse throws on a malformed sender or recipient address, before any
            // connection is attempted.
            wiadomosc.From.Add(MailboxAddress.Parse(Settings.Default.SMTP_Nadawca));
            wiadomosc.To.Add(MailboxAddress.Parse(adresat));
            wiadomosc.Subject = temat;
            BodyBuilder tresc = new BodyBuilder() { HtmlBody = trescHtml };
            // A null list means no attachments. Each path is read from disk, so a missing file
            // throws here.
            foreach (string plik in zalaczniki ?? new List<string>())
            {
                tresc.Attachments.Add(plik);
            }
            wiadomosc.Body = tresc.ToMessageBody();

            using (SmtpClient klient = new SmtpClient())
            {
                // With SSL on, SecureSocketOptions.Auto lets MailKit choose SSL or STARTTLS from
                // the port; with it off, the connection stays unencrypted.
                klient.Connect(Settings.Default.SMTP_Host, Settings.Default.SMTP_Port, Settings.Default.SMTP_SSL ? SecureSocketOptions.Auto : SecureSocketOptions.None);
                // Login happens only when a user name is set; otherwise the mail is sent without
                // authenticating.
                if (!string.IsNullOrWhiteSpace(Settings.Default.SMTP_User))
                {
                    klient.Authenticate(Settings.Default.SMTP_User, Settings.Default.SMTP_Haslo);
                }
                klient.Send(wiadomosc);
                // Disconnect(true) ends the session politely; the using block still disposes the
                // client if Send throws.
                klient.Disconnect(true);
            }
        }
    }
}
