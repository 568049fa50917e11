using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    /// <summary>
    /// On an effect: its raw image shows the downloaded texture of the id it is given.
    /// </summary>
    public class RawImageMetaDataComponent : MonoBehaviour
    {
        int _textureId;

        public int TextureId
        {
            get { return _textureId; }
            set
            {
                _textureId = value;
                var rawImage = GetComponent<RawImage>();
                if (rawImage != null)
                    rawImage.texture = StaticCache.GetTexture(value);
            }
        }
    }
}
