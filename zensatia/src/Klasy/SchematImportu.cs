using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using NormeTor;
using zenrilor.PreEncjeERP;
using zensatia.Klasy;

namespace zensatia
{
    /// <summary>
    /// Schemat importu: skąd i jak czytać dokumenty oraz z jakimi ustawieniami tworzyć je w
    /// Subiekcie. Zapisywany przez XmlSerializer jako FolderSchematow + Nazwa + ".xml".
    /// </summary>
    public class SchematImportu
    {
        public string Nazwa { get; set; }

        public ETypZrodla TypZrodla { get; set; }
        public ETypPliku TypPliku { get; set; }
        /// <summary>
        /// Folder z plikami albo, dla jednego pliku z wieloma dokumentami, ścieżka pliku.
        /// </summary>
        public string Sciezka { get; set; }
        /// <summary>
        /// Dane serwera FTP, gdy TypZrodla to FTP; null dla plików na dysku.
        /// </summary>
        public PolaczenieFTP DanePolaczeniaFTP { get; set; }
        public UstawieniaCSV CsvUstawienia { get; set; } = new UstawieniaCSV();
        /// <summary>
        /// Numer arkusza XLS/XLSX liczony od 0.
        /// </summary>
        public int NrArkuszaExcel { get; set; }
        public List<ZmapowanePoleSchematu> ListaZmapowanychPolSchematu { get; set; } = new List<ZmapowanePoleSchematu>();

        public TypyDokumentow_HandloMag TypDokumentu { get; set; }
        public bool NadpisujTypDokumentu { get; set; }
        public bool PomijajNumerDokumentuZPliku { get; set; }
        public Magazyn Magazyn { get; set; }
        public KategoriaDokumentu Kategoria { get; set; }
        public string Waluta { get; set; }
        public ERodzajTransakcjiVAT? RodzajTransakcjiVat { get; set; }
        public ELiczCenyWg LiczCenyWg { get; set; }
        public EOpcjeSkutkuMagazynowego SkutekMagazynowy { get; set; }
        public EStatusDokKSeF StatusDokumentuKSeF { get; set; }
        public bool DopisujTransportGdyZerowy { get; set; }
        public bool RezerwujStanyZK { get; set; }
        /// <summary>
        /// Zaznaczone wyłącza uwzględnianie rezerwacji w stanach.
        /// </summary>
        public bool PomijajRezerwacje { get; set; }
        public bool UsuwajPwPrzedImportem { get; set; }

        public ERozpoznajKontrahentaWg RozpoznawanieKontrahentow { get; set; }
        public bool KontrahentAktualizujODaneZPliku { get; set; }
        public bool KontrahentAktualizujZGus { get; set; }
        public bool KontrahentNieDodawajAutomatycznie { get; set; }
        /// <summary>
        /// Symbol kontrahenta wybranego ręcznie; niepusty zastępuje kontrahenta z pliku.
        /// </summary>
        public string KontrahentWybrany_Symbol { get; set; }

        public ERozpoznajTowarWg RozpoznawanieTowarow { get; set; }
        public ETowaryAkcjaGdyNieZnaleziono TowaryAkcjaGdyNieZnaleziono { get; set; }
        public bool AktualizujTowary { get; set; }
        public bool ZapisujMimoBleduImportuPozycji { get; set; }
        /// <summary>
        /// Symbol towaru wybranego ręcznie; niepusty zastępuje towar każdej pozycji z arkusza.
        /// </summary>
        public string TowarWybrany_Symbol { get; set; }

        /// <summary>
        /// Kopiuje wszystkie ustawienia innego schematu (głęboko, przez XmlSerializer).
        /// </summary>
        public void WypelnijNaPodstawie(SchematImportu wzor)
        {
            XmlSerializer xs = new XmlSerializer(typeof(SchematImportu));
            using (MemoryStream ms = new MemoryStream())
            {
                xs.Serialize(ms, wzor);
                ms.Position = 0;
                SchematImportu kopia = (SchematImportu)xs.Deserialize(ms);
                foreach (var wlasciwosc in typeof(SchematImportu).GetProperties())
                {
                    wlasciwosc.SetValue(this, wlasciwosc.GetValue(kopia));
                }
            }
        }

        public bool KontrahentyWybranyRecznie()
        {
            return !string.IsNullOrWhiteSpace(KontrahentWybrany_Symbol);
        }

        public bool TowarWybranyRecznie()
        {
            return !string.IsNullOrWhiteSpace(TowarWybrany_Symbol);
        }
    }
}
