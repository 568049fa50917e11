namespace Belsavio
{
    /// <summary>
    /// オンオフを持つトグルのコンテンツ
    /// A content that is switched on and off like a toggle.
    /// </summary>
    public interface IToggleContent
    {
        bool IsOn { get; set; }
    }
}
