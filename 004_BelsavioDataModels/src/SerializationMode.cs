/*
 * Serialization formats: Json is 0, the default, and Binary is 1.
 */
namespace Belsavio.DataModels
{
    public enum SerializationMode
    {
        Json,
        Binary,
    }
}
