namespace zensatia
{
    /// <summary>
    /// Dane dodatku przekazywane usłudze dostawcy razem ze zgłoszeniami i logiem użycia.
    /// </summary>
    public class DaneDodatku
    {
        /// <summary>
        /// Symbol dodatku, pod którym usługa dostawcy rozpoznaje program.
        /// </summary>
        public string Symbol { get; set; }
    }
}
