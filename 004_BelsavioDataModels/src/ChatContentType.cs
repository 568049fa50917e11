/*
 * Four content kinds, with Message as the default 0.
 */
namespace Belsavio.DataModels
{
    public enum ChatContentType
    {
        Message,
        FieldBossHelp,
        SystemMessage,
        Report,
    }
}
