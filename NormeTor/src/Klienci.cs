/*
 * Finds, creates, updates and reads Subiekt contractors for the import, working on PreKlient data.
 * The AddressData overloads first convert their input with NaPreKlienta and then follow the same
 * path. Lookups run SQL through NormeTorCore.Wczytaj to get a kh_Id and only then load the
 * contractor through KhManager, so NormeTorCore.Uruchom must have run first. Dodaj and Aktualizuj
 * close the contractor they open, while Znajdz returns an open one. Writes go through Wypelnij and
 * Ustaw, which copy only non-blank values, and Symbol gives the same fallback symbol for both
 * creating and searching.
 */
using System;
using System.ComponentModel;
using System.Linq;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace NormeTor
{
    /// <summary>
    /// Wyszukiwanie, zakładanie, aktualizacja i odczyt kontrahentów Subiekta.
    /// </summary>
    public class Klienci
    {
        /// <summary>
        /// Shared session: KhManager and every SQL query here go through it, so its Sub and SubConn
        /// must already be set.
        /// </summary>
        private readonly NormeTorCore NormeTor;

        public BackgroundWorker Worker { get; set; }

        public Klienci(NormeTorCore normeTor)
        {
            NormeTor = normeTor;
        }

        /// <summary>
        /// Menedżer kontrahentów Subiekta.
        /// </summary>
        public InsERT.KontrahenciManager KhManager => NormeTor.Sub.KontrahenciManager;

        /// <summary>
        /// Dane kontrahenta o podanym identyfikatorze, z adresem głównym.
        /// </summary>
        public PreKlient Pobierz(int khId)
        {
            // The loaded contractor is closed in the finally block even when building the
            // PreKlient throws.
            var kh = KhManager.Wczytaj(khId);
            try
            {
                var klient = new PreKlient
                {
                    Typ = kh.Osoba ? EPreKlientTyp.Osoba : EPreKlientTyp.Firma,
                    Symbol = kh.Symbol,
                    Nazwa = kh.Nazwa,
                    NazwaPelna = kh.NazwaPelna,
                    OsobaImie = kh.OsobaImie,
                    OsobaNazwisko = kh.OsobaNazwisko,
                    OsobaPESEL = kh.PESEL,
                    NIP = kh.NIP,
                    Email = kh.Email,
                    Telefon = kh.Telefon
                };
                klient.AdresGlowny.Nazwa = kh.Nazwa;
                // House and flat numbers are joined, e.g. street "Długa", number "5", flat "3"
                // gives "Długa 5/3".
                klient.AdresGlowny.Ulica = PolaczUlice(kh.Ulica, kh.NrDomu, kh.NrLokalu);
                klient.AdresGlowny.Kod = kh.KodPocztowy;
                klient.AdresGlowny.Miasto = kh.Miejscowosc;
                klient.AdresGlowny.Wojewodztwo = kh.Wojewodztwo;
                klient.AdresGlowny.Powiat = kh.Powiat;
                // The contractor stores only a country id, so the whole country dictionary is
                // queried on each call and searched by ID. An unknown id leaves Panstwo null.
                klient.AdresGlowny.Panstwo = NormeTor.Panstwa().FirstOrDefault(p => p.ID == kh.Panstwo)?.Nazwa;
                klient.AdresGlowny.Telefon = kh.Telefon;
                return klient;
            }
            finally
            {
                kh.Zamknij();
            }
        }

        /// <summary>
        /// Adres z historii adresów (np. adres dostawy dokumentu).
        /// </summary>
        public PreAdres PobierzAdres(int adresId)
        {
            // The LEFT JOIN keeps an address that has no country; pa_Nazwa is then DBNull, whose
            // ToString gives an empty string. An id with no row gives null.
            return NormeTor.Wczytaj("SELECT adrh_Nazwa, adrh_Ulica, adrh_NrDomu, adrh_NrLokalu, adrh_Kod, adrh_Miejscowosc, pa_Nazwa, adrh_Telefon " +
                "FROM adr_Historia LEFT JOIN sl_Panstwo ON pa_Id = adrh_IdPanstwo WHERE adrh_Id = ?",
                p => new PreAdres
                {
                    Nazwa = p[0].ToString(),
                    Ulica = PolaczUlice(p[1].ToString(), p[2].ToString(), p[3].ToString()),
                    Kod = p[4].ToString(),
                    Miasto = p[5].ToString(),
                    Panstwo = p[6].ToString(),
                    Telefon = p[7].ToString()
                }, adresId).FirstOrDefault();
        }

        /// <summary>
        /// Kontrahent rozpoznany według ustawienia RozpoznajKhPo_GT albo null, gdy go nie ma.
        /// "Dowolne" sprawdza kolejno symbol, NIP, e-mail, PESEL i nazwę.
        /// </summary>
        public InsERT.Kontrahent Znajdz(PreKlient klient)
        {
            if (klient == null)
            {
                return null;
            }
            int id;
            switch (NormeTor.Ustawienia.RozpoznajKhPo_GT)
            {
                case ERozpoznajKontrahentaWg.Symbol:
                    id = Szukaj("kh_Symbol", Symbol(klient));
                    break;
                case ERozpoznajKontrahentaWg.Nazwa:
                    id = Szukaj("kh_Nazwa", klient.Nazwa);
                    break;
                case ERozpoznajKontrahentaWg.NIP:
                    // Dashes are stripped from the stored NIP, so a stored "123-456-78-90"
                    // compares as "1234567890".
                    id = Szukaj("REPLACE(kh_NIP, '-', '')", klient.NipCzysty);
                    break;
                case ERozpoznajKontrahentaWg.EMail:
                    id = Szukaj("kh_Email", klient.Email);
                    break;
                case ERozpoznajKontrahentaWg.PESEL:
                    id = Szukaj("kh_PESEL", klient.OsobaPESEL);
                    break;
                default:
                    // All five queries run while the array is built, and the first positive id in
                    // array order wins. Szukaj gives -1 for a blank value or no match, so if all
                    // fail FirstOrDefault yields 0 and the method returns null.
                    id = new[]
                    {
                        Szukaj("kh_Symbol", Symbol(klient)),
                        Szukaj("REPLACE(kh_NIP, '-', '')", klient.NipCzysty),
                        Szukaj("kh_Email", klient.Email),
                        Szukaj("kh_PESEL", klient.OsobaPESEL),
                        Szukaj("kh_Nazwa", klient.Nazwa)
                    }.FirstOrDefault(i => i > 0);
                    break;
            }
            // Unlike Dodaj and Aktualizuj, this method does not call Zamknij on the contractor it
            // returns, so closing it falls to the caller.
            return id > 0 ? KhManager.Wczytaj(id) : null;
        }

        public InsERT.Kontrahent Znajdz(AddressData adres)
        {
            return Znajdz(NaPreKlienta(adres));
        }

        /// <summary>
        /// Zakłada kontrahenta i zwraca jego identyfikator.
        /// </summary>
        public int Dodaj(PreKlient klient)
        {
            var kh = KhManager.DodajKontrahenta();
            try
            {
                // The symbol is set only when creating. Wypelnij never touches it, so Aktualizuj
                // keeps the stored symbol.
                kh.Symbol = Symbol(klient);
                Wypelnij(kh, klient);
                kh.Zapisz();
                return kh.Identyfikator;
            }
            finally
            {
                kh.Zamknij();
            }
        }

        public int Dodaj(AddressData adres)
        {
            return Dodaj(NaPreKlienta(adres));
        }

        /// <summary>
        /// Nadpisuje dane kontrahenta niepustymi danymi z pliku; identyfikator poniżej 1 nic
        /// nie zmienia.
        /// </summary>
        public void Aktualizuj(PreKlient klient, int khId)
        {
            // A missing id such as Szukaj's -1 or Znajdz's 0 turns this into a no-op instead of
            // loading a non-existent contractor.
            if (khId < 1)
            {
                return;
            }
            var kh = KhManager.Wczytaj(khId);
            try
            {
                Wypelnij(kh, klient);
                kh.Zapisz();
            }
            finally
            {
                kh.Zamknij();
            }
        }

        public void Aktualizuj(AddressData adres, int khId)
        {
            Aktualizuj(NaPreKlienta(adres), khId);
        }

        /// <summary>
        /// Państwo kontrahenta (identyfikator ze słownika państw).
        /// </summary>
        public int? IdPanstwa(int khId)
        {
            // No contractor with this id gives an empty list, and FirstOrDefault then returns
            // null.
            return NormeTor.Wczytaj("SELECT kh_IdPanstwo FROM kh__Kontrahent WHERE kh_Id = ?", p => (int?)Convert.ToInt32(p[0]), khId).FirstOrDefault();
        }

        /// <summary>
        /// Nazwa firmy, a gdy jej brak imię i nazwisko.
        /// </summary>
        public string PobierzNazweKh(AddressData adres)
        {
            if (!Funkcje.CzyPusty(adres.CompanyName))
            {
                return adres.CompanyName;
            }
            // Null parts become empty strings, and Trim removes the spare space, e.g. FirstName
            // "Jan" with no LastName gives "Jan".
            return ((adres.FirstName ?? "") + " " + (adres.LastName ?? "")).Trim();
        }

        private int Szukaj(string kolumna, string wartosc)
        {
            // A blank value returns -1 without a query, so empty file fields never match
            // contractors whose column is empty.
            if (Funkcje.CzyPusty(wartosc))
            {
                return -1;
            }
            // Ordering by kh_Id makes the oldest contractor win when several share the value, and
            // no row gives -1.
            return NormeTor.Wczytaj("SELECT kh_Id FROM kh__Kontrahent WHERE " + kolumna + " = ? ORDER BY kh_Id", p => Convert.ToInt32(p[0]), wartosc.Trim()).DefaultIfEmpty(-1).First();
        }

        /// <summary>
        /// Symbol kontrahenta; bez symbolu w pliku jest nim NIP, a bez NIP-u początek nazwy, więc
        /// kontrahent założony bez symbolu jest po nim odnajdywany.
        /// </summary>
        private static string Symbol(PreKlient klient)
        {
            // The first non-blank of symbol, NIP and name is used, e.g. no symbol and NIP
            // "1234567890" gives "1234567890". If all are blank the result is "". The result is
            // cut to 20 characters.
            string symbol = new[] { klient.Symbol, klient.NipCzysty, klient.Nazwa }.FirstOrDefault(s => !Funkcje.CzyPusty(s))?.Trim() ?? "";
            return symbol.Length > 20 ? symbol.Substring(0, 20) : symbol;
        }

        private PreKlient NaPreKlienta(AddressData adres)
        {
            var klient = new PreKlient
            {
                Typ = Funkcje.CzyPusty(adres.CompanyName) ? EPreKlientTyp.Osoba : EPreKlientTyp.Firma,
                Symbol = adres.Reference,
                Nazwa = PobierzNazweKh(adres),
                OsobaImie = adres.FirstName,
                OsobaNazwisko = adres.LastName,
                NIP = adres.TaxID,
                Email = adres.Email,
                Telefon = adres.Phone
            };
            // AddressData has no flat number here, so only street and house number are joined.
            klient.AdresGlowny.Ulica = PolaczUlice(adres.Street, adres.StreetNumber, "");
            klient.AdresGlowny.Kod = adres.PostCode;
            klient.AdresGlowny.Miasto = adres.City;
            klient.AdresGlowny.Wojewodztwo = adres.Region;
            // The raw country text is kept; translation to a Subiekt country happens later in
            // Wypelnij.
            klient.AdresGlowny.Panstwo = adres.Country;
            return klient;
        }

        private void Wypelnij(InsERT.Kontrahent kh, PreKlient klient)
        {
            Ustaw(klient.Nazwa, v => kh.Nazwa = v);
            // Without a full name, the short name is used for both fields.
            Ustaw(klient.NazwaPelna ?? klient.Nazwa, v => kh.NazwaPelna = v);
            Ustaw(klient.NIP, v => kh.NIP = v);
            Ustaw(klient.OsobaPESEL, v => kh.PESEL = v);
            Ustaw(klient.Email, v => kh.Email = v);
            // The address phone is used only when the client phone is null.
            Ustaw(klient.Telefon ?? klient.AdresGlowny?.Telefon, v => kh.Telefon = v);
            Ustaw(klient.OsobaImie, v => kh.OsobaImie = v);
            Ustaw(klient.OsobaNazwisko, v => kh.OsobaNazwisko = v);
            // Unlike the other fields, Osoba is always overwritten, even when the file leaves
            // other data blank.
            kh.Osoba = klient.Typ == EPreKlientTyp.Osoba;
            if (klient.AdresGlowny != null)
            {
                Ustaw(klient.AdresGlowny.Ulica, v => kh.Ulica = v);
                Ustaw(klient.AdresGlowny.Kod, v => kh.KodPocztowy = v);
                Ustaw(klient.AdresGlowny.Miasto, v => kh.Miejscowosc = v);
                Ustaw(klient.AdresGlowny.Wojewodztwo, v => kh.Wojewodztwo = v);
                Ustaw(klient.AdresGlowny.Powiat, v => kh.Powiat = v);
                // A country missing from the dictionary leaves the contractor's country unchanged.
                Ustaw(klient.AdresGlowny.Panstwo, v =>
                {
                    // PrzelumaczKraj maps English or German names to Polish, e.g. "Germany"
                    // becomes "niemcy" after lowering. The comparison then accepts a dictionary
                    // name or an EU code such as "de".
                    string nazwa = Funkcje.PrzelumaczKraj(v).ToLower();
                    var panstwo = NormeTor.Panstwa().FirstOrDefault(p => p.Nazwa.ToLower() == nazwa || p.KodUE.ToLower() == nazwa);
                    if (panstwo != null)
                    {
                        kh.Panstwo = panstwo.ID;
                    }
                });
            }
        }

        private static void Ustaw(string wartosc, Action<string> ustaw)
        {
            if (!Funkcje.CzyPusty(wartosc))
            {
                // Values are trimmed before they are stored, so " ABC " is saved as "ABC".
                ustaw(wartosc.Trim());
            }
        }

        private static string PolaczUlice(string ulica, string nrDomu, string nrLokalu)
        {
            string numer = Funkcje.CzyPusty(nrLokalu) ? (nrDomu ?? "") : nrDomu + "/" + nrLokalu;
            // Trim drops the joining space when a part is empty, e.g. empty street and number "5"
            // gives "5".
            return ((ulica ?? "") + " " + numer).Trim();
        }
    }
}
