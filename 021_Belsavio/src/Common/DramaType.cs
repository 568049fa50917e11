namespace Belsavio.Common
{
    /// <summary>
    /// The kind a drama registered in advance plays as (DramaManager.RegisterAdvance).
    /// </summary>
    public enum DramaType
    {
        Adv,
    }
}
