/*
 * Six chat kinds, with Undefined as the default 0.
 */
namespace Belsavio.DataModels
{
    public enum AllianceChatType
    {
        Undefined,
        Low,
        Middle,
        High,
        Flow,
        InputField,
    }
}
