/*
 * Turns PreDokument input objects into saved documents in the ERP through the InsERT API.
 * UtworzWewnetrzny drives the whole job: it calls PrzygotujDokument, adds positions, transport and
 * payment, sets the status, checks for a duplicate and then saves. PrzygotujDokument gets a blank
 * document from UtworzDokument and fills its header. It finds or adds the contractor through
 * PodajKontrahenta, which can take name and address data from GUS through UzupelniDaneZGus.
 * Sub.MagazynId is shared state: PrzygotujDokument may overwrite it from the settings, and the
 * duplicate check reads it afterwards, so preparation has to come first.
 */
using zenrilor.PreEncjeERP;
using GusGetterClient;
using InsERT;
using System;
using System.Linq;

namespace NormeTor
{
  public partial class DokumentyHelper
  {
    #region Przygotowywanie obiektu

    /// <summary>
    /// Returns the full number of the saved document. On success and on failure the document is
    /// closed, and every failure is rethrown as one exception that carries the translated message
    /// and, when it can be read, the list of missing stock.
    /// </summary>
    private string UtworzWewnetrzny(PreDokument preDokument)
    {
      if (preDokument != null)
      {
        // Declared outside the try so the catch below can list its missing positions and close it.
        SuDokument dokument = null;
        try
        {
          // ustawienie podstawowych pól, kontrahenta i magazynu oraz typu ceny
          dokument = PrzygotujDokument(preDokument);

          // Set right after the header is filled and before any position is added.
          dokument.PoziomCenyId = (int)EPoziomCen.CenaNajstarszejIstniejącejDostawy;

          // dodawanie pozycji
          DodajPozycje(dokument, preDokument);

          DodajUslugeTransportu(dokument, preDokument);

          // próbujemy dodać formę płatności
          try
          {
            // A failure here is only logged, so the document is still saved without a payment
            // form.
            DodajFormePlatnosci(dokument, preDokument);
          }
          catch (Exception e)
          {
            // When Worker is null, nothing is reported.
            Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + e.Message, ERodzajInfo.Blad));
          }

          // ustawienie stanu dokumentu
          UstawStatus(dokument, preDokument);

          // sprawdzanie czy dokument o podanym numerze zewn. i typie nie istnieje
          if (preDokument.NumerZewnetrzny.IsNotEmpty())
          {
            // When no type descriptor matches the input's type, the duplicate check is skipped.
            TypyDokumentow_HandloMag dokTyp = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();

            if (dokTyp != null)
            {
              // Searches by original number within the warehouse in Sub.MagazynId, which
              // PrzygotujDokument may have just set from the settings. The exception thrown below
              // goes to the catch, which closes the document and wraps the message.
              DbRetUni doks = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, dokTyp, Sub.MagazynId);
              if (doks != null)
              {
                throw new Exception("Istnieje już taki dokument na tym magazynie - " + doks.Numer);
              }
            }
          }

          if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
          {
            // Reservations are then left out when the missing stock is worked out.
            dokument.PozycjeBrakujace.PomijanieRezerwacji = true;
          }

          // zapisujemy i zamykamy dokument
          dokument.Zapisz();
          // Read before Zamknij; this number is the method's result.
          string numer = dokument.NumerPelny;
          dokument.Zamknij();

          return numer;
        }
        catch (Exception e)
        {
          // Each missing item adds one segment, e.g. "[A1] Śruba - brakuje 3 | ". The surrounding
          // try ignores any error while reading, including when preparation failed and dokument is
          // still null.
          string braki = "";
          try
          {
            foreach (SuBrak brak in dokument.PozycjeBrakujace)
            {
              braki += "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
            }
          }
          catch (Exception)
          {
          }

          try
          {
            // Closing is best effort, so its errors never replace the error being reported.
            dokument.Zamknij();
          }
          catch { }

          // The message is translated through HResultTlumacz, and the missing-stock list is
          // appended only when it is not blank.
          string blad = NormeTor.HResultTlumacz.ZnajdzBlad(e.Message);
          if (!string.IsNullOrWhiteSpace(braki))
          {
            blad += ". BRAKI: " + braki;
          }

          throw new Exception("Błąd podczas tworzenia/zapisu dokumentu wewnętrznego: " + blad);
        }
      }
      else
      {
        // Null input is rejected before anything is created in the ERP.
        throw new Exception("Nie podano danych dokumentu");
      }
    }

    /// <summary>
    /// Tworzy nowy dokument podanego typu
    /// </summary>
    /// <param name="typDokumentu"></param>
    /// <returns></returns>
    private SuDokument UtworzDokument(ETypDokumentu_HandloMag typDokumentu)
    {
      // Each listed type maps to its own DokManager factory. Any other value gives null.
      switch (typDokumentu)
      {
        case ETypDokumentu_HandloMag.FakturaSprzedazy:
          return DokManager.DodajFS();

        case ETypDokumentu_HandloMag.KorektaFS:
          return DokManager.DodajKFS();

        case ETypDokumentu_HandloMag.FakturaZakupu:
          return DokManager.DodajFZ();

        case ETypDokumentu_HandloMag.KorektaFZ:
          return DokManager.DodajKFZ();

        case ETypDokumentu_HandloMag.MM:
          return DokManager.DodajMM();

        case ETypDokumentu_HandloMag.PrzyjeciePozaRejestremVAT:
          return DokManager.DodajPA();

        case ETypDokumentu_HandloMag.PrzyjecieInwentury:
          return DokManager.DodajPAi();

        case ETypDokumentu_HandloMag.PW:
          return DokManager.DodajPW();

        case ETypDokumentu_HandloMag.PZ:
          return DokManager.DodajPZ();

        case ETypDokumentu_HandloMag.PZv:
          return DokManager.DodajPZv();

        case ETypDokumentu_HandloMag.RW:
          return DokManager.DodajRW();

        case ETypDokumentu_HandloMag.WZ:
          return DokManager.DodajWZ();

        case ETypDokumentu_HandloMag.WZv:
          return DokManager.DodajWZv();

        case ETypDokumentu_HandloMag.ZamowienieKlienta:
          return DokManager.DodajZK();

        case ETypDokumentu_HandloMag.ZamowienieOdbiorcy:
          return DokManager.DodajZD();

        case ETypDokumentu_HandloMag.RachunekRozchodowy:
          return DokManager.DodajRR();
      }
      return null;
    }

    /// <summary>
    /// Tworzy dokument typu z preDokumentu i wypełnia nagłówek: magazyn z ustawień, formę KSeF,
    /// liczenie od cen netto lub brutto, kategorię, daty, numer oryginału, uwagi, walutę, numer,
    /// kontrahenta z płatnikiem i adresem dostawy oraz rodzaj transakcji VAT. Nie zapisuje go.
    /// </summary>
    private SuDokument PrzygotujDokument(PreDokument preDokument)
    {
      // Sub.MagazynId is overwritten only when a warehouse is configured (ID above zero).
      // Otherwise the current one stays.
      if (NormeTor.Ustawienia.MagazynId > 0)
      {
        Sub.MagazynId = NormeTor.Ustawienia.MagazynId;
      }
      // .Value throws when TypDokumentu is null. This happens before any document exists, so there
      // is nothing to close.
      ETypDokumentu_HandloMag typDok = preDokument.TypDokumentu.Value;
      SuDokument dokument = UtworzDokument(typDok);
      try
      {
        // Errors while setting the KSeF form are ignored. Any other status in the settings leaves
        // the form as created.
        try
        {
          if (NormeTor.Ustawienia.StatusDokKSeF == EStatusDokKSeF.FakturaTradycyjna)
          {
            dokument.FormaDokumentu = FormaDokumentuEnum.gtaFormaDokumentuFakturaTradycyjna;
          }
          else if (NormeTor.Ustawienia.StatusDokKSeF == EStatusDokKSeF.FakturaDoKSeF)
          {
            dokument.FormaDokumentu = FormaDokumentuEnum.gtaFormaDokumentuFakturaKSeF;
          }
        }
        catch (Exception)
        {
        }
        // Exactly one of the net and gross flags is set.
        if (preDokument.LiczonyOdNetto)
        {
          dokument.LiczonyOdCenNetto = true;
        }
        else
        {
          dokument.LiczonyOdCenBrutto = true;
        }

        // A category named in the file wins over the one from the settings.
        var kategoria = Funkcje.CzyPusty(preDokument.Kategoria) ? null : NormeTor.KategorieDokumentow().FirstOrDefault(k => k.Nazwa.ToLower() == preDokument.Kategoria.ToLower());
        // The name is matched case-insensitively. An empty or unmatched name falls back to the
        // configured category when its ID is positive; otherwise the category stays as created.
        if (kategoria != null)
        {
          dokument.KategoriaId = kategoria.ID;
        }
        else if (NormeTor.Ustawienia.KategoriaDokId > 0)
        {
          dokument.KategoriaId = NormeTor.Ustawienia.KategoriaDokId;
        }

        // Dates left at their default keep the ones Subiekt sets for a new document.
        if (preDokument.DataUtworzenia > DateTime.MinValue)
        {
          dokument.DataWystawienia = preDokument.DataUtworzenia;
        }
        // Errors here are ignored, and a failure on the receipt date also skips the delivery date.
        try
        {
          if (preDokument.DataOtrzymania.HasValue)
          {
            dokument.DataOtrzymania = preDokument.DataOtrzymania.Value;
          }
          if (preDokument.DataDostawy.HasValue)
          {
            dokument.DataZakonczeniaDostawy = preDokument.DataDostawy.Value;
          }
        }
        catch (Exception)
        {
        }

        if (!string.IsNullOrWhiteSpace(preDokument.NumerZewnetrzny))
        {
          dokument.NumerOryginalny = preDokument.NumerZewnetrzny;
        }
        if (!string.IsNullOrWhiteSpace(preDokument.Uwagi))
        {
          // Notes are cut to their first 500 characters, so a 620-character note keeps 500.
          dokument.Uwagi = preDokument.Uwagi.Length > 500 ? preDokument.Uwagi.Substring(0, 500) : preDokument.Uwagi;
        }

        // Internal documents and documents without customer data carry no contractor.
        if (preDokument.Klient != null && !TypyDokumentow_HandloMag.Wewnetrzne().Any(t => t.Typ == typDok))
        {
          // Returns -1 as the contractor ID when none was found and automatic adding is blocked.
          // That case aborts preparation just below.
          var kontrahenci = PodajKontrahenta(preDokument.Klient);
          if (kontrahenci.kontrahentId < 1)
          {
            throw new Exception("Nie udało się poprawnie dodać kontrahenta do bazy Subiekta.");
          }
          // On sales documents a customer's payer becomes the buyer and the customer the recipient.
          if (kontrahenci.platnikId > 0 && TypyDokumentow_HandloMag.Sprzedazowe().Any(t => t.Typ == typDok))
          {
            dokument.KontrahentId = kontrahenci.platnikId;
            dokument.OdbiorcaId = kontrahenci.kontrahentId;
            dokument.OdbiorcaRola = RolaOdbiorcaEnum.gtaOdbiorca;
          }
          else
          {
            // Otherwise one contractor is both buyer and recipient. On non-sales documents this
            // holds even when the contractor has a payer.
            dokument.OdbiorcaId = kontrahenci.kontrahentId;
            dokument.KontrahentId = kontrahenci.kontrahentId;
          }
          // The address is attached for the customer's ID, not the payer's, and only for types
          // that CzyObslugujeAdresDostawy accepts.
          if (preDokument.AdresDostawy != null && TypyDokumentow_HandloMag.CzyObslugujeAdresDostawy(typDok))
          {
            DodajAdresDostawy(dokument, kontrahenci.kontrahentId, preDokument.AdresDostawy);
          }
        }

        if (preDokument.RodzajTransakcjiVAT.HasValue)
        {
          try
          {
            UstawRodzajTransakcjiVAT(dokument, preDokument.RodzajTransakcjiVAT.Value);
          }
          catch (Exception ex)
          {
            // Logged as a warning, and preparation goes on.
            Worker?.ReportProgress(-1, new WiadomoscLoga("Nie ustawiono rodzaju transakcji VAT " + preDokument.RodzajTransakcjiVAT + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
          }
        }

        // PLN and an empty currency keep the default currency; a missing rate is only logged.
        if (!string.IsNullOrWhiteSpace(preDokument.Waluta) && preDokument.Waluta.ToUpper() != "PLN")
        {
          // Stored upper-cased, so "eur" becomes "EUR".
          dokument.WalutaSymbol = preDokument.Waluta.ToUpper();
          try
          {
            // A positive rate from the input wins. A zero or negative rate makes the document
            // fetch a rate from its parameters.
            if (preDokument.WalutaKurs > 0)
            {
              dokument.WalutaKurs = preDokument.WalutaKurs;
            }
            else
            {
              dokument.PobierzKursWalutyWgParametrow();
            }
          }
          catch (Exception ex)
          {
            Worker?.ReportProgress(-1, new WiadomoscLoga("Nie ustawiono kursu waluty " + preDokument.Waluta + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
          }
        }

        try
        {
          // A number from the file is used only when positive. If setting it fails, the failure is
          // logged with the translated message and preparation goes on.
          if (preDokument.Numer > 0)
          {
            dokument.Numer = preDokument.Numer;
          }
        }
        catch (Exception ex)
        {
          Worker?.ReportProgress(-1, new WiadomoscLoga("Nie ustawiono numeru z pliku " + preDokument.Numer + " - " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Ostrzezenie));
        }
        return dokument;
      }
      catch (Exception)
      {
        // The caller never gets a document that failed here, so it is closed first.
        try { dokument.Zamknij(); } catch (Exception) { }
        // Rethrows the original exception to UtworzWewnetrzny's catch.
        throw;
      }
    }

    /// <summary>
    /// Zwraca ID kontrahenta znalezionego/utworzonego na podstawie określonych cech z preKlient
    /// </summary>
    /// <param name="preKlient"></param>
    /// <returns></returns>
    private (int kontrahentId, int platnikId) PodajKontrahenta(PreKlient preKlient)
    {
      // -1 means no contractor was found or added. For the payer, -1 means there is none.
      int kontrahentId = -1;
      int platnikId = -1;
      Kontrahent kontrahent = null;
      try
      {
        kontrahent = NormeTor.Klienci.Znajdz(preKlient);

        if (kontrahent == null)
        {
          // Blocking only logs an error, so the method returns -1 as the contractor ID.
          if (NormeTor.Ustawienia.Kontrahenci_NieDodawajAutomatycznie)
          {
            Worker?.ReportProgress(-1, new WiadomoscLoga("Zaznaczono blokadę automatycznego dodawania kontrahenta, więc nie został dodany", ERodzajInfo.Blad));
          }
          else
          {
            // GUS data may replace the name and address before the insert.
            if (NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
            {
              UzupelniDaneZGus(preKlient);
            }

            kontrahentId = NormeTor.Klienci.Dodaj(preKlient);

            // An ID below one counts as a failed insert.
            if (kontrahentId < 1)
            {
              throw new Exception("Wystąpił błąd podczas dodawania kontrahenta.");
            }

            Worker?.ReportProgress(-1, new WiadomoscLoga($"Dodano kontrahenta {preKlient.Nazwa}", ERodzajInfo.Informacja));
          }
        }
        else
        {
          kontrahentId = kontrahent.Identyfikator;

          try
          {
            // The payer ID is taken only when the field is not DBNull. Read errors are ignored and
            // leave -1.
            if (!DBNull.Value.Equals(kontrahent.NabywcaPlatnikId))
            {
              platnikId = kontrahent.NabywcaPlatnikId;
            }
          }
          catch (Exception)
          { }
        }

        // Runs whether the contractor was found or just added, so the update below can carry GUS
        // data to an existing contractor.
        if (NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
        {
          UzupelniDaneZGus(preKlient);
        }

        if (NormeTor.Ustawienia.Kontrahenci_Aktualizuj)
        {
          NormeTor.Klienci.Aktualizuj(preKlient, kontrahentId);
        }

        return (kontrahentId, platnikId);
      }
      catch (Exception e)
      {
        throw e;
      }
      finally
      {
        // Only a contractor object returned by Znajdz is closed. A newly added one is known only
        // by its ID.
        try
        {
          if (kontrahent != null)
          {
            kontrahent.Zamknij();
          }
        }
        catch (Exception)
        { }
      }
    }

    private void UzupelniDaneZGus(PreKlient preKlient)
    {
      // No lookup is made without a non-blank cleaned NIP.
      if (!string.IsNullOrWhiteSpace(preKlient.NipCzysty))
      {
        try
        {
          // .Result blocks until the GUS call finishes. Any failure is caught below and logged,
          // and preKlient stays unchanged.
          var dane = GusGetter.GetByNIP(preKlient.NipCzysty).Result;
          if (dane != null)
          {
            preKlient.Nazwa = dane.Nazwa;
            preKlient.NazwaPelna = dane.Nazwa;

            preKlient.AdresGlowny.Wojewodztwo = dane.Wojewodztwo;
            preKlient.AdresGlowny.Powiat = dane.Powiat;
            preKlient.AdresGlowny.Miasto = dane.MiejscowoscPoczty;
            preKlient.AdresGlowny.Kod = dane.KodPocztowy;
            preKlient.AdresGlowny.Panstwo = "Polska";

            // Street, number and unit are joined, and the trims below remove empty parts. Street
            // "Polna", number "5" and an empty unit give "Polna 5/", and the last trim makes it
            // "Polna 5". An empty number and unit give "Polna /", which the first trim cuts to
            // "Polna". Unit "3" gives "Polna 5/3".
            string ulica = dane.Ulica + " " + dane.NrNieruchomosci + "/" + dane.NrLokalu;
            if (ulica.EndsWith(" /"))
            {
              ulica = ulica.Substring(0, ulica.Length - 2);
            }

            if (ulica.EndsWith(" "))
            {
              ulica = ulica.Substring(0, ulica.Length - 1);
            }

            if (ulica.EndsWith("/"))
            {
              ulica = ulica.Substring(0, ulica.Length - 1);
            }

            preKlient.AdresGlowny.Ulica = ulica;
            Worker?.ReportProgress(-1, new WiadomoscLoga("Pobrano dane z GUS", ERodzajInfo.Informacja));
          }
        }
        catch (Exception e)
        {
          // A GUS failure is logged as an error but does not stop the contractor from being added
          // or updated.
          Worker?.ReportProgress(-1, new WiadomoscLoga("Wystąpił błąd podczas pobierania/ustawiania danych z GUS: " + e.Message, ERodzajInfo.Blad));
        }
      }
    }

    #endregion Przygotowywanie obiektu
  }
}
