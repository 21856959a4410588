// Zastępnik (stand-in) Subiekt GT / Sfera: wyliczenia używane przez program.
namespace InsERT
{
    /// <summary>Rodzaj obiektów wczytywanych przez importer EPP.</summary>
    public enum WczytajEnum
    {
        gtaWczytajDokumenty = 1
    }

    /// <summary>Rodzaj dokumentu zapisywanego przez importer EPP.</summary>
    public enum SubiektDokumentEnum
    {
        gtaSubiektDokumentFZ = 1,
        gtaSubiektDokumentFS = 2,
        gtaSubiektDokumentMM = 9,
        gtaSubiektDokumentPZ = 10,
        gtaSubiektDokumentWZ = 11,
        gtaSubiektDokumentPW = 12,
        gtaSubiektDokumentRW = 13,
        gtaSubiektDokumentZD = 15,
        gtaSubiektDokumentZK = 16,
        gtaSubiektDokumentPA = 21,
        gtaSubiektDokumentPAi = 22,
        gtaSubiektDokumentPZv = 23,
        gtaSubiektDokumentWZv = 24,
        gtaSubiektDokumentRR = 25
    }

    /// <summary>Status dokumentu.</summary>
    public enum SubiektDokumentStatusEnum
    {
        gtaSubiektDokumentStatusNieokreslony = 0,
        gtaSubiektDokumentStatusZarezerwowany = 1,
        gtaSubiektDokumentStatusBezRezerwacji = 2,
        gtaSubiektDokumentStatusWywolany = 3,
        gtaSubiektDokumentStatusWycofany = 4
    }

    /// <summary>Rodzaj transakcji VAT; wspólna przestrzeń wartości z surowymi kodami 0-23.</summary>
    public enum DokVatTransakcjaVATEnum
    {
        gtaDokVatTransZakupKrajowy = 0,
        gtaDokVatTransWewnatrzwspolNabycieTowarow = 1,
        gtaDokVatTransSprzedazPozaTerytoriumKraju = 5,
        gtaDokVatTransWewnatrzwspolDostawaTowarow = 6,
        gtaDokVatTransImportTowarowSpozaUE = 9,
        gtaDokVatTransImportUslug = 10,
        gtaDokVatTransOdwrotneObciazenie = 11,
        gtaDokVatTransTransakcjaTrojstronnaNabycie = 13
    }

    /// <summary>Forma dokumentu (tradycyjna lub KSeF).</summary>
    public enum FormaDokumentuEnum
    {
        gtaFormaDokumentuFakturaTradycyjna = 0,
        gtaFormaDokumentuFakturaKSeF = 1
    }

    /// <summary>Rola odbiorcy na dokumencie.</summary>
    public enum RolaOdbiorcaEnum
    {
        gtaNieokreslony = 0,
        gtaOdbiorca = 1
    }
}
