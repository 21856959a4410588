namespace zensatia
{
    /// <summary>
    /// Okno wysłania sugestii: to samo okno co zgłoszenie błędu, tekst trafia do usługi dostawcy
    /// jako sugestia.
    /// </summary>
    public class ZglosSugestieForm : ZglosBladForm
    {
        /// <summary>
        /// Otwiera okno z podpowiedzianym tekstem.
        /// </summary>
        public ZglosSugestieForm(string nip, DaneDodatku daneDodatku, string tekst)
            : base(nip, daneDodatku, tekst)
        {
            Name = "ZglosSugestieForm";
            Text = "Wyślij sugestię";
            label1.Text = "Twoja sugestia:";
        }

        /// <summary>
        /// Przekazuje tekst usłudze dostawcy jako sugestię.
        /// </summary>
        protected override string Wyslij(string nip, string symbolDodatku, string tekst)
        {
            UstawieniaGlobalne.ApiZenrilor.ZglosSugestie(nip, symbolDodatku, tekst);
            return "Dziękujemy, sugestia została wysłana.";
        }
    }
}
