using System;
using erpLinker_EDI_XML;
using NormeTor;
using zenrilor.PreEncjeERP;

namespace zensatia.Klasy
{
    /// <summary>
    /// Pomocnicze operacje na dokumentach EDI XML dla importera.
    /// </summary>
    public class erpLinkerEdiXmlHelper
    {
        /// <summary>
        /// Typ dokumentu schematu jako typ dokumentu EDI.
        /// </summary>
        public EDocumentType KonwertujTyp(TypyDokumentow_HandloMag typ)
        {
            switch (typ.Typ)
            {
                case ETypDokumentu_HandloMag.FS:
                    return EDocumentType.CorrectionVAT;
                case ETypDokumentu_HandloMag.PA:
                case ETypDokumentu_HandloMag.PAi:
                    return EDocumentType.InvoiceBill;
                case ETypDokumentu_HandloMag.ZK:
                    return EDocumentType.DeclarationOfGoodsForSale;
                case ETypDokumentu_HandloMag.ZD:
                    return EDocumentType.ExternalDelivery_ExternalReceiptOfGoods;
                case ETypDokumentu_HandloMag.FZ:
                case ETypDokumentu_HandloMag.RR:
                    return EDocumentType.InvoiceVAT;
                case ETypDokumentu_HandloMag.PZ:
                case ETypDokumentu_HandloMag.PZv:
                    return EDocumentType.Delivery_ReceiptOfGoods;
                case ETypDokumentu_HandloMag.WZ:
                case ETypDokumentu_HandloMag.WZv:
                    return EDocumentType.InternalRelease_InternalReceiptOfGoods;
                case ETypDokumentu_HandloMag.PW:
                    return EDocumentType.Przyjeciewewnetrznewv;
                case ETypDokumentu_HandloMag.RW:
                    return EDocumentType.Rozchodwewnetrzny;
                case ETypDokumentu_HandloMag.MM:
                    return EDocumentType.Przesuniecie;
            }
            throw new Exception("Typ dokumentu " + typ.Nazwa + " nie jest obsługiwany dla plików EDI");
        }

        /// <summary>
        /// Numer dokumentu do logów: pełny i obcy ("pełny/obcy"), jeden z nich albo numer.
        /// </summary>
        public string PobierzNumerDokumentu(EDocument dokument)
        {
            if (!string.IsNullOrEmpty(dokument.NumberFull) && !string.IsNullOrEmpty(dokument.NumberExternal))
            {
                return dokument.NumberFull + "/" + dokument.NumberExternal;
            }
            if (!string.IsNullOrEmpty(dokument.NumberFull))
            {
                return dokument.NumberFull;
            }
            if (!string.IsNullOrEmpty(dokument.NumberExternal))
            {
                return dokument.NumberExternal;
            }
            return dokument.Number?.ToString() ?? "";
        }

        /// <summary>
        /// Czy pozycja wskazuje kartotekę: symbol, kod kreskowy albo nazwę.
        /// </summary>
        public bool CzyItemMaPozycje(DocumentItem pozycja)
        {
            return !string.IsNullOrWhiteSpace(pozycja.SKU) || !string.IsNullOrWhiteSpace(pozycja.EAN) || !string.IsNullOrWhiteSpace(pozycja.Name);
        }

        /// <summary>
        /// Opis towaru pozycji do logów: "[symbol] nazwa", a bez symbolu kod kreskowy.
        /// </summary>
        public string Towar_PodajSymbol(DocumentItem pozycja)
        {
            return "[" + (string.IsNullOrWhiteSpace(pozycja.SKU) ? pozycja.EAN : pozycja.SKU) + "] " + pozycja.Name;
        }
    }
}
