namespace Belsavio.Common.Drama
{
    /// <summary>
    /// The names of the drama scenes that pages show.
    /// </summary>
    public static class DramaAssetPath
    {
        /// <summary>
        /// The drama scene of the exchange in the citadel menu.
        /// </summary>
        public static string GetCitadelMenuExchangeDramaId()
        {
            return "CitadelMenuExchange";
        }
    }
}
