/*
 * Exposes an integer type id for whatever object implements it.
 */
namespace GeneratedCommon.Rts.Channels
{
    public interface ITypeIdentifier {
        int TypeId { get; }
    }
}
