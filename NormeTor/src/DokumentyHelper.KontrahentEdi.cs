using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using GusGetterClient;
using InsERT;
using System;

namespace NormeTor
{
    /// <summary>
    /// Metody pomocnicze do zarządzania Dokumentami na podstawie między innymi danych z MELRATRASzkola
    /// </summary>
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Funkcja służy między innymi do podania ID kontrahenta oraz skojarzonego kontrahenta płatnika na podstawie danych z obiektu AddressData.
        /// Jeśli kontrahent nie istnieje w systemie, tworzy go na podstawie podanego obiektu.
        /// Jeśli kontrahent istnieje, a włączona jest automatyczna aktualizacja, to aktualizuje kontrahenta danymi z podanego obiektu
        /// </summary>
        /// <param name="adresKontrahenta">Dane potencjalnie do zapisania / aktualizacji w bazie</param>
        /// <returns>ID kontrahenta oraz skojarzonego kontrahenta płatnika (o ile został to skojarzony klient)</returns>
        private (int, int) PodajKontrahenta(AddressData adresKontrahenta)
        {
            // -1 marks "no customer" and "no payer"; it is returned unchanged when automatic
            // adding is blocked, so callers must handle -1.
            int identyfikatorKontrahenta = -1;
            int identyfikatorKontrahentaPlatnika = -1;

            Kontrahent klient = null;
            try
            {
                klient = this.NormeTor.Klienci.Znajdz(adresKontrahenta);
                if (klient == null)
                {
                    // When no match is found and automatic adding is blocked, only an error is
                    // logged and no exception is thrown.
                    if (this.NormeTor.Ustawienia.Kontrahenci_NieDodawajAutomatycznie)
                    {
                        this.Worker?.ReportProgress(-1, new WiadomoscLoga("Zaznaczono blokadę automatycznego dodawania kontrahenta, więc nie został dodany", ERodzajInfo.Blad));
                    }
                    else
                    {
                        if (this.NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
                        {
                            // Registry data is filled in before adding, so the new record gets the
                            // registry name and address rather than the document's.
                            this.UzupelniDaneZGus(adresKontrahenta);
                        }
                        identyfikatorKontrahenta = this.NormeTor.Klienci.Dodaj(adresKontrahenta);
                        // Any identifier below 1 counts as a failed add and aborts the whole
                        // lookup.
                        if (identyfikatorKontrahenta < 1)
                            throw new Exception("Wystąpił błąd podczas dodawania kontrahenta.");
                        this.Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano kontrahenta " + this.NormeTor.Klienci.PobierzNazweKh(adresKontrahenta), ERodzajInfo.Informacja));
                    }
                }
                else
                {
                    identyfikatorKontrahenta = klient.Identyfikator;
                    try
                    {
                        // The payer identifier stays -1 when the field holds DBNull; any error
                        // while reading it is swallowed, leaving -1.
                        if (!DBNull.Value.Equals(klient.NabywcaPlatnikId))
                        {
                            identyfikatorKontrahentaPlatnika = klient.NabywcaPlatnikId;
                        }
                    }
                    catch (Exception) { }
                }
                // This runs for found and newly added customers alike, so a new customer queries
                // the registry a second time.
                if (this.NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
                {
                    this.UzupelniDaneZGus(adresKontrahenta);
                }
                if (this.NormeTor.Ustawienia.Kontrahenci_Aktualizuj)
                {
                    // Update runs even when no customer was found or added, in which case it
                    // receives -1 as the identifier.
                    this.NormeTor.Klienci.Aktualizuj(adresKontrahenta, identyfikatorKontrahenta);
                }
            }
            catch (Exception e) { throw e; }
            finally
            {
                try
                {
                    // The found customer object is closed on every path, including exceptions;
                    // errors while closing are ignored so they cannot mask the result.
                    if (klient != null)
                    {
                        klient.Zamknij();
                    }
                }
                catch (Exception) { }
            }
            return (identyfikatorKontrahenta, identyfikatorKontrahentaPlatnika);
        }

        /// <summary>
        /// Funkcja uzupelnia dane w przekazanym obiekcie typu AddressData na podstawie pobranych danych z GUS.
        /// </summary>
        /// <param name="adresKontrahenta">Dane wg których odpytywany jest GUS</param>
        private void UzupelniDaneZGus(AddressData adresKontrahenta)
        {
            if (!string.IsNullOrWhiteSpace(adresKontrahenta.TaxID))
            {
                try
                {
                    // Blocks synchronously on the registry call; failures are logged and leave the
                    // document data as it was.
                    var daneGus = GusGetter.GetByNIP(adresKontrahenta.TaxID).Result;
                    if (daneGus != null)
                    {
                        adresKontrahenta.CompanyName = daneGus.Nazwa;
                        adresKontrahenta.Region = daneGus.Wojewodztwo;
                        adresKontrahenta.City = daneGus.MiejscowoscPoczty;
                        adresKontrahenta.PostCode = daneGus.KodPocztowy;
                        adresKontrahenta.Street = daneGus.Ulica;
                        // Joins building and unit numbers, e.g. "12" and "" give "12/", which the
                        // trims below reduce to "12".
                        adresKontrahenta.StreetNumber = daneGus.NrNieruchomosci + "/" + daneGus.NrLokalu;
                        if (adresKontrahenta.StreetNumber.EndsWith(" /")) { adresKontrahenta.StreetNumber = adresKontrahenta.StreetNumber.Substring(0, adresKontrahenta.StreetNumber.Length - 2); }
                        if (adresKontrahenta.StreetNumber.EndsWith(" ")) { adresKontrahenta.StreetNumber = adresKontrahenta.StreetNumber.Substring(0, adresKontrahenta.StreetNumber.Length - 1); }
                        if (adresKontrahenta.StreetNumber.EndsWith("/")) { adresKontrahenta.StreetNumber = adresKontrahenta.StreetNumber.Substring(0, adresKontrahenta.StreetNumber.Length - 1); }
                    }
                }
                catch (Exception ex)
                {
                    this.Worker?.ReportProgress(-1, new WiadomoscLoga("Wystąpił błąd podczas pobierania/ustawiania danych z GUS: " + ex.Message, ERodzajInfo.Blad));
                }
            }
        }
    }
}
