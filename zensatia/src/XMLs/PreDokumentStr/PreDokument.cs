using System.Collections.Generic;

namespace zensatia.XMLs.PreDokumentStr
{
    /// <summary>
    /// The program's own PreDokument file with every value kept as text (for example "12,50" or
    /// "15.03.2024"), which the typed PreDokument cannot read.
    /// </summary>
    public class PreDokument
    {
        public string NumerZewnetrzny { get; set; }
        public string DataUtworzenia { get; set; }
        public string DataDostawy { get; set; }
        public string TerminPlatnosci { get; set; }
        public string Waluta { get; set; }
        public PreKlient Klient { get; set; }
        public List<PrePozycja> Produkty { get; set; }
    }

    /// <summary>
    /// The counterparty as text.
    /// </summary>
    public class PreKlient
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string NIP { get; set; }
        public PreAdres AdresGlowny { get; set; }
    }

    /// <summary>
    /// The counterparty's main address.
    /// </summary>
    public class PreAdres
    {
        public string Ulica { get; set; }
        public string Kod { get; set; }
        public string Miasto { get; set; }
    }

    /// <summary>
    /// One line as text; prices are net.
    /// </summary>
    public class PrePozycja
    {
        public PreTowar Towar { get; set; }
        public string Ilosc { get; set; }
        public string JM { get; set; }
        public string Vat { get; set; }
        public string CenaNettoPrzedRabatem { get; set; }
        public string CenaNettoPoRabacie { get; set; }
    }

    /// <summary>
    /// The product of a line.
    /// </summary>
    public class PreTowar
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
    }
}
