/*
 * Maps an alliance chat type to a count: Low gives 50, Middle 100, and High and Undefined both
 * give 200; any other enum value throws an exception that names it.
 */
namespace Belsavio.DataModels
{
    public static class AllianceChatTypeExtension
    {
        public static int ToCount(this AllianceChatType type)
        {
            switch (type)
            {
                case AllianceChatType.Low: return 50;
                case AllianceChatType.Middle: return 100;
                case AllianceChatType.High:
                case AllianceChatType.Undefined:
                    return 200;
                default: 
                    throw new System.Exception($"Unknown type : {type}");
            }

        }


    }
}
