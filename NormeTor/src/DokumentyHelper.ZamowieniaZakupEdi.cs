/*
 * Turns a parsed EDI document into a saved ERP document and returns the new document's full
 * number, in three near-identical variants for ZK, ZD and purchase documents. Each variant builds
 * the document with PrzygotujDokument, then adds positions, transport, totals, payment form and
 * status in that order. Before saving, it looks for an existing document with the same external
 * number and refuses to save if one is found. The document is closed after a save and also on
 * failure. A payment form error is only logged; any other failure is rethrown with a type-specific
 * prefix and a message passed through HResultTlumacz.ZnajdzBlad.
 */
using zenrilor;
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using GusGetterClient;
using InsERT;
using System;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// ZK variant: returns the number assigned on save and throws when eDocument is null.
        /// </summary>
        private string UtworzZK(EDocument eDocument)
        {
            if (eDocument != null)
            {
                SuDokument dok = null;

                try
                {
                    // Falling back to NumberFull means the duplicate check below is skipped only
                    // when both numbers are blank; e.g. blank NumberExternal and NumberFull "A-1"
                    // gives a check on "A-1".
                    if (string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        eDocument.NumberExternal = eDocument.NumberFull;
                    }

                    // Must come first: every later step writes into the dok returned here.
                    dok = PrzygotujDokument(eDocument);

                    DodajPozycje(dok, eDocument);
                    DodajUslugeTransportu(dok, eDocument);

                    // Runs only after positions and transport have been added to dok.
                    UstawWartoscDokumentu(dok, eDocument.Summary);

                    // A payment form failure does not stop the document from being saved.
                    try
                    {
                        DodajFormePlatnosci(dok, eDocument);
                    }
                    catch (Exception ex)
                    {
                        // Progress value -1 carries a WiadomoscLoga log entry; with no Worker the
                        // message is dropped.
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dok, eDocument);

                    if(!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        // Looks up by external number, the type mapped from eDocument.Type and the
                        // current Sub warehouse.
                        DbRetUni istniejacyDok = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId);

                        if (istniejacyDok != null)
                        {
                            // Throwing here skips Zapisz, so nothing is written; the catch below
                            // closes dok.
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + istniejacyDok.Numer);
                        }
                    }

                    dok.Zapisz();

                    // The full number is read before Zamknij, while dok is still open.
                    string numerDok = dok.NumerPelny;
                    dok.Zamknij();

                    return numerDok;
                }
                catch(Exception ex)
                {
                    // dok is still null if PrzygotujDokument threw; the empty catch keeps a
                    // failing Zamknij from replacing the original error.
                    try
                    {
                        dok.Zamknij();
                    }
                    catch
                    {

                    }

                    // Only the translated message is kept; the caught exception is not attached as
                    // an inner exception.
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu ZK: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }
        /// <summary>
        /// ZD variant with the same steps and checks as UtworzZK; only the error prefix differs.
        /// </summary>
        private string UtworzZD(EDocument eDocument)
        {
            if (eDocument != null)
            {
                SuDokument dok = null;

                try
                {
                    if (string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        eDocument.NumberExternal = eDocument.NumberFull;
                    }

                    dok = PrzygotujDokument(eDocument);

                    DodajPozycje(dok, eDocument);
                    DodajUslugeTransportu(dok, eDocument);

                    UstawWartoscDokumentu(dok, eDocument.Summary);

                    try
                    {
                        DodajFormePlatnosci(dok, eDocument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dok, eDocument);

                    if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        DbRetUni istniejacyDok = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId);

                        if (istniejacyDok != null)
                        {
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + istniejacyDok.Numer);
                        }
                    }

                    dok.Zapisz();

                    string numerDok = dok.NumerPelny;
                    dok.Zamknij();

                    return numerDok;
                }
                catch (Exception ex)
                {
                    try
                    {
                        dok.Zamknij();
                    }
                    catch
                    {

                    }

                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu ZD: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }
        /// <summary>
        /// Purchase variant: like UtworzZK, except that the duplicate lookup also filters by
        /// contractor.
        /// </summary>
        private string UtworzDokZakupu(EDocument eDocument)
        {
            if (eDocument != null)
            {
                SuDokument dok = null;

                try
                {
                    if (string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        eDocument.NumberExternal = eDocument.NumberFull;
                    }

                    dok = PrzygotujDokument(eDocument);

                    DodajPozycje(dok, eDocument);
                    DodajUslugeTransportu(dok, eDocument);

                    UstawWartoscDokumentu(dok, eDocument.Summary);

                    try
                    {
                        DodajFormePlatnosci(dok, eDocument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dok, eDocument);

                    if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        // Passing dok.KontrahentId means the same external number from a different
                        // contractor is not reported as a duplicate.
                        DbRetUni istniejacyDok = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId, dok.KontrahentId);

                        // A returned record whose ID is 0 or less counts as not found.
                        if (istniejacyDok != null && istniejacyDok.ID > 0)
                        {
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + istniejacyDok.Numer);
                        }
                    }

                    dok.Zapisz();

                    string numerDok = dok.NumerPelny;
                    dok.Zamknij();

                    return numerDok;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // As in the other variants, a failure while closing is swallowed so the
                        // wrapped error below is the one raised.
                        dok.Zamknij();
                    }
                    catch
                    {

                    }

                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu zakupu: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }
    }
}
