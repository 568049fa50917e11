/*
 * Drives a windowed alpha mask on a UI Graphic by giving a private copy of a material the window
 * rectangle, blur width, aspect ratio, sprite UV rectangle and optional shadow. The Graphic must
 * be set through SetMaterial before any Initalize overload runs. The overloads go from a
 * RectTransform and pixel offsets, through centring and normalisation, down to the final shader
 * values. On Start, the serialized graphic, rectangle and width are applied if a graphic is
 * assigned.
 */
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages;

namespace Belsavio.Common.Drama
{
    public class AlphaMask2D : CommonView, IAssetConsumer
    {
        #region Inspector variables

        [SerializeField]
        private Material _material;

        [SerializeField]
        private float _alphaWidth;

        [SerializeField]
        private bool _useShadow;

        #endregion Inspector variables

        #region Private field

        [SerializeField]
        private Graphic _graphic;

        [SerializeField]
        private Vector4 _rect;

        [SerializeField]
        private Vector4 _shadowRect;

        #endregion Private field

        #region Protected methods

        protected override void StartInternal()
        {
            base.StartInternal();

            // With no graphic assigned, nothing is set up. Later calls to Initalize or SetWidth
            // would then have no material to write to.
            if (_graphic == null) return;

            SetMaterial(_graphic);
            // The shadow rectangle is passed only when _useShadow is on. A null shadow turns the
            // shader's shadow flag off.
            Initalize(_graphic.rectTransform, _rect, _alphaWidth, (_useShadow ? _shadowRect : (Vector4?)null));
        }

        #endregion Protected methods

        #region public methods

        public void SetMaterial(Graphic image)
        {
            _graphic = image;
            // The template is copied with new Material, so writing parameters changes only this
            // graphic and not the shared _material asset.
            _graphic.material = new Material(_material);
        }

        public void Initalize(RectTransform centerPosition, Vector4 rect, float alphaWidth)
        {
            Initalize(centerPosition, rect, alphaWidth, null);
        }

        public void Initalize(RectTransform centerPosition, Vector4 rect, float alphaWidth, Vector4? shadowRect)
        {
            // A missing shadow is replaced by a zero vector, which is still offset and normalised
            // below. The flag is derived from the original nullable value, not from this
            // replacement.
            var shadowRectSafe = shadowRect != null ? shadowRect.Value : Vector4.zero;
            // The offset is minus anchoredPosition plus sizeDelta times pivot. For example,
            // anchoredPosition (100,50), sizeDelta (400,200) and pivot (0.5,0.5) give (-100+200,
            // -50+100) = (100,50).
            var centerOfRectTransform = new Vector2(
                -centerPosition.anchoredPosition.x + centerPosition.sizeDelta.x * centerPosition.pivot.x,
                -centerPosition.anchoredPosition.y + centerPosition.sizeDelta.y * centerPosition.pivot.y);
            var centerOfRectTransformVector4 = new Vector4(centerOfRectTransform.x, centerOfRectTransform.y, centerOfRectTransform.x, centerOfRectTransform.y);
            // The same offset is added to both corners (xy and zw). For example, a rect of
            // (0,0,100,50) with offset (100,50) becomes (100,50,200,100).
            rect += centerOfRectTransformVector4;
            shadowRectSafe += centerOfRectTransformVector4;
            var size = GetSize();

            // The rect is divided by the size to get 0..1 values. For example, (100,50,200,100)
            // divided by a size of (400,200) gives (0.25,0.25,0.5,0.5).
            rect = new Vector4(rect.x / size.x, rect.y / size.y, rect.z / size.x, rect.w / size.y);
            shadowRectSafe = new Vector4(shadowRectSafe.x / size.x, shadowRectSafe.y / size.y, shadowRectSafe.z / size.x, shadowRectSafe.w / size.y);

            Initalize(rect, alphaWidth, shadowRect != null, shadowRectSafe);
        }

        public void Initalize(Vector4 rect, float alphaWidth, bool useShadow, Vector4 sr)
        {
            var screenSetting = this.GetDataBagValue<IScreenSetting>();
            // When the data bag has no IScreenSetting, the fixed ratio 0.5625 is used instead.
            var aspecRatio = screenSetting != null ? screenSetting.AspectRatio : 0.5625f;

            _graphic.material.SetVector("_WindowRect", rect);
            _graphic.material.SetFloat("_BlurSize", alphaWidth);
            _graphic.material.SetFloat("_AspectRatio", aspecRatio);
            _graphic.material.SetVector("_UVRect", getUVRect());
            // Rounding is switched off, and the shadow size and colour are fixed here rather than
            // read from the inspector.
            _graphic.material.SetFloat("_Round", 0);
            _graphic.material.SetVector("_ShadowRect", sr);
            _graphic.material.SetFloat("_ShadowSize", 0.1f);
            _graphic.material.SetColor("_ShadowColor", Color.black);
            _graphic.material.SetInt("_EnShadow", useShadow ? 1 : 0);
        }

        public void SetWidth(float width)
        {
            // Only the z component of the stored window rect is replaced, and the blur size gets
            // the same value. The other corner values stay as they are.
            var rect = _graphic.material.GetVector("_WindowRect");
            rect.z = width;
            _graphic.material.SetVector("_WindowRect", rect);
            _graphic.material.SetFloat("_BlurSize", width);
        }

        private Vector4 getUVRect()
        {
            var image = _graphic as Image;

            if (image == null || image.sprite == null)
            {
                // A non-Image graphic or an image with no sprite maps onto the whole texture.
                return new Vector4(0, 0, 1, 1);
            }

            var sprite = image.sprite;

            var textureWidth = sprite.texture.width;
            var textureHeight = sprite.texture.height;

            // The sprite's area within its texture, as fractions. For example, xMin 256 in a
            // 1024-wide texture gives 0.25.
            var uvRect = new Vector4(
                sprite.textureRect.xMin / textureWidth, sprite.textureRect.yMin / textureHeight,
                sprite.textureRect.xMax / textureWidth, sprite.textureRect.yMax / textureHeight);

            return uvRect;
        }

        /// <summary>
        /// This is the divisor used when Initalize normalises. For a sprite it is the pixel size of
        /// the sprite's texture rect; otherwise it is the RectTransform's sizeDelta.
        /// </summary>
        private Vector2 GetSize()
        {
            var image = _graphic as Image;
            if (image == null)
            {
                return _graphic.rectTransform.sizeDelta;
            }
            else
            {
                if (image.sprite == null)
                {
                    return image.rectTransform.sizeDelta;
                }
                else
                {
                    var sprite = image.sprite;
                    return new Vector2(sprite.textureRect.xMax - sprite.textureRect.xMin, sprite.textureRect.yMax - sprite.textureRect.yMin);
                }
            }
        }

        #endregion public methods
    }
}
