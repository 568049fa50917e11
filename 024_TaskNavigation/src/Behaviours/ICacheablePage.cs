namespace TaskNavigation.Behaviours
{
    /// <summary>
    /// A page that may be kept for later instead of destroyed when it is left; each page implements
    /// what it needs of the two calls, both do nothing by default.
    /// </summary>
    public interface ICacheablePage
    {
        /// <summary>Called before the page is kept.</summary>
        void OnCaching() { }

        /// <summary>Called once the page is kept.</summary>
        void OnCached() { }
    }
}
