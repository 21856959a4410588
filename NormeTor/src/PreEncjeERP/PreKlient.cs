using System.Linq;
using System.Xml.Serialization;

namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Kontrahent dokumentu (nabywca, odbiorca lub dostawca) z adresem głównym.
    /// </summary>
    public class PreKlient
    {
        public PreKlient()
        {
            AdresGlowny = new PreAdres();
        }

        public EPreKlientTyp Typ { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string NazwaPelna { get; set; }
        public string OsobaImie { get; set; }
        public string OsobaNazwisko { get; set; }
        public string OsobaPESEL { get; set; }
        public string NIP { get; set; }
        public string NIPUE { get; set; }
        public string REGON { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
        public string NrRachunku { get; set; }
        public bool ZgodaNewsletter { get; set; }
        public PreAdres AdresGlowny { get; set; }

        /// <summary>
        /// Cyfry polskiego NIP (bez prefiksu PL), np. do wyszukania w GUS; pusty tekst, gdy NIP ma
        /// prefiks innego kraju albo go nie podano.
        /// </summary>
        [XmlIgnore]
        public string NipCzysty
        {
            get
            {
                string nip = Funkcje.CzyscDlaNIP(NIP);
                if (nip.StartsWith("PL"))
                {
                    nip = nip.Substring(2);
                }
                return nip.All(char.IsDigit) ? nip : "";
            }
        }
    }

    /// <summary>
    /// Adres kontrahenta lub adres dostawy.
    /// </summary>
    public class PreAdres
    {
        public string Nazwa { get; set; }
        public string Ulica { get; set; }
        public string Kod { get; set; }
        public string Miasto { get; set; }
        public string Wojewodztwo { get; set; }
        public string Powiat { get; set; }
        public string Panstwo { get; set; }
        public string Telefon { get; set; }
    }
}
