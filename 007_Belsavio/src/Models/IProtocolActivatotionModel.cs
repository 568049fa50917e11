/*
 * Activates a protocol type through a URL scheme receiver, returning success.
 */
namespace Belsavio.Models
{
    public interface IProtocolActivatotionModel
    {
        ProtocolActivationType Type { get; }
        bool IsReady { get; }
        bool Activate(IUrlSchemeReceiver receiver);
    }
}
