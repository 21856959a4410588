namespace zensatia.Properties
{
    /// <summary>
    /// Ustawienia użytkownika: stan okna (UI_*) i serwer poczty dla logów (SMTP_*).
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UI_AutoImport
        {
            get { return (bool)this["UI_AutoImport"]; }
            set { this["UI_AutoImport"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int UI_AutoImportCoMinut
        {
            get { return (int)this["UI_AutoImportCoMinut"]; }
            set { this["UI_AutoImportCoMinut"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UI_Logi_Dysk
        {
            get { return (bool)this["UI_Logi_Dysk"]; }
            set { this["UI_Logi_Dysk"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UI_Logi_Dysk_Sciezka
        {
            get { return (string)this["UI_Logi_Dysk_Sciezka"]; }
            set { this["UI_Logi_Dysk_Sciezka"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UI_Logi_Email
        {
            get { return (bool)this["UI_Logi_Email"]; }
            set { this["UI_Logi_Email"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UI_Logi_Email_Adres
        {
            get { return (string)this["UI_Logi_Email_Adres"]; }
            set { this["UI_Logi_Email_Adres"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UI_UsuwajPlikiPoImporcie
        {
            get { return (bool)this["UI_UsuwajPlikiPoImporcie"]; }
            set { this["UI_UsuwajPlikiPoImporcie"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UI_OstatniSchemat
        {
            get { return (string)this["UI_OstatniSchemat"]; }
            set { this["UI_OstatniSchemat"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Host
        {
            get { return (string)this["SMTP_Host"]; }
            set { this["SMTP_Host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int SMTP_Port
        {
            get { return (int)this["SMTP_Port"]; }
            set { this["SMTP_Port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SMTP_SSL
        {
            get { return (bool)this["SMTP_SSL"]; }
            set { this["SMTP_SSL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_User
        {
            get { return (string)this["SMTP_User"]; }
            set { this["SMTP_User"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Haslo
        {
            get { return (string)this["SMTP_Haslo"]; }
            set { this["SMTP_Haslo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Nadawca
        {
            get { return (string)this["SMTP_Nadawca"]; }
            set { this["SMTP_Nadawca"] = value; }
        }
    }
}
