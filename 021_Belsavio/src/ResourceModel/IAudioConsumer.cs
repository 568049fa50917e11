using WelneLio.UI.Controls;

namespace Belsavio.ResourceModel
{
    /// <summary>
    /// A view that plays sounds through the AudioPlayer and VoiceManager in its data bag.
    /// </summary>
    public interface IAudioConsumer : IAssetConsumer
    {
    }
}
