namespace Belsavio
{
    /// <summary>
    /// Names the pages and dialogs share.
    /// </summary>
    public static class CommonConstants
    {
        /// <summary>The movie shown while another movie is made ready.</summary>
        public static string VortexMovieName { get { return "vortex"; } }
    }
}
