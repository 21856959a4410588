/*
 * Builds and saves a warehouse document from an EDI document. It prepares the document, adds items
 * and the transport service, sets the total and payment form, and sets the status. It then rejects
 * a duplicate by external number for the same warehouse and contractor, saves, and returns the
 * full number. On any failure it gathers the shortage lines, closes the document, and rethrows a
 * translated message with those shortages appended.
 */
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using InsERT;
using System;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        private string UtworzMagazynowy(EDocument eDocument)
        {
            if (eDocument == null)
                throw new Exception("Nie podano danych dokumentu");

            SuDokument sud = null;
            try
            {
                sud = this.PrzygotujDokument(eDocument);
                this.DodajPozycje(sud, eDocument);
                this.DodajUslugeTransportu(sud, eDocument);
                this.UstawWartoscDokumentu(sud, eDocument.Summary);
                // A failed payment form is only logged through Worker, so the document is still
                // saved without it.
                try
                {
                    this.DodajFormePlatnosci(sud, eDocument);
                }
                catch (Exception exFPN)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + exFPN.Message, ERodzajInfo.Blad));
                }
                this.UstawStatus(sud, eDocument);

                if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                {
                    // This uses sud.KontrahentId, so the check must run after PrzygotujDokument
                    // has filled the contractor.
                    DbRetUni istniejacyDok = this.ZnajdzWgNrOryg(eDocument.NumberExternal, this.PobierzTypDokumentu(eDocument.Type.Value), this.Sub.MagazynId, sud.KontrahentId);
                    if (istniejacyDok != null)
                    {
                        throw new Exception("Istnieje już taki dokument na tym magazynie - " + istniejacyDok.Numer);
                    }
                }

                if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                {
                    sud.PozycjeBrakujace.PomijanieRezerwacji = true; //powoduje, że podczas zapisu wszystkie pozycje brakujące z powodu brakującej rezerwacji nie zostają zapisane
                }
                sud.Zapisz();

                string numerDok = sud.NumerPelny;

                sud.Zamknij();

                return numerDok;
            }
            catch (Exception ex)
            {
                string braki = "";
                // If PrzygotujDokument threw, sud is null, the loop fails, the error is swallowed
                // and braki stays empty.
                try
                {
                    foreach (SuBrak item in sud.PozycjeBrakujace)
                    {
                        braki += "[" + item.TowarSymbol + "] " + item.TowarNazwa + " - brakuje " + item.Brak.ToString() +" | ";
                    }
                }
                catch (Exception)
                {
                    //pomijamy w przypadku wystąpienia błędu (jak nie mamy dostępu do pozycji brakujących)
                } 
                try
                {
                    // Errors on close are ignored so that the original exception's message is the
                    // one reported.
                    sud.Zamknij();
                }
                catch { }

                var komunikat = this.NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);
                // Each shortage adds text like "[S1] Name - brakuje 2 | " after ". BRAKI: ".
                if (!string.IsNullOrWhiteSpace(braki)) {
                    komunikat = komunikat + ". BRAKI: " + braki;
                }
                throw new Exception("Błąd podczas tworzenia/zapisu dokumentu magazynowego: " + komunikat);
            }
            
        }

    }
}
