/*
 * Three status kinds for the header, with Normal as the default value 0.
 */
namespace Belsavio.Common.Header
{
    public enum HeaderStatusType
    {
        Normal,
        Alert,
        IsMissing,
    }
}
