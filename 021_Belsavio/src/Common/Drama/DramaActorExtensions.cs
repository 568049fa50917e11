/*
 * Applies a facial expression to an actor object in one of two ways. If the actor has a
 * MultipleSpriteHolder, the face is drawn by a custom shader on the actor's Image: the material is
 * swapped for one using that shader, the face child object is hidden, and a face sprite is chosen
 * by number. Its position becomes a texture offset and a UV clip rectangle on the rendering
 * material. Otherwise an Animator trigger named after the facial type is fired. GetFaceObject
 * locates the face child, and the layout code of the actor views also uses it.
 */
namespace Belsavio.Common.Drama
{
    using UnityEngine;
    using UnityEngine.UI;
    using Belsavio.DataModels;
    using System.Linq;
    using WelneLio;
    using Material = UnityEngine.Material;

    public static class DramaActorExtensions
    {
        public const string ShaderName = "UI/Custom/DramaActor";
        public const string FaceTexPropertyName = "_FaceTex";
        public const string FaceClipPropertyName = "_FaceClip";

        /// <summary>
        /// Each read creates a new Material, so callers should read it only when a replacement is
        /// actually needed.
        /// </summary>
        private static Material DramaActorMaterial
        {
            get
            {
                return new Material(Shader.Find(ShaderName));
            }
        }

        public static void SetFacialType(this FacialType? value, GameObject actorObject)
        {
            var faceTexture = actorObject.GetComponent<MultipleSpriteHolder>();
            if (faceTexture != null)
            {
                var image = actorObject.GetComponent<Image>();
                var material = image.material;

                // A material that already uses the drama shader is reused, and only a missing or
                // different material is replaced.
                if (material == null || material != null && material.shader.name != ShaderName)
                {
                    image.material = DramaActorMaterial;
                }

                if (!value.HasValue)
                {
                    // With no facial type, the clip vector is set to zero and the face lookup is
                    // skipped.
                    image.material.SetVector(FaceClipPropertyName, Vector4.zero);
                    return;
                }

                var faceObject = GetFaceObject(actorObject);
                if (faceObject == null)
                {
                    return;
                }

                // The separate face object is hidden because the shader now draws the face inside
                // the actor image.
                if (faceObject.gameObject.activeInHierarchy)
                {
                    faceObject.gameObject.SetActive(false);
                }

                var sprites = faceTexture.GetSprites();

                // Sprite names are compared with the facial type's integer value passed through
                // ToZeroPadding(2). If no sprite matches, the method stops without changing the
                // material.
                var sprite = sprites
                    .Where(s => s.name == ((int)(value.Value)).ToZeroPadding(2))
                    .FirstOrDefault();

                if (sprite == null)
                {
                    return;
                }

                Rect rect = image.rectTransform.rect;
                Rect sRect = image.sprite.rect;
                Texture2D texture = image.mainTexture as Texture2D;

                // This is the face's left edge in image pixels: the anchor fraction times the rect
                // width, plus the offset. For example, a width of 400, anchorMin.x of 0.25 and
                // offsetMin.x of 10 give 110.
                float faceX = rect.width * faceObject.anchorMin.x + faceObject.offsetMin.x;
                float faceY = rect.height * faceObject.anchorMin.y + faceObject.offsetMin.y;

                // The shift applies only when the sprite has a nonzero left (or bottom) border
                // smaller than half its size. It equals the gap between the rect size and the
                // sprite size.
                float shiftX = (image.sprite.border.x != 0 && image.sprite.border.x < image.sprite.rect.width / 2) ? rect.width - sRect.width : 0;
                float shiftY = (image.sprite.border.y != 0 && image.sprite.border.y < image.sprite.rect.height / 2) ? rect.height - sRect.height : 0;

                // Converts the pixel distance from the face origin to the chosen face sprite into
                // UV units by dividing by the texture size.
                var offsetX = (sprite.rect.x - sRect.x + shiftX - faceX) / texture.width;
                var offsetY = (sprite.rect.y - sRect.y + shiftY - faceY) / texture.height;

                // Insets the clip by one texel on each side. For a sprite at x 100 and width 64 in
                // a 1024-wide texture, x1 is 101/1024 and x2 is 101/1024 + 62/1024, which is
                // 163/1024.
                var x1 = (sprite.rect.x + 1) / texture.width;
                var y1 = (sprite.rect.y + 1) / texture.height;
                var x2 = (sprite.rect.width - 2) / texture.width + x1;
                var y2 = (sprite.rect.height - 2) / texture.height + y1;

                // The values go onto the Image's modified material, the one used for rendering,
                // rather than onto image.material.
                var mat = GetModifiedMaterial(actorObject);
                mat.SetTextureOffset(FaceTexPropertyName, new Vector2(offsetX, offsetY));
                mat.SetVector(FaceClipPropertyName, new Vector4(x1, y1, x2, y2));
            }
            else
            {
                var animator = actorObject.GetComponent<Animator>();
                if (animator != null)
                {
                    // A null facial type maps to the trigger "Default".
                    var trigger = value.HasValue ? value.Value.ToString() : "Default";

                    // The check uses Contains, but SetTrigger uses the exact name. For example, a
                    // parameter called "SmileA" lets the trigger "Smile" through.
                    var hasParam = animator.parameters.Where(x => x.name.Contains(trigger)).Any();
                    if (hasParam)
                    {
                        animator.SetTrigger(trigger);
                    }
                }
            }
        }

        public static RectTransform GetFaceObject(this GameObject actorObject)
        {
            // Passing true includes inactive children, so the face can still be found after
            // SetFacialType has deactivated it.
            var rectTransforms = actorObject.GetComponentsInChildren<RectTransform>(true);

            var face = rectTransforms
                .Where(x => x.name.Contains("(Face)"))
                .FirstOrDefault();

            return face != null ? face : null;
        }

        public static Material GetModifiedMaterial(GameObject actorObject)
        {
            var image = actorObject.GetComponent<Image>();
            return image.GetModifiedMaterial(image.material);
        }
    }
}
