/*
 * Shows a ground sprite on a UI Image. The sprite comes from SpriteSource, either for a field
 * detail or for an empty cell's terrain code and model position.
 */
using WelneLio;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
    class CellGroundImage
    {
		Image _groundImage;
        SpriteSource _sprite;

		public CellGroundImage(Image groundImage, SpriteSource sprite)
		{
			_groundImage = groundImage;
            _sprite = sprite;
		}

        public Sprite Sprite
		{
			// Write-only: setting a sprite also activates the image and resizes it to the sprite's
			// native size.
			set
            {
                _groundImage.gameObject.SetActive(true);
                _groundImage.sprite = value;
                _groundImage.SetNativeSize();
            }
		}

        public void SetDetail(FieldDetail detail, bool isVertex)
        {
            var sprite = _sprite.GetGroundSprite(detail, isVertex);
            // A null sprite leaves the image as it was, including its current sprite and whether
            // it is active.
            if (sprite != null)
            {
                Sprite = sprite;
            }
        }

        public void SetEmptyCell(CellBackground cell)
        {
            var sprite = _sprite.GetTerrainSprite(cell.Code.Code, cell.ModelPosition);
            if (sprite != null)
            {
                Sprite = sprite;
            }
        }
	}
}
