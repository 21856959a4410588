using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using zenrilor.PreEncjeERP;

namespace zensatia
{
    /// <summary>
    /// Eksport dokumentów bieżącego magazynu Subiekta do plików XML w formacie PreDokument, który
    /// Importer wczytuje z powrotem.
    /// </summary>
    public partial class FormEksportDokumentow : Form
    {
        private readonly string folder;

        /// <summary>
        /// Dokument na liście: identyfikator i opis.
        /// </summary>
        private class PozycjaListy
        {
            public int Id;
            public string Opis;

            public override string ToString()
            {
                return Opis;
            }
        }

        /// <summary>
        /// Pokazuje dokumenty bieżącego magazynu; wybrane zapisuje do podanego folderu.
        /// </summary>
        public FormEksportDokumentow(string folder)
        {
            InitializeComponent();
            this.folder = folder;
            labelFolder.Text = "Folder docelowy: " + folder;
            try
            {
                WczytajDokumenty(UstawieniaGlobalne.ERPHelper.Sub.MagazynId);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Błąd podczas wczytywania listy dokumentów:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wypełnia listę dokumentami podanego magazynu.
        /// </summary>
        private void WczytajDokumenty(int idMagazynu)
        {
            List<PozycjaListy> dokumenty = UstawieniaGlobalne.ERPHelper.Wczytaj(
                "SELECT dok_Id, dok_NrPelny, dok_DataWyst FROM dok__Dokument WHERE dok_MagId = ? ORDER BY dok_Id",
                p => new PozycjaListy
                {
                    Id = Convert.ToInt32(p[0]),
                    Opis = p[1] + "   " + Convert.ToDateTime(p[2]).ToString("yyyy-MM-dd")
                },
                idMagazynu);
            checkedListBoxDokumenty.Items.AddRange(dokumenty.ToArray());
        }

        /// <summary>
        /// Zapisuje każdy podany dokument Subiekta do folderu jako plik XML PreDokument zbudowany
        /// przez DokumentyHelper.Pobierz; nazwą pliku jest pełny numer dokumentu. Zwraca
        /// komunikaty o dokumentach, których nie udało się zapisać.
        /// </summary>
        public static List<string> Eksportuj(IEnumerable<int> idDokumentow, string folder)
        {
            List<string> bledy = new List<string>();
            XmlSerializer serializer = new XmlSerializer(typeof(PreDokument));
            foreach (int id in idDokumentow)
            {
                try
                {
                    PreDokument dokument = UstawieniaGlobalne.ERPHelper.Dokumenty.Pobierz(id);
                    string nazwa = string.IsNullOrWhiteSpace(dokument.NumerPelny) ? id.ToString() : dokument.NumerPelny.CzyscDlaNazwyPliku();
                    using (FileStream fs = new FileStream(Path.Combine(folder, nazwa + ".xml"), FileMode.Create))
                    {
                        serializer.Serialize(fs, dokument);
                    }
                }
                catch (Exception exc)
                {
                    bledy.Add("Dokument " + id + ": " + exc.Message);
                }
            }
            return bledy;
        }

        /// <summary>
        /// Eksportuje zaznaczone dokumenty i pokazuje wynik.
        /// </summary>
        private void buttonEksportuj_Click(object sender, EventArgs e)
        {
            List<int> wybrane = checkedListBoxDokumenty.CheckedItems.Cast<PozycjaListy>().Select(p => p.Id).ToList();
            if (wybrane.Count == 0)
            {
                MessageBox.Show("Zaznacz dokumenty do eksportu.", "Eksport dokumentów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor = Cursors.WaitCursor;
            List<string> bledy = Eksportuj(wybrane, folder);
            Cursor = Cursors.Default;

            if (bledy.Count == 0)
            {
                MessageBox.Show("Wyeksportowano dokumentów: " + wybrane.Count, "Eksport dokumentów", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Wyeksportowano dokumentów: " + (wybrane.Count - bledy.Count) + "\n\nBłędy:\n" + string.Join("\n", bledy), "Eksport dokumentów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
