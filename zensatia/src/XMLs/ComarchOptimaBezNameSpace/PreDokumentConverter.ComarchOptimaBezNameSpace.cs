namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Maps the first document of an Optima file without the namespace, as the namespaced one.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(ComarchOptimaBezNameSpace.ComarchOptimaBezNameSpace xml)
        {
            return DokumentOptimy(xml?.DOKUMENTY);
        }
    }
}
