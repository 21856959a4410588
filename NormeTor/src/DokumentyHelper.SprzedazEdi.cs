/*
 * Builds and saves a sales document from an EDI document: it prepares the header, then adds items,
 * the transport service, totals, payment form and status. It rejects duplicates found by the
 * external number or by the full number, optionally forces the document number, then saves and
 * closes the document. A failing payment form or a rejected number is only logged as a warning
 * through Worker. Any other failure closes the document and rethrows with the translated message
 * and the list of shortages. The full number of the saved document is returned.
 */
namespace NormeTor
{
    using ADODB;
    using zenrilor.PreEncjeERP;
    using InsERT;
    using Microsoft.CSharp.RuntimeBinder;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DokumentyHelper
    {
        private string UtworzDokSprzedazowy(erpLinker_EDI_XML.EDocument eDocument)
        {
            string numerDok;
            if (eDocument == null)
            {
                throw new Exception("Nie podano danych dokumentu");
            }
            SuDokument doc = null;
            int kontrahentId;
            try
            {
                doc = this.PrzygotujDokument(eDocument);
                this.DodajPozycje(doc, eDocument);
                this.DodajUslugeTransportu(doc, eDocument);
                this.UstawWartoscDokumentu(doc, eDocument.Summary);
                // The payment form is not essential, so its failure is downgraded to a warning and
                // document creation continues.
                try
                {
                    this.DodajFormePlatnosci(doc, eDocument);
                }
                catch (Exception exception)
                {
                    this.Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + exception.Message, ERodzajInfo.Ostrzezenie));
                }
                this.UstawStatus(doc, eDocument);
                if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                {
                    // If the document has no contractor (DBNull), 0 is passed, so the
                    // original-number lookup runs without a real contractor.
                    kontrahentId = 0;
                    if (!DBNull.Value.Equals(doc.KontrahentId))
                    {
                        kontrahentId = doc.KontrahentId;
                    }
                    DbRetUni znaleziony = this.ZnajdzWgNrOryg(eDocument.NumberExternal, this.PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId, kontrahentId);
                    if (znaleziony != null)
                    {
                        throw new Exception("Istnieje już taki dokument na tym magazynie - " + znaleziony.Numer);
                    }
                }
                // The full-number duplicate check needs a contractor, so it is skipped for
                // documents without one.
                if (!string.IsNullOrWhiteSpace(eDocument.NumberFull) && !DBNull.Value.Equals(doc.KontrahentId))
                {
                    DbRetUni duplikat = this.ZnajdzDuplikatFs(eDocument.NumberFull, eDocument.CreationDateField, Sub.MagazynId, doc.KontrahentId);
                    if (duplikat != null)
                    {
                        throw new Exception("Istnieje już taki dokument na tym magazynie - " + duplikat.Numer);
                    }
                }
                if (eDocument.Number > 0)
                {
                    // If the number setter throws, the document keeps the number the ERP assigns
                    // itself and saving still goes ahead.
                    try
                    {
                        doc.Numer = eDocument.Number.Value;
                    }
                    catch (Exception)
                    {
                        if (this.Worker != null)
                        {
                            this.Worker.ReportProgress(-1, new WiadomoscLoga("Subiekt nie przyjął numeru dokumentu: " + eDocument.Number.ToString() + ". Być może numer jest już zajęty przez inny dokument.", ERodzajInfo.Ostrzezenie));
                        }
                    }
                }
                if (!this.NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                {
                    // With this flag set, the shortage check on save ignores reservations, as the
                    // settings ask.
                    doc.PozycjeBrakujace.PomijanieRezerwacji = true;
                }
                doc.Zapisz();
                // The full number is read after Zapisz, once saving has fixed it, and before
                // Zamknij.
                numerDok = doc.NumerPelny;
                doc.Zamknij();
            }
            catch (Exception exception2)
            {
                // Shortages are gathered as entries like "[A1] Name - brakuje 2 | ". The try also
                // covers a null doc when PrzygotujDokument failed, in which case braki stays
                // empty.
                string braki = "";
                try
                {
                    foreach (SuBrak brak in doc.PozycjeBrakujace)
                    {
                        braki = braki + "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    // A failure to close is swallowed so that the original error is the one
                    // reported.
                    doc.Zamknij();
                }
                catch
                {
                }
                // The raw message is translated through HResultTlumacz before the prefix and the
                // shortage list are added.
                string msg = this.NormeTor.HResultTlumacz.ZnajdzBlad(exception2.Message);
                if (!string.IsNullOrWhiteSpace(braki))
                {
                    msg = msg + ". BRAKI: " + braki;
                }
                throw new Exception("Błąd podczas tworzenia/zapisu dokumentu sprzedaży: " + msg);
            }
            return numerDok;
        }
    }
}
