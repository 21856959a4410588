/*
 * Sends a request to create a Subiekt document to the creation method for its type, and offers
 * small helpers for that work. Both Utworz overloads take either an EDI EDocument or a
 * PreDokument. Each rejects input whose type is missing, checks the type against fixed groups and
 * returns the string from the matching creation method. It throws for any type outside those
 * groups. The helpers map a PreEncjeERP document type to the InsERT enum, join importer error
 * descriptions into one string, and pick a display name for a one-off service from a PreTowar.
 */
using System;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Maps each listed type to the InsERT enum member of the same letters, except ZKi, which
        /// maps to the same ZK value as ZK. Any type not listed, such as MM, falls through to the
        /// FS value instead of throwing, so an unknown type quietly becomes a sales invoice.
        /// </summary>
        private InsERT.SubiektDokumentEnum PobierzTypDok(zenrilor.PreEncjeERP.ETypDokumentu_HandloMag typDok)
        {
            if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZKi)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentZK;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FS)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentFS;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FZ)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentFZ;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PA)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentPA;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PAi)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentPAi;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PW)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentPW;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PZ)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentPZ;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PZv)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentPZv;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.RR)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentRR;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.RW)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentRW;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.WZ)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentWZ;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.WZv)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentWZv;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZD)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentZD;
            else if (typDok == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZK)
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentZK;
            else
                return InsERT.SubiektDokumentEnum.gtaSubiektDokumentFS;
        }

        /// <summary>
        /// Appends each error's Opis followed by "; ", so two errors "A" and "B" give "A; B; " with
        /// a trailing separator. An empty collection returns an empty string.
        /// </summary>
        private string PobierzBledyImporteraEpp(InsERT.ImBledyWykonania bledy)
        {
            var wynik = "";

            foreach (InsERT.ImBladWykonania blad in bledy)
            {
                wynik += blad.Opis + "; ";
            }

            return wynik;
        }

        /// <summary>
        /// Returns null for a null PreTowar. Otherwise it keeps Nazwa unless CzyPusty reports it
        /// empty and Symbol has visible text. For example, an empty Nazwa with Symbol "X1" yields
        /// "X1". If Symbol is also blank, the empty Nazwa is returned unchanged.
        /// </summary>
        private string PobierzNazweDlaUslugiJednorazowej(zenrilor.PreEncjeERP.PreTowar preTowar)
        {
            if (preTowar == null)
                return null;

            var nazwaUslugi = preTowar.Nazwa;

            if (zenrilor.PreEncjeERP.Funkcje.CzyPusty(nazwaUslugi) && !string.IsNullOrWhiteSpace(preTowar.Symbol))
                nazwaUslugi = preTowar.Symbol;

            return nazwaUslugi;
        }


        /// <summary>
        /// Dispatches on EDocument.Type. Fv and Fvvat both create a sales document, and Kp and
        /// Plkasowy both go to the ZK path. The five internal movement types share the warehouse
        /// path.
        /// </summary>
        public string Utworz(erpLinker_EDI_XML.EDocument eDocument)
        {
            var wynik = "";

            // This gives a specific message for an unset type. Without it, a null type would fail
            // every comparison below and reach the generic unsupported-type exception with an
            // empty type in its text.
            if (eDocument.Type == null)
                throw new Exception("Nie ustawiono typu dokumentu EDocument");

            if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.Fv ||
                eDocument.Type == erpLinker_EDI_XML.EDocumentType.Fvvat)
                wynik = UtworzDokSprzedazowy(eDocument);
            else if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.Kp ||
                eDocument.Type == erpLinker_EDI_XML.EDocumentType.Plkasowy)
                wynik = UtworzZK(eDocument);
            else if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.Za)
                wynik = UtworzZD(eDocument);
            else if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.Fzvat)
                wynik = UtworzDokZakupu(eDocument);
            else if (eDocument.Type == erpLinker_EDI_XML.EDocumentType.Rozchodwewnetrzny ||
                eDocument.Type == erpLinker_EDI_XML.EDocumentType.Przesuniecie ||
                eDocument.Type == erpLinker_EDI_XML.EDocumentType.Przyjeciewewnetrznewv ||
                eDocument.Type == erpLinker_EDI_XML.EDocumentType.Przyjeciewewnetrznezewnetrznewartosciowe ||
                eDocument.Type == erpLinker_EDI_XML.EDocumentType.Wydaniewewnetrznezwewnetrznewartosciowe
                )
                wynik = UtworzMagazynowy(eDocument);
            else
                throw new Exception("Nieobsługiwany typ dokumentu: " + eDocument.Type);

            return wynik;
        }

        /// <summary>
        /// Tworzy w Subiekcie dokument z PreDokumentu i zwraca jego pełny numer. FS, PA i PAi dają
        /// dokument sprzedaży, ZK i ZD zamówienia, FZ i RR dokument zakupu, WZ, WZv, PZ i PZv
        /// dokument magazynowy, a PW, RW i MM wewnętrzny; inny typ rzuca wyjątek.
        /// </summary>
        public string Utworz(zenrilor.PreEncjeERP.PreDokument preDokument)
        {
            if (preDokument == null)
                throw new Exception("Nie podano danych dokumentu");
            // The type must be checked with HasValue before reading Value. Reading Value on an
            // empty nullable would throw InvalidOperationException instead of this message.
            if (!preDokument.TypDokumentu.HasValue)
                throw new Exception("Nie ustawiono typu dokumentu PreDokument");

            var typ = preDokument.TypDokumentu.Value;
            // Each branch returns at once, so the order of the checks does not matter, since the
            // groups do not overlap.
            if (typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FS ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PA ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PAi)
                return UtworzDokSprzedazowy(preDokument);
            if (typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZK)
                return UtworzZK(preDokument);
            if (typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.ZD)
                return UtworzZD(preDokument);
            if (typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.FZ ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.RR)
                return UtworzDokZakupu(preDokument);
            if (typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.WZ ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.WZv ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PZ ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PZv)
                return UtworzMagazynowy(preDokument);
            if (typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.PW ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.RW ||
                typ == zenrilor.PreEncjeERP.ETypDokumentu_HandloMag.MM)
                return UtworzWewnetrzny(preDokument);
            // Types not grouped above end here. For example, ZKi is accepted by PobierzTypDok but
            // is not dispatched by this overload, so it throws.
            throw new Exception("Nieobsługiwany typ dokumentu: " + preDokument.TypDokumentu);
        }
    }
}
