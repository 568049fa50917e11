/*
 * Reads and removes received URL scheme strings by key.
 */
namespace Belsavio.Models
{
    public interface IUrlSchemeReceiver
    {
        string GetUrlScheme(string key);
        void RemoveUrlScheme(string key);
    }
}
