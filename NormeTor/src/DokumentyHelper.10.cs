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
            string str;
            if (eDocument == null)
            {
                throw new Exception("Nie podano danych dokumentu");
            }
            SuDokument doc = null;
            int num;
            int? number;
            int num3;
            try
            {
                doc = this.PrzygotujDokument(eDocument);
                this.DodajPozycje(doc, eDocument);
                this.DodajUslugeTransportu(doc, eDocument);
                this.UstawWartoscDokumentu(doc, eDocument.Summary);
                try
                {
                    // A payment method that cannot be set is only logged as a warning; the
                    // document is still saved without it.
                    this.DodajFormePlatnosci(doc, eDocument);
                }
                catch (Exception exception)
                {
                    this.Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + exception.Message, ERodzajInfo.Warning));
                }
                this.UstawStatus(doc, eDocument);
                if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                {
                    num = 0;
                    // A document without a contractor is checked against contractor id 0.
                    if (!DBNull.Value.Equals(doc.KontrahentId))
                    {
                        num = doc.KontrahentId;
                    }
                    dynamic znaleziony = this.ZnajdzWgNrOryg(eDocument.NumberExternal, this.PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId, num);
                    if (znaleziony != null)
                    {
                        throw new Exception("Istnieje już taki dokument na tym magazynie - " + znaleziony.Numer);
                    }
                }
                // The full-number check also needs the creation date and runs only when a
                // contractor is set.
                if (!string.IsNullOrWhiteSpace(eDocument.NumberFull) && !DBNull.Value.Equals(doc.KontrahentId))
                {
                    dynamic duplikat = this.ZnajdzDuplikatFs(eDocument.NumberFull, eDocument.CreationDateField, Sub.MagazynId, doc.KontrahentId);
                    if (duplikat != null)
                    {
                        throw new Exception("Istnieje już taki dokument na tym magazynie - " + duplikat.Numer);
                    }
                }
                number = eDocument.Number;
                num3 = 0;
                // Only a positive imported number is applied. If Subiekt rejects it, a warning is
                // logged and saving goes on.
                if ((number.GetValueOrDefault() > num3) && (number != null))
                {
                    try
                    {
                        number = eDocument.Number;
                        doc.Numer = number.Value;
                    }
                    catch (Exception)
                    {
                        if (this.Worker != null)
                        {
                            this.Worker.ReportProgress(-1, new WiadomoscLoga("Subiekt nie przyjął numeru dokumentu: " + eDocument.Number.ToString() + ". Być może numer jest już zajęty przez inny dokument.", ERodzajInfo.Warning));
                        }
                    }
                }
                // When the setting excludes reservations, the missing-stock calculation ignores
                // reserved quantities.
                if (!this.NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                {
                    doc.PozycjeBrakujace.PomijanieRezerwacji = true;
                }
                doc.Zapisz();
                // The full number is read before Zamknij because it is the value returned.
                string str2 = doc.NumerPelny;
                doc.Zamknij();
                str = str2;
            }
            catch (Exception exception2)
            {
                string brak = "";
                try
                {
                    // doc is still null if PrzygotujDokument threw, so the stock listing and
                    // Zamknij are each wrapped to keep the original error from being masked.
                    foreach (SuBrak brak2 in doc.PozycjeBrakujace)
                    {
                        brak = brak + "[" + brak2.TowarSymbol + "] " + brak2.TowarNazwa + " - brakuje " + brak2.Brak.ToString() + " | ";
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    doc.Zamknij();
                }
                catch
                {
                }
                // The error is translated, and any missing items are appended as "[symbol] name -
                // brakuje n | ".
                string msg = this.NormeTor.HResultTlumacz.ZnajdzBlad(exception2.Message);
                if (!string.IsNullOrWhiteSpace(brak))
                {
                    msg = msg + ". BRAKI: " + brak;
                }
                throw new Exception("Błąd podczas tworzenia/zapisu dokumentu sprzedaży: " + msg);
            }
            return str;
        }
    }
}
