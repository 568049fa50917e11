/*
 * Background kinds for chat content, with Normal as the default value 0.
 */
namespace Belsavio.Common.Chat
{
    public enum ChatContentBackgroundType
    {
        Normal,
        FieldBossHelp,
        Position,
        System,
        Report,
    }
}
