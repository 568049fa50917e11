/*
 * Sealed with only a private constructor, so outside code can never create an instance.
 */
namespace System
{
    public sealed class Null
    {
        // インスタンス化禁止
        private Null()
        {
        }
    }
}
