/*
 * Defines fixed sets of selectable options, each a sealed class that pairs an enum value with a
 * display label and exposes its choices as static readonly instances. ToString returns the label,
 * so any code that formats one of these objects as text shows the label rather than the type name.
 * Static list methods build a new list on each call from the shared instances, so callers may
 * reorder or trim their list without affecting other callers, though the items themselves are
 * shared. The nested DokumentyHelper part adds a private price-level enum and two callback
 * delegate signatures, and a string extension closes the file.
 */
using zenrilor.PreEncjeERP;
using System.Collections.Generic;
using System.Collections.Concurrent;
using ADODB;
using erpLinker_EDI_XML;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        #region DELEGATY
        /// <summary>
        /// Explicit values fix each member's integer: zero is the only non-negative one, and the
        /// others run from -1 down to -14. Casting an int such as -3 therefore yields
        /// SredniaArytmetycznaCenaIstniejącychDostaw, while an int outside 0 to -14 casts without
        /// error to an unnamed value. The enum is private, so it is visible only inside
        /// DokumentyHelper, including its other partial files.
        /// </summary>
        private enum EPoziomCen
        {
            CenaKartotekowa = 0,
            CenaOstatniejDostawy = -1,
            SredniaWazonaCenaIstniejacychDostaw = -2,
            SredniaArytmetycznaCenaIstniejącychDostaw = -3,
            CenaNajstarszejIstniejącejDostawy = -4,
            CenaNajmłodszejIstniejącejDostawy = -5,
            MinimalnaCenaIstniejącychDostaw = -6,
            MaksymalnaCenaIstniejącychDostaw = -7,
            MinimalnaCenaDstawy = -8,
            MaksymalnaCenaDostawy = -9,
            OstatniaCenaSprzedazy = -10,
            OstatniaCenaSprzedazyKontrahenta = -11,
            OstatniaCenaZakupu = -12,
            OstatniaCenaZakupuKontrahenta = -13,
            OstatniaCenaPrzychodu = -14
        }
       
        /// <summary>
        /// Defines only a signature taking two integers, idx and suma; whatever handler is attached
        /// decides how they are interpreted.
        /// </summary>
        public delegate void PostepPrac(int idx, int suma);
        /// <summary>
        /// The description parameter defaults to null, so an invoker may pass just the two integers
        /// and the handler then receives null as the description.
        /// </summary>
        public delegate void PostepPracZOpisem(int idx, int suma, string opisOperacji = null);
        #endregion
    }

    /// <summary>
    /// The constructor is private, so the six static fields are the only instances. The setters are
    /// public, however, so assigning to a property of one of these shared instances changes it for
    /// every holder of that instance.
    /// </summary>
    public sealed class RozpoznawanieKlientow
    {
        #region POLA
        public ERozpoznajKontrahentaWg RozpoznawanieWg { get; set; }
        public string Nazwa { get; set; }
        #endregion

        #region ENUMERATORY
        /// <summary>
        /// Each field pairs one ERozpoznajKontrahentaWg member with the label that ToString
        /// returns.
        /// </summary>
        public static readonly RozpoznawanieKlientow SymbolKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.Symbol, "Symbol");
        public static readonly RozpoznawanieKlientow NazwaKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.Nazwa, "Nazwa");
        public static readonly RozpoznawanieKlientow NIPKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.NIP, "NIP");
        public static readonly RozpoznawanieKlientow EMailKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.EMail, "EMail");
        public static readonly RozpoznawanieKlientow Dowolne = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.Dowolne, "Dowolne");
        public static readonly RozpoznawanieKlientow PESEL = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.PESEL, "PESEL");
        #endregion

        #region KONSTRUKTOR
        private RozpoznawanieKlientow(ERozpoznajKontrahentaWg rozpoznawajWg, string nazwa)
        {
            RozpoznawanieWg = rozpoznawajWg;
            Nazwa = nazwa;
        }
        public override string ToString()
        {
            return Nazwa;
        }

        /// <summary>
        /// Returns the six instances in a fixed order that differs from declaration order: PESEL
        /// comes before Dowolne, which is last.
        /// </summary>
        public static List<RozpoznawanieKlientow> PobierzListe()
        {
            return new List<RozpoznawanieKlientow>()
            {
                SymbolKh,
                NazwaKh,
                NIPKh,
                EMailKh,
                PESEL,
                Dowolne
            };
        }
        #endregion
    }
    /// <summary>
    /// Follows the same pattern with three KSeF status choices. Only the Domyslny label carries a
    /// Polish diacritic, so a match on Nazwa must use the exact label text.
    /// </summary>
    public sealed class StatusyDokKSeF
    {
        #region POLA
        public EStatusDokKSeF StatusDoKSeF { get; set; }
        public string Nazwa { get; set; }
        #endregion

        #region ENUMERATORY
        public static readonly StatusyDokKSeF Domyslny = new StatusyDokKSeF(EStatusDokKSeF.Domyslny, "Domyślny");
        public static readonly StatusyDokKSeF Tradycyjna = new StatusyDokKSeF(EStatusDokKSeF.FakturaTradycyjna, "Tradycyjna");
        public static readonly StatusyDokKSeF DoKSeF = new StatusyDokKSeF(EStatusDokKSeF.FakturaDoKSeF, "Do KSeF");
        #endregion

        #region KONSTRUKTOR
        private StatusyDokKSeF(EStatusDokKSeF status, string nazwa)
        {
            StatusDoKSeF = status;
            Nazwa = nazwa;
        }
        public override string ToString()
        {
            return Nazwa;
        }

        /// <summary>
        /// Returns a new list ordered Domyslny, Tradycyjna, DoKSeF.
        /// </summary>
        public static List<StatusyDokKSeF> PobierzListe()
        {
            return new List<StatusyDokKSeF>()
            {
                Domyslny,
                Tradycyjna,
                DoKSeF
            };
        }
        #endregion
    }

    /// <summary>
    /// Unlike the other option classes, this one has a public parameterless constructor. An
    /// instance created with it has the default Typ, a null Nazwa and a Typ_GT of 0, and is not one
    /// of the static instances.
    /// </summary>
    public sealed class TypyDokumentow_HandloMag
    {
        #region POLA
        public ETypDokumentu_HandloMag Typ { get; set; }

        public string Nazwa { get; set; }

        /// <summary>
        /// This integer is not unique per type: PA and PAi share 21, WZ and WZv share 11, PZ and
        /// PZv share 10, and FZ and RR share 1. A lookup from Typ_GT back to a document type can
        /// therefore match two instances.
        /// </summary>
        public int Typ_GT { get; set; }
        #endregion

        #region ENUMERATORY
        public static readonly TypyDokumentow_HandloMag FS = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FS, "(FS) Faktura VAT Sprzedaży", 2);
        public static readonly TypyDokumentow_HandloMag PA = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PA, "(PA) Paragon", 21);
        public static readonly TypyDokumentow_HandloMag PAi = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PAi, "(PAi) Paragon imienny", 21);
        public static readonly TypyDokumentow_HandloMag ZK = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.ZK, "(ZK) Zamówienie od klienta", 16);
        public static readonly TypyDokumentow_HandloMag WZ = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.WZ, "(WZ) Wydanie zewnętrzne", 11);
        public static readonly TypyDokumentow_HandloMag WZv = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.WZv, "(WZv) Wydanie zewnętrzne z VAT", 11);
        public static readonly TypyDokumentow_HandloMag PZ = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PZ, "(PZ) Przyjęcie zewnętrzne", 10);
        public static readonly TypyDokumentow_HandloMag PZv = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PZv, "(PZv) Przyjęcie zewnętrzne z VAT", 10);
        public static readonly TypyDokumentow_HandloMag FZ = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FZ, "(FZ) Faktura VAT Zakupu", 1);
        public static readonly TypyDokumentow_HandloMag PW = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.PW, "(PW) Przychód wewnętrzny", 12);
        public static readonly TypyDokumentow_HandloMag RW = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.RW, "(RW) Rozchód wewnętrzny", 13);
        public static readonly TypyDokumentow_HandloMag MM = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.MM, "(MM) Przesunięcie MM", 9);
        public static readonly TypyDokumentow_HandloMag FSk = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FSk, "(FSk) Korekta Faktury Sprzedaży", 6);
        public static readonly TypyDokumentow_HandloMag FZk = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.FZk, "(FZk) Korekta Faktury Zakupu", 5);
        public static readonly TypyDokumentow_HandloMag RR = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.RR, "(RR) Faktura RR", 1);
        public static readonly TypyDokumentow_HandloMag ZD = new TypyDokumentow_HandloMag(ETypDokumentu_HandloMag.ZD, "(ZD) Zlecenie Dostawy", 15);
        #endregion

        #region KONSTRUKTOR
        /// <summary>
        /// Leaves every property at its default, so the caller must set Typ, Nazwa and Typ_GT.
        /// </summary>
        public TypyDokumentow_HandloMag() { }

        private TypyDokumentow_HandloMag(ETypDokumentu_HandloMag typ, string nazwa, int typGT)
        {
            Typ = typ;
            Nazwa = nazwa;
            Typ_GT = typGT;
        }
        public override string ToString()
        {
            return Nazwa;
        }

        /// <summary>
        /// Equals Handlowe followed by Magazynowe in the same order, giving 14 entries. The
        /// corrections FSk and FZk are declared above but do not appear in this list or in any
        /// other list method here.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Wszystkie()
        {
            return new List<TypyDokumentow_HandloMag>()
            {
                FS,
                PA,
                PAi,
                ZK,
                FZ,
                RR,
                ZD,
                WZ,
                WZv,
                PZ,
                PZv,
                PW,
                RW,
                MM
            };
        }
        /// <summary>
        /// Holds seven types: the sales types plus ZK, the purchase types FZ and RR, and ZD.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Handlowe()
        {
            return new List<TypyDokumentow_HandloMag>()
            {
                FS,
                PA,
                PAi,
                ZK,
                FZ,
                RR,
                ZD
            };
        }
        /// <summary>
        /// Holds seven types: WZ and PZ with their VAT variants, and the three internal types PW,
        /// RW and MM.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Magazynowe()
        {
            return new List<TypyDokumentow_HandloMag>()
            {
                WZ,
                WZv,
                PZ,
                PZv,
                PW,
                RW,
                MM
            };
        }
        /// <summary>
        /// A subset of Magazynowe, containing only PW, RW and MM.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Wewnetrzne()
        {
            return new List<TypyDokumentow_HandloMag>()
            {
                PW,
                RW,
                MM
            };
        }

        /// <summary>
        /// A subset of Handlowe that leaves out ZK, FZ, RR and ZD.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Sprzedazowe()
        {
            return new List<TypyDokumentow_HandloMag>()
            {
                FS,
                PA,
                PAi
            };
        }

        /// <summary>
        /// Both members of this list carry Typ_GT 1.
        /// </summary>
        public static List<TypyDokumentow_HandloMag> Zakupowe()
        {
            return new List<TypyDokumentow_HandloMag>()
            {
                FZ,
                RR
            };
        }

        /// <summary>
        /// Takes the enum rather than an instance, so it also covers GO and FSz, which have no
        /// static instance in this class. It returns true for exactly eight members: GO, FS, FSk,
        /// FSz, PAi, WZ, WZv and ZK. For example, PAi gives true while PA gives false, and every
        /// purchase, receipt and internal type gives false.
        /// </summary>
        public static bool CzyObslugujeAdresDostawy(ETypDokumentu_HandloMag typ)
        {
            if (typ == ETypDokumentu_HandloMag.GO || typ == ETypDokumentu_HandloMag.FS || typ == ETypDokumentu_HandloMag.FSk ||
                 typ == ETypDokumentu_HandloMag.FSz || typ == ETypDokumentu_HandloMag.PAi || typ == ETypDokumentu_HandloMag.WZ ||
                 typ == ETypDokumentu_HandloMag.WZv || typ == ETypDokumentu_HandloMag.ZK)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
    /// <summary>
    /// Follows the same pattern for the field used to match goods, with sixteen static instances
    /// and a private constructor.
    /// </summary>
    public sealed class RozpoznawanieTowarow
    {
        #region POLA
        public ERozpoznajTowarWg RozpoznawanieWg { get; set; }

        public string Nazwa { get; set; }
        #endregion

        #region ENUMERATORY
        public static readonly RozpoznawanieTowarow Symbol = new RozpoznawanieTowarow(ERozpoznajTowarWg.Symbol, "Symbol");
        public static readonly RozpoznawanieTowarow SymbolDostawcy = new RozpoznawanieTowarow(ERozpoznajTowarWg.SymbolDostawcy, "Symbol u Dostawcy");
        public static readonly RozpoznawanieTowarow NazwaTw = new RozpoznawanieTowarow(ERozpoznajTowarWg.NazwaTowaru, "Nazwa");
        public static readonly RozpoznawanieTowarow KodKreskowy = new RozpoznawanieTowarow(ERozpoznajTowarWg.KodKreskowy, "Kod kreskowy");
        public static readonly RozpoznawanieTowarow Uwagi = new RozpoznawanieTowarow(ERozpoznajTowarWg.Uwagi, "Uwagi");
        public static readonly RozpoznawanieTowarow Opis = new RozpoznawanieTowarow(ERozpoznajTowarWg.Opis, "Opis");
        public static readonly RozpoznawanieTowarow PW1 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW1, "Pole własne 1");
        public static readonly RozpoznawanieTowarow PW2 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW2, "Pole własne 2");
        public static readonly RozpoznawanieTowarow PW3 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW3, "Pole własne 3");
        public static readonly RozpoznawanieTowarow PW4 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW4, "Pole własne 4");
        public static readonly RozpoznawanieTowarow PW5 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW5, "Pole własne 5");
        public static readonly RozpoznawanieTowarow PW6 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW6, "Pole własne 6");
        public static readonly RozpoznawanieTowarow PW7 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW7, "Pole własne 7");
        public static readonly RozpoznawanieTowarow PW8 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW8, "Pole własne 8");
        public static readonly RozpoznawanieTowarow PW_Dowolne = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW_dowolne, "Pole własne dowolne");
        public static readonly RozpoznawanieTowarow Dowolne = new RozpoznawanieTowarow(ERozpoznajTowarWg.Dowolne, "Dowolne pole");
        #endregion

        #region KONSTRUKTOR
        private RozpoznawanieTowarow(ERozpoznajTowarWg rozpoznawajWg, string nazwa)
        {
            RozpoznawanieWg = rozpoznawajWg;
            Nazwa = nazwa;
        }

        public override string ToString()
        {
            return Nazwa;
        }

        /// <summary>
        /// Returns all sixteen instances in declaration order: six named fields, the eight numbered
        /// custom fields, then PW_Dowolne and Dowolne.
        /// </summary>
        public static List<RozpoznawanieTowarow> PobierzListePelna()
        {
            return new List<RozpoznawanieTowarow>()
            {
                Symbol,
                SymbolDostawcy,
                NazwaTw,
                KodKreskowy,
                Uwagi,
                Opis,
                PW1,
                PW2,
                PW3,
                PW4,
                PW5,
                PW6,
                PW7,
                PW8,
                PW_Dowolne,
                Dowolne
            };
        }
        /// <summary>
        /// Returns a five-item subset of the full list. It leaves out Uwagi, every numbered custom
        /// field, PW_Dowolne and Dowolne.
        /// </summary>
        public static List<RozpoznawanieTowarow> PobierzListePodstawowa()
        {
            return new List<RozpoznawanieTowarow>()
            {
                Symbol,
                SymbolDostawcy,
                NazwaTw,
                KodKreskowy,
                Opis
            };
        } 
        #endregion
    }
    /// <summary>
    /// Offers two choices, one that applies a warehouse effect and one that withdraws it, each
    /// wrapping an ESkutekMagazynowy value with a label.
    /// </summary>
    public sealed class SkutkiMagazynowe
    {
        #region POLA
        public ESkutekMagazynowy Skutek { get; set; }

        public string Nazwa { get; set; }
        #endregion

        #region ENUMERATORY
        public static readonly SkutkiMagazynowe Wywolaj = new SkutkiMagazynowe(ESkutekMagazynowy.Wywolaj, "Wywołaj skutek");
        public static readonly SkutkiMagazynowe Wycofaj = new SkutkiMagazynowe(ESkutekMagazynowy.Wycofaj, "Wycofaj skutek");
        #endregion

        #region KONSTRUKTOR
        private SkutkiMagazynowe(ESkutekMagazynowy skutek, string nazwa)
        {
            Skutek = skutek;
            Nazwa = nazwa;
        }
        public override string ToString()
        {
            return Nazwa;
        }

        /// <summary>
        /// Returns a new list with Wywolaj first and Wycofaj second.
        /// </summary>
        public static List<SkutkiMagazynowe> PobierzListe()
        {
            return new List<SkutkiMagazynowe>()
            {
                Wywolaj,
                Wycofaj
            };
        }
        #endregion
    }
    public static class StringExtensions
    {
        /// <summary>
        /// Because this is a static extension method, it can be called on a null reference without
        /// throwing. It returns true only when the string contains at least one non-whitespace
        /// character: null, "" and "   " all give false, while " a " gives true.
        /// </summary>
        public static bool IsNotEmpty(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }
}
