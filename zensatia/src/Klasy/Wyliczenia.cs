namespace zensatia.Klasy
{
    /// <summary>
    /// Układ plików źródła: plik na dokument, jeden arkusz z wieloma dokumentami albo arkusz na
    /// dokument.
    /// </summary>
    public enum ETypPliku
    {
        PlikPerDokument,
        JedenPlik_WieleDokumentow,
        JedenPlik_JedenDokument
    }

    /// <summary>
    /// Skąd schemat bierze pliki: z folderu (lub pliku) na dysku albo z serwera FTP.
    /// </summary>
    public enum ETypZrodla
    {
        Folder,
        FTP
    }

    /// <summary>
    /// Czy ceny dokumentu liczy się od netto, czy od brutto.
    /// </summary>
    public enum ELiczCenyWg
    {
        Netto,
        Brutto
    }
}
