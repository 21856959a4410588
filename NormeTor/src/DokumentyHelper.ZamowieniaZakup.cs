/*
 * Builds and saves an InsERT SuDokument from a PreDokument and returns the full number the saved
 * document gets. All three methods follow the same order: PrzygotujDokument creates the document,
 * then positions, a transport service, the document value, a payment form and a status are
 * applied, a duplicate check by external number may abort, and only then Zapisz and Zamknij run. A
 * failure while setting the payment form (or, in UtworzZK, the realization date) is only reported
 * through Worker and does not stop the document. Any other exception closes the document unsaved
 * and is rethrown wrapped, with its message passed through HResultTlumacz.ZnajdzBlad.
 */
using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Linq;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// A null preDokument throws at once; otherwise the result is the document's NumerPelny,
        /// read after Zapisz and before Zamknij.
        /// </summary>
        private string UtworzZK(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                SuDokument dokument = null;
                try
                {
                    dokument = PrzygotujDokument(preDokument);

                    // A failure here is reported with progress -1 and the build continues without
                    // a realization date; with Worker null nothing is reported.
                    try
                    {
                        if (preDokument.TerminRealizacji.HasValue)
                        {
                            dokument.TerminRealizacji = preDokument.TerminRealizacji.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania terminu realizacji: " + ex.Message, ERodzajInfo.Blad));
                    }

                    DodajPozycje(dokument, preDokument);

                    DodajUslugeTransportu(dokument, preDokument);

                    UstawWartoscDokumentu(dokument, preDokument);

                    // Payment form errors are reported the same way and do not abort the save.
                    try
                    {
                        DodajFormePlatnosci(dokument, preDokument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dokument, preDokument);

                    // The duplicate check runs only when an external number is given and
                    // TypDokumentu matches one of Wszystkie(); with no matching type nothing is
                    // checked. It runs after the document is fully built, so a match throws into
                    // the catch below and the document is closed without Zapisz.
                    if (preDokument.NumerZewnetrzny.IsNotEmpty())
                    {
                        TypyDokumentow_HandloMag typDokumentu = TypyDokumentow_HandloMag.Wszystkie()
                            .Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();
                        if (typDokumentu != null)
                        {
                            DbRetUni tmpDok = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, typDokumentu, Sub.MagazynId);

                            if (tmpDok != null)
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + tmpDok.Numer);
                        }
                    }

                    dokument.Zapisz();

                    // NumerPelny is copied before Zamknij so the number can be returned after the
                    // document is closed.
                    string txt = dokument.NumerPelny;
                    dokument.Zamknij();
                    return txt;
                }
                catch (Exception ex)
                {
                    // If PrzygotujDokument threw, dokument is still null, and the exception from
                    // calling Zamknij on it is swallowed here along with any other close failure,
                    // so the caller gets the wrapped original error.
                    try
                    {
                        dokument.Zamknij();
                    }
                    catch
                    {
                    }
                    // Only the translated message is kept; the original exception is not attached
                    // as InnerException.
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu ZK: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }

        /// <summary>
        /// Same sequence as UtworzZK, except that TerminRealizacji is not copied to the document.
        /// </summary>
        private string UtworzZD(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                SuDokument dokument = null;
                try
                {
                    dokument = PrzygotujDokument(preDokument);

                    DodajPozycje(dokument, preDokument);

                    DodajUslugeTransportu(dokument, preDokument);

                    UstawWartoscDokumentu(dokument, preDokument);

                    try
                    {
                        DodajFormePlatnosci(dokument, preDokument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dokument, preDokument);

                    if (preDokument.NumerZewnetrzny.IsNotEmpty())
                    {
                        TypyDokumentow_HandloMag typDokumentu = TypyDokumentow_HandloMag.Wszystkie()
                            .Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();
                        if (typDokumentu != null)
                        {
                            DbRetUni tmpDok = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, typDokumentu, Sub.MagazynId);

                            if (tmpDok != null)
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + tmpDok.Numer);
                        }
                    }

                    dokument.Zapisz();

                    string txt = dokument.NumerPelny;
                    dokument.Zamknij();
                    return txt;
                }
                catch (Exception ex)
                {
                    try
                    {
                        dokument.Zamknij();
                    }
                    catch
                    {
                    }
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu ZD: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }

        /// <summary>
        /// Unlike the other two methods, this one fills a missing external number from NumerPelny
        /// and checks for duplicates before any positions are added, also matching on the
        /// document's KontrahentId.
        /// </summary>
        private string UtworzDokZakupu(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                SuDokument dokument = null;
                try
                {
                    // The fallback writes into the caller's preDokument, so the change stays
                    // visible after the call; for example, a blank NumerZewnetrzny with NumerPelny
                    // "A/1" becomes "A/1".
                    if (string.IsNullOrWhiteSpace(preDokument.NumerZewnetrzny))
                    {
                        preDokument.NumerZewnetrzny = preDokument.NumerPelny;
                    }
                    // Only a Faktura requires a number; other types continue with a blank one,
                    // which is still passed to ZnajdzWgNrOryg below.
                    if (string.IsNullOrWhiteSpace(preDokument.NumerZewnetrzny))
                    {
                        if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.Faktura)
                            throw new Exception("Faktura zakupu musi posiadać numer oryginału");
                    }
                    dokument = PrzygotujDokument(preDokument);

                    TypyDokumentow_HandloMag typDokumentu = TypyDokumentow_HandloMag.Wszystkie()
                            .Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();
                    if (typDokumentu != null)
                    {
                        // KontrahentId is read from the prepared document, which is why this check
                        // must follow PrzygotujDokument; a found record counts as a duplicate only
                        // when its ID is above zero.
                        DbRetUni tmpDok = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, typDokumentu, Sub.MagazynId, dokument.KontrahentId);

                        if (tmpDok != null && tmpDok.ID > 0)
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + tmpDok.Numer);
                    }

                    DodajPozycje(dokument, preDokument);

                    DodajUslugeTransportu(dokument, preDokument);

                    UstawWartoscDokumentu(dokument, preDokument);

                    try
                    {
                        DodajFormePlatnosci(dokument, preDokument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dokument, preDokument);
                
                    dokument.Zapisz();

                    string txt = dokument.NumerPelny;
                    dokument.Zamknij();
                    return txt;
                }
                catch (Exception ex)
                {
                    try
                    {
                        dokument.Zamknij();
                    }
                    catch
                    {
                    }
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu zakupu: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }

    }
}
