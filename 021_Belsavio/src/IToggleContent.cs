namespace Belsavio
{
    /// <summary>
    /// オンオフを持つトグルのコンテンツ
    /// </summary>
    public interface IToggleContent
    {
        bool IsOn { get; set; }
    }
}
