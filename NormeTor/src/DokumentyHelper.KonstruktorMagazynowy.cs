/*
 * Builds a Subiekt warehouse document from a PreDokument, saves it and returns its full number.
 * UtworzMagazynowy fills the document in a fixed order: items, transport service, value, payment
 * form and status. For documents that carry an external number, it then checks for an existing
 * document with the same original number before saving. On any failure it collects shortage
 * details, closes the document and rethrows with a translated message. The Subiekt session and the
 * database connection both come from the NormeTorCore given to the constructor.
 */
using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Linq;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        private Subiekt Sub;
        private NormeTorCore NormeTor;
        /// <summary>
        /// Optional; when it is null, progress messages such as the payment-form error are dropped
        /// silently.
        /// </summary>
        public System.ComponentModel.BackgroundWorker Worker { get; set; }

        /// <summary>
        /// Pomocnik dokumentów pracujący na sesji Subiekta i połączeniu bazy podanego NormeTorCore.
        /// </summary>
        public DokumentyHelper(NormeTorCore normeTor)
        {
            NormeTor = normeTor;
            Sub = normeTor.Sub;
        }

        /// <summary>
        /// Menedżer dokumentów Subiekta.
        /// </summary>
        public SuDokumentyManager DokManager => Sub.SuDokumentyManager;

        /// <summary>
        /// Połączenie ADO z bazą Subiekta, otwarte przez NormeTorCore.
        /// </summary>
        private ADODB.Connection SubConn => NormeTor.SubConn;

        private string UtworzMagazynowy(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                SuDokument dok = null;
                try
                {
                    //przygotowywujemy objekt dokumentu
                    dok = PrzygotujDokument(preDokument);

                    //dodajemy pozycje do dokumentu
                    DodajPozycje(dok, preDokument);

                    //dodajemy usługę transportową
                    DodajUslugeTransportu(dok, preDokument);

                    //ustaw wartość
                    UstawWartoscDokumentu(dok, preDokument);

                    //płatnosć
                    try
                    {
                        // A payment-form failure is only logged through the worker, so the
                        // document is still saved without it.
                        DodajFormePlatnosci(dok, preDokument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dok, preDokument);

                    //jeżeli dokument powstał na skutek odebrania EDI
                    //to od razu wykonywane jest sprawdzenie czy może taki nie istnieje
                    if (preDokument.NumerZewnetrzny.IsNotEmpty())
                    {
                        // If no known document type matches, the duplicate check is skipped
                        // entirely.
                        TypyDokumentow_HandloMag typDok = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();
                        if (typDok != null)
                        {
                            // The lookup is limited to the session's warehouse and the document's
                            // contractor, and runs before Zapisz, so a duplicate is never saved.
                            DbRetUni sprawdzanie = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, typDok, Sub.MagazynId, dok.KontrahentId);
                            if (sprawdzanie != null)
                            {
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + sprawdzanie.Numer);
                            }
                        }
                    }

                    if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                    {
                        // With reservations disabled in the settings, shortage checking ignores
                        // reserved quantities.
                        dok.PozycjeBrakujace.PomijanieRezerwacji = true;
                    }
                    dok.Zapisz();                    
                    // The full number is read after Zapisz and before Zamknij.
                    string numer = dok.NumerPelny;
                    dok.Zamknij();
                    return numer;
                }
                catch (Exception ex)
                {
                    string zBrakami = "";
                    try
                    {
                        // The document may be null if PrzygotujDokument threw; the surrounding
                        // catch absorbs that as well.
                        foreach (SuBrak brak in dok.PozycjeBrakujace)
                        {
                            zBrakami += "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
                        }
                    }
                    catch (Exception)
                    {
                        //nie udało się pobrać brakujących - ignore
                    }
                    try
                    {
                        dok.Zamknij();
                    }
                    catch
                    {

                    }
                    // The raw exception message is replaced by its translation before the shortage
                    // list is appended.
                    string blad = NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);
                    if (!string.IsNullOrWhiteSpace(zBrakami))
                    {
                        blad += ". BRAKI: " + zBrakami;
                    }
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu magazynowego: " + blad);
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }
    }
}
