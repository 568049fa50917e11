/*
 * Shows the icon for one body part: it builds a sprite name from the part value and passes it,
 * with the serialized sprite list, to the image's SetSprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentPartIcon : MonoBehaviour
    {
        #region Serialized Fields

        [SerializeField]
        private Image _partImage;

        [SerializeField]
        private List<Sprite> _partSprites;

        #endregion

        #region Public Methods

        public void SetPartSprite(DataModels.BodyPart part)
        {
            // The name is the prefix plus the part's ToString text, so a part printing as Head
            // gives IconPart_Head.
            var spriteName = "IconPart_" + part.ToString();
            _partImage.SetSprite(_partSprites, spriteName);
        }

        #endregion

    }
}
