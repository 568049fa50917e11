/*
 * Maps each alliance chat type to a fixed count: Low gives 50, Middle 100, and both High and
 * Undefined 200.
 */
using System;

namespace Belsavio.DataModels
{
    public static class AllianceChatTypeExtension
    {
        public static int ToCount(this AllianceChatType type)
        {
            switch (type)
            {
                case AllianceChatType.Low:
                    return 50;
                case AllianceChatType.Middle:
                    return 100;
                case AllianceChatType.High:
                // Undefined falls through to High, so an unset type still yields 200.
                case AllianceChatType.Undefined:
                    return 200;
                default:
                    // Any other value, such as an out-of-range cast integer, throws.
                    throw new Exception(string.Format("Unknown type : {0}", type));
            }
        }
    }
}
