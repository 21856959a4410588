namespace NormeTor
{
    /// <summary>
    /// Tłumaczy komunikaty błędów Subiekta na tekst dla użytkownika.
    /// </summary>
    public class HResultTlumacz
    {
        /// <summary>
        /// Zwraca komunikat bez technicznego dopisku "(Exception from HRESULT: ...)"; pusty
        /// komunikat daje opis ogólny.
        /// </summary>
        public string ZnajdzBlad(string komunikat)
        {
            if (string.IsNullOrWhiteSpace(komunikat))
            {
                return "Nieznany błąd Subiekta";
            }
            int idx = komunikat.IndexOf(" (Exception from HRESULT:");
            return idx > 0 ? komunikat.Substring(0, idx) : komunikat;
        }
    }
}
