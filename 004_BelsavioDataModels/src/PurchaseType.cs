/*
 * Purchase platforms: Ios is set to 1, and Android follows as 2.
 */
namespace Belsavio.DataModels
{
    public enum PurchaseType
    {
        Ios = 0x1,
        Android,
    }
}
