using System.IO;
using System.Linq;

namespace zensatia
{
    /// <summary>
    /// Rozszerzenia tekstu używane przez okno.
    /// </summary>
    public static class RozszerzeniaTekstu
    {
        private static readonly char[] ZnakiNiedozwolone = Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray();

        /// <summary>
        /// Zamienia znaki niedozwolone w nazwie pliku (także w Windows) na "_".
        /// </summary>
        public static string CzyscDlaNazwyPliku(this string tekst)
        {
            return new string(tekst.Select(z => ZnakiNiedozwolone.Contains(z) || char.IsControl(z) ? '_' : z).ToArray());
        }
    }
}
