namespace zensatia.Properties
{
    /// <summary>
    /// Obrazy programu. Logo jest pustym obrazem zastępczym.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Logo w prawym panelu okna: pusty, przezroczysty obraz.
        /// </summary>
        internal static global::System.Drawing.Bitmap zenrilor_logo2
        {
            get { return new global::System.Drawing.Bitmap(187, 75); }
        }
    }
}
