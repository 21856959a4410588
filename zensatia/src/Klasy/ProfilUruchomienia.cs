using System.Configuration;

namespace zensatia
{
    /// <summary>
    /// Dane logowania do Subiekta (serwer i baza SQL, operator).
    /// </summary>
    public class ProfilUruchomienia
    {
        /// <summary>
        /// Czy brać ustawienia połączenia z konfiguracji Subiekta.
        /// </summary>
        public bool UstawieniaAutomatyczne { get; set; }
        public string SQL_Server { get; set; }
        public string SQL_Baza { get; set; }
        /// <summary>
        /// true = uwierzytelnianie Windows, false = użytkownik i hasło SQL.
        /// </summary>
        public bool SQL_Autentykacja { get; set; }
        public string SQL_User { get; set; }
        public string SQL_Pass { get; set; }
        public string Sub_Operator { get; set; }
        public string Sub_Pass { get; set; }

        /// <summary>
        /// Profil z appSettings pliku konfiguracji programu; brakujące klucze mają wartości, które
        /// otwierają bazę "Demo" operatorem "Szef".
        /// </summary>
        public static ProfilUruchomienia ZKonfiguracji()
        {
            return new ProfilUruchomienia()
            {
                UstawieniaAutomatyczne = Wartosc("UstawieniaAutomatyczne", "false") == "true",
                SQL_Server = Wartosc("SQL_Server", "(local)\\INSERTGT"),
                SQL_Baza = Wartosc("SQL_Baza", "Demo"),
                SQL_Autentykacja = Wartosc("SQL_Autentykacja", "true") == "true",
                SQL_User = Wartosc("SQL_User", "sa"),
                SQL_Pass = Wartosc("SQL_Pass", ""),
                Sub_Operator = Wartosc("Sub_Operator", "Szef"),
                Sub_Pass = Wartosc("Sub_Pass", "")
            };
        }

        private static string Wartosc(string klucz, string domyslna)
        {
            return ConfigurationManager.AppSettings[klucz] ?? domyslna;
        }
    }
}
