/*
 * Renders one row of the alliance authority table from an AllianceAuthorityTableContentModel. The
 * index tints the row background, the name fills a text, and each permission flag picks a check or
 * cross sprite for the image in the same position. StartInternal calls OnStart, which subscribes
 * to DataContextChanged and also applies the current model at once, so the row is filled whether
 * the model arrives before or after start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using WelneLio;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceAuthorityTableContentModel))]
    public class AllianceAuthorityTableContent : CommonView, IAssetConsumer
    {
        [SerializeField] private Text _nameText;

        [SerializeField] private Image _backgroundImage;
        [SerializeField] private List<Image> _checkImages;

        [SerializeField] private List<Sprite> _permissionSprites;

        public AllianceAuthorityTableContentModel ViewModel => (AllianceAuthorityTableContentModel)DataContext;

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc => {
                if(ViewModel == null){ return; }

                SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
                SetName(ViewModel == null ? default(string) : ViewModel.Name);
                SetPermissions(ViewModel == null ? default(IEnumerable<bool>) : ViewModel.Permissions);
            });

            // The subscription reacts only to later changes, so a model that is already set when
            // the view starts is applied here.
            if (ViewModel != null)
            {
                SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
                SetName(ViewModel == null ? default(string) : ViewModel.Name);
                SetPermissions(ViewModel == null ? default(IEnumerable<bool>) : ViewModel.Permissions);
            }
        }

        /// <summary>
        /// _permissionSprites must hold at least two sprites: index 0 is the check and index 1 the
        /// cross.
        /// </summary>
        private Sprite CheckSprite => _permissionSprites[0];
        private Sprite CrossSprite => _permissionSprites[1];

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetIndex(int value)
        {
            var color = _backgroundImage.color;
            // Even rows get half alpha and odd rows get none, which gives striped rows; for
            // example index 3 gives 3 % 2 = 1, so alpha 0.
            color.a = value%2 == 0 ? 0.5f : 0;
            _backgroundImage.color = color;
        }

        private void SetName(string value)
        {
            _nameText.text = value;
        }

        private void SetPermissions(IEnumerable<bool> value)
        {
            foreach (var checkImage in _checkImages.Select((image, index) => new { image, index }))
            {
                // Flags pair with images by position; an image past the end of the flags gets
                // false from ElementAtOrDefault and so shows the cross.
                var result = value.ElementAtOrDefault(checkImage.index);
                checkImage.image.gameObject.SetActive(true);
                checkImage.image.sprite = result ? CheckSprite : CrossSprite;
            }
        }
    }
}
