/*
 * Abstract base for views that show one consumable: its thumbnail, name, quantity and description,
 * plus a ConsumableUseArgs Result that subclasses set. The setters are write-only and push values
 * straight into the serialized UI elements.
 */
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using Belsavio.Common.Thumbnail;

namespace Belsavio
{
    public abstract class ConsumableContentBase : CommonView, IComposite, IAssetConsumer, IViewResult<ConsumableUseArgs>
    {
        [SerializeField] private ContentControl _thumbnailContent;
        [SerializeField] private Text _nameText;
        [SerializeField] protected Text _quantityLabelText;
        [SerializeField] private Text _quantityText;
        [SerializeField] private Text _descriptionText;

        protected virtual void OnItemChanged(Consumable item) { }

        protected Consumable Item
        {
            set
            {
                var oldData = _thumbnailContent.DataContext as ConsumableThumbnailContentModel;
                // Skips rebuilding when the thumbnail already shows a consumable whose Id equals
                // the new item's MasterId, so OnItemChanged fires only when the item actually
                // changes.
                if (oldData != null && oldData.Consumable.Id == value.MasterId)
                    return;

                _thumbnailContent.DataContext = new ConsumableThumbnailContentModel(value) { ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled};
                OnItemChanged(value);
            }
        }

        protected string Name { set { _nameText.text = value; } }
        protected string Description { set { _descriptionText.text = value; } }
        /// <summary>
        /// The number is formatted by ToSeparateString before display.
        /// </summary>
        protected long Quantity { set { _quantityText.text = value.ToSeparateString(); } }

        public ConsumableUseArgs Result { get; protected set; }
    }
}
