/*
 * Two metadata kinds numbered 1 and 2; 0 is not a member.
 */
namespace Belsavio.DataModels
{
    public enum AssetMetaDataType
    {
        Padding = 1,
        Dithering = 2
    }
}
