/*
 * Looks up, deletes, imports and creates trade documents through the shared connection SubConn and
 * the objects held in Sub and DokManager. The two lookups build SQL text over dok__Dokument and
 * wrap the first matching row's id and full number in a DbRetUni, or return null. UsunPW removes
 * every PW document in one warehouse and logs each result through Worker. DodajEpp loads an EPP
 * file into the importer and saves it. UtworzDokSprzedazowy builds a sales document from a
 * PreDokument and calls ZnajdzWgNrOryg before saving, to reject a repeated external number.
 * Failures are rethrown as plain Exceptions that carry only the message text, except in UsunPW,
 * which logs them and goes on.
 */
using System;
using System.Linq;
using InsERT;
using System.Data.SqlClient;
using System.IO;
using zenrilor.PreEncjeERP;
using ADODB;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Returns the first document of the given type in the warehouse whose original number
        /// matches, or null when the number is blank or nothing matches; a failing query throws.
        /// The customer filter applies only when idKh is above zero.
        /// </summary>
        public DbRetUni ZnajdzWgNrOryg(string numer_oryginalny, TypyDokumentow_HandloMag typ, int idMag = 1, int idKh = 0)
        {
            // An id of -1 and an empty number together mean "not found". They stay that way when
            // the input is blank or no row comes back, which leads to the null return.
            int id = -1;
            string numer = "";

            if (!string.IsNullOrWhiteSpace(numer_oryginalny))
            {
                try
                {
                    // Doubling single quotes keeps the value inside the SQL string literal, e.g.
                    // O'Brien becomes O''Brien.
                    numer_oryginalny = numer_oryginalny.Replace("'", "''");

                    Recordset rs = new Recordset();
                    // Matches either the exact original number or that number followed by a
                    // bracketed suffix, so "FV 1" also finds "FV 1(2)".
                    string q = "SELECT dok_Id, dok_NrPelny FROM dok__Dokument WHERE (dok_NrPelnyOryg = '" + numer_oryginalny + "' or dok_NrPelnyOryg like '" + numer_oryginalny + "(%)')";
                    q += " and dok_Typ = " + typ.Typ_GT;
                    q += " and dok_MagId = " + idMag.ToString();

                    if (idKh > 0)
                        q += " and dok_OdbiorcaId = " + idKh.ToString();

                    rs.CursorLocation = CursorLocationEnum.adUseClient;
                    rs.Open(q, SubConn);
                    // Only the first row is read before the break. The query has no ORDER BY, so
                    // when several rows match, the database decides which one that is.
                    while (!rs.EOF)
                    {
                        id = (int)rs.Fields["dok_Id"].Value;
                        numer = rs.Fields["dok_NrPelny"].Value.ToString();
                        break;//zawsze tylko 1 wynik spodziewany
                    }
                    rs.Close();
                }
                catch (Exception e)
                {
                    // Only the inner message goes into the new exception. The original exception
                    // type is not kept.
                    throw new Exception("Błąd podczas sprawdzania, czy dokument już istnieje: " + e.Message);
                }
            }

            if (id == -1 && numer == "")
                return null;
            else
                return new DbRetUni(id, numer);
        }

        /// <summary>
        /// Finds an FS document with this exact full number, issued on the given day, in the given
        /// warehouse and for the given customer. The customer filter is always applied here, even
        /// for 0. Returns null when nothing matches, as ZnajdzWgNrOryg does.
        /// </summary>
        public DbRetUni ZnajdzDuplikatFs(string numer, DateTime dataWyst, int idMag, int idKh)
        {
            int id = -1;
            string numer2 = "";

            if (!string.IsNullOrWhiteSpace(numer))
            {
                try
                {
                    numer = numer.Replace("'", "''");

                    Recordset rs = new Recordset();
                    string q = "SELECT dok_Id, dok_NrPelny FROM dok__Dokument WHERE (dok_NrPelny = '" + numer + "')";
                    // Both bounds use the same day formatted as yyyy-MM-dd, which narrows the
                    // search to that single date.
                    q += " and dok_DataWyst >= '" + dataWyst.ToString("yyyy-MM-dd") + "' and dok_DataWyst <= '" + dataWyst.ToString("yyyy-MM-dd") + "'";
                    q += " and dok_Typ = " + TypyDokumentow_HandloMag.FS.Typ_GT;
                    q += " and dok_MagId = " + idMag.ToString();
                    q += " and dok_OdbiorcaId = " + idKh.ToString();

                    rs.CursorLocation = CursorLocationEnum.adUseClient;
                    rs.Open(q, SubConn);
                    while (!rs.EOF)
                    {
                        id = (int)rs.Fields["dok_Id"].Value;
                        numer2 = rs.Fields["dok_NrPelny"].Value.ToString();
                        break;//zawsze tylko 1 wynik spodziewany
                    }
                    rs.Close();
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas sprawdzania, czy dokument już istnieje: " + e.Message);
                }
            }

            if (id == -1 && numer2 == "")
                return null;
            else
                return new DbRetUni(id, numer2);
        }

        /// <summary>
        /// Deletes every PW document in the warehouse one at a time. A failure on one document is
        /// logged and the loop moves on to the next.
        /// </summary>
        public void UsunPW(int idMag)
        {
            var rs = new ADODB.Recordset();

            var q = "SELECT dok_Id, dok_NrPelny FROM dok__Dokument WHERE (";
            q += "  dok_Typ = " + TypyDokumentow_HandloMag.PW.Typ_GT; //PW
            q += " and dok_MagId = " + idMag.ToString();
            q += ")";


            rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            rs.Open(q, SubConn);

            SuDokument subDok = null;
            while (!rs.EOF)
            {
                int id = (int)rs.Fields["dok_Id"].Value;
                string numer = rs.Fields["dok_NrPelny"].Value.ToString();

                try
                {
                    subDok = DokManager.Wczytaj(id);
                    subDok.Usun(false);
                    // Errors from closing are ignored, so a document that is already deleted still
                    // counts as a success.
                    try { subDok.Zamknij(); } catch (Exception) { }
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Usunięto PW: " + numer, ERodzajInfo.sukces));
                }
                catch (Exception e)
                {
                    // Closes whatever document is held, ignoring errors, before the failure is
                    // logged.
                    try { subDok?.Zamknij(); } catch (Exception) { }
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas usuwania PW (\"" + numer + "\")" + e.Message, ERodzajInfo.Blad));
                }

                // MoveNext sits outside the try so the loop advances even after a failed deletion.
                rs.MoveNext();
            }
            rs.Close();
        }

        /// <summary>
        /// Imports an EPP file into the warehouse set in Ustawienia and saves it as the given
        /// document type. On success it returns just the file name, e.g. "C:\in\a.epp" gives
        /// "a.epp".
        /// </summary>
        public string DodajEpp(string sciezka, ETypDokumentu_HandloMag typDok)
        {
            InsERT.Importer imp = null;

            try
            {
                imp = Sub.Importer;

                // The warehouse is set before the file is read, so the loaded documents are tied
                // to it.
                Sub.MagazynId = this.NormeTor.Ustawienia.MagazynId;
                var wczytano = imp.WczytajPlik(sciezka, WczytajEnum.gtaWczytajDokumenty);
                if (!wczytano)
                    throw new Exception("Błąd podczas wczytywania pliku EPP." + PobierzBledyImporteraEpp(imp.BledyWykonania));

                var ok = imp.ZapiszObiekt(-1, PobierzTypDok(typDok));

                if (ok)
                    return Path.GetFileName(sciezka);
                else
                    throw new Exception("Nie udało się zapisać danych z pliku epp");
            }
            catch (Exception e)
            {
                var msg = e.Message;
                // Appends the importer's error list. If the importer was never obtained, the inner
                // catch swallows the resulting error and the message stays as it was.
                try { msg += "; " + PobierzBledyImporteraEpp(imp.BledyWykonania); } catch { }

                throw new Exception(msg);
            }
            finally
            {
                // Runs on success and on failure, so the importer is closed either way. Errors
                // from closing are ignored.
                try { imp.Zamknij(); } catch { }
                imp = null;
            }
        }

        /// <summary>
        /// Builds the document in a fixed order: header, positions, transport service, value,
        /// payment, status, duplicate check, requested number, then save. It returns the full
        /// number assigned on save, and throws when preDokument is null.
        /// </summary>
        private string UtworzDokSprzedazowy(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                InsERT.SuDokument dokument = null;
                string nrSub = "";

                try
                {
                    dokument = PrzygotujDokument(preDokument);

                    DodajPozycje(dokument, preDokument);
                    DodajUslugeTransportu(dokument, preDokument);

                    UstawWartoscDokumentu(dokument, preDokument);

                    try
                    {
                        // A payment-method failure only produces a log entry, and the document is
                        // still saved.
                        DodajFormePlatnosci(dokument, preDokument);
                    }
                    catch (Exception e)
                    {
                        this.Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + e.Message, ERodzajInfo.sukces));
                    }

                    UstawStatus(dokument, preDokument);

                    if (preDokument.NumerZewnetrzny.IsNotEmpty())
                    {
                        var td = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();

                        if (td != null)
                        {
                            DbRetUni dokExist = null;

                            // For FS, PA, PF and PP the duplicate check looks across every
                            // customer in the warehouse. Other types are checked only against this
                            // document's customer.
                            if (td.Typ == ETypDokumentu_HandloMag.FS || td.Typ == ETypDokumentu_HandloMag.PA || td.Typ == ETypDokumentu_HandloMag.PF || td.Typ == ETypDokumentu_HandloMag.PP)
                                dokExist = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, td, Sub.MagazynId);
                            else
                                dokExist = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, td, Sub.MagazynId, dokument.KontrahentId);

                            // A match on the external number aborts creation before anything is
                            // saved.
                            if (dokExist != null)
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + dokExist.Numer);
                        }
                    }

                    if (preDokument.Numer > 0)
                    {
                        try
                        {
                            // The requested number applies only when it is positive. If it is
                            // rejected, the rejection is logged and the document keeps the number
                            // it would otherwise get.
                            dokument.Numer = preDokument.Numer;
                        }
                        catch (Exception)
                        {
                            if (this.Worker != null) this.Worker.ReportProgress(-1, new WiadomoscLoga("Subiekt nie przyjął numeru dokumentu: " + preDokument.Numer + ". Być może numer jest już zajęty przez inny dokument.", ERodzajInfo.sukces));
                        }
                    }

                    // This is set before Zapisz, so the setting is in effect when the save checks
                    // stock.
                    if (!this.NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                        dokument.PozycjeBrakujace.PomijanieRezerwacji = true;

                    dokument.Zapisz();
                    nrSub = dokument.NumerPelny;
                    dokument.Zamknij();
                }
                catch (Exception e)
                {
                    var braki = "";

                    try
                    {
                        // Lists shortages as "[A1] -brakuje 2 szt | [B2] -brakuje 1 szt", then
                        // drops the trailing separator. If dokument is still null, the surrounding
                        // catch leaves braki empty.
                        foreach (InsERT.SuBrak brak in dokument.PozycjeBrakujace)
                        {
                            braki += "[" + brak.TowarSymbol + "] -brakuje " + brak.Brak.ToString() + " " + brak.Jm.ToString() + " | ";
                        }
                        if (braki.EndsWith(" | "))
                            braki = braki.Substring(0, braki.Length - 3);
                    }
                    catch (Exception)
                    { }

                    try { dokument.Zamknij(); }
                    catch { }

                    // The error message is passed through HResultTlumacz, and any shortage list is
                    // appended after ". BRAKI: ".
                    var reason = this.NormeTor.HResultTlumacz.ZnajdzBlad(e.Message);
                    if (!string.IsNullOrWhiteSpace(braki))
                        reason = reason + ". BRAKI: " + braki;

                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu sprzedaży: " + reason);
                }

                return nrSub;
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }
    }
}
