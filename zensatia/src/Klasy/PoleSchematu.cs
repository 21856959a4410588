using System;
using System.Collections.Generic;
using System.Linq;

namespace zensatia.Klasy
{
    /// <summary>
    /// Pole, które schemat może przypisać kolumnie arkusza.
    /// </summary>
    public class PoleSchematu
    {
        public EPoleSchematu Pole { get; set; }

        /// <summary>
        /// Nazwa wyświetlana, np. "Dokument-Numer" dla Dokument_Numer. Nie jest zapisywana w schemacie.
        /// </summary>
        public string Nazwa
        {
            get { return Pole.ToString().Replace('_', '-'); }
        }

        /// <summary>
        /// Wszystkie pola w kolejności wyliczenia, np. dla siatki edytora schematu.
        /// </summary>
        public static List<PoleSchematu> PobierzListe()
        {
            return Enum.GetValues(typeof(EPoleSchematu)).Cast<EPoleSchematu>().Select(p => new PoleSchematu() { Pole = p }).ToList();
        }

        public override string ToString()
        {
            return Nazwa;
        }
    }

    /// <summary>
    /// Przypisanie pola do kolumny arkusza; NrKolumny liczy się od 0.
    /// </summary>
    public class ZmapowanePoleSchematu
    {
        public PoleSchematu WybranePole { get; set; }
        public int NrKolumny { get; set; }
    }
}
