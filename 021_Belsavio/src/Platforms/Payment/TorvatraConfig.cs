namespace Belsavio.Platforms.Payment
{
    /// <summary>
    /// The Torvatra platform's settings for payment; the start passes none.
    /// </summary>
    public class TorvatraConfig
    {
    }
}
