/*
 * Base view for a tree node that displays the node icon, the grade, a rarity frame and whether
 * resources are sufficient. SetData checks the model type and applies those four values. Later
 * source property changes reapply only the value that changed. Subclasses call into this and then
 * apply their own properties.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(AbilityTreeNodeContentModel))]
    public class AbilityTreeNodeContentBase : CommonView, IComposite, IAssetConsumer
    {
        #region UI Components

        [SerializeField]
        protected Image _rarityImage = null;

        [SerializeField]
        protected List<Sprite> _raritySprites = null;

        [SerializeField]
        protected Image _nodeIconImage = null;

        [SerializeField]
        protected Image _gradeMaxImage = null;

        [SerializeField]
        protected GameObject _gradeGroup = null;

        [SerializeField]
        protected Text _gradeText = null;

        #endregion

        [BindingProperty("ImageId")]
        public int ImageId
        {
            // Loads the icon asynchronously from the image id; the returned task is not observed
            // here.
            set => _nodeIconImage.SetAbilityNodeIconAsync(this.GetAssetManager(), value);
        }

        [BindingProperty("Grade")]
        public GradeInfo Grade
        {
            // At max grade the max image shows and the counter group hides. Otherwise the counter
            // shows current over max, for example 2/5. The text is updated even when it is hidden.
            set
            {
                _gradeMaxImage.gameObject.SetActive(value.IsMax);
                _gradeGroup.SetActive(!value.IsMax);
                _gradeText.text = $"{value.Current}/{value.Max}";
            }
        }

        [BindingProperty("Rarity")]
        public int Rarity
        {
            // Picks a sprite from _raritySprites by a name built from the rarity formatted with
            // ToZeroPadding(2).
            set
            {
                var spriteName = $"NodeRarity_{value.ToZeroPadding(2)}";
                _rarityImage.SetSprite(_raritySprites, spriteName, false);
            }
        }

        [BindingProperty("IsEnoughResources")]
        public bool IsEnoughResources
        {
            // Colours the grade text white when resources are sufficient and red otherwise. Grade
            // sets the text and this sets the colour, so each updates independently of the other.
            set => _gradeText.color = (UnityEngine.Color)(value ? ColorConstants.White : ColorConstants.Red);
        }

        #region Data Accessors

        public AbilityTreeNodeContentModel ViewModel => DataContext as AbilityTreeNodeContentModel;

        /// <summary>
        /// A null source or a destroyed object returns early. A wrong type throws
        /// InvalidCastException.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            if (!(source is AbilityTreeNodeContentModel data))
            {
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.{nameof(AbilityTreeNodeContentModel)}");
            }

            base.SetData(source);
            SetData(data);
        }

        private void SetData(AbilityTreeNodeContentModel data)
        {
            ImageId = data.ImageId;
            Grade = data.Grade;
            Rarity = data.Rarity;
            IsEnoughResources = data.IsEnoughResources;
        }
        #endregion

        #region IDataContext

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = DataContext as AbilityTreeNodeContentModel;

            if (vm == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = DataContext as AbilityTreeNodeContentModel;

            if (vm == null) return;

            if (e.PropertyName == "ImageId")             ImageId             = vm.ImageId;
            if (e.PropertyName == "Grade")               Grade               = vm.Grade;
            if (e.PropertyName == "Rarity")              Rarity              = vm.Rarity;
            if (e.PropertyName == "IsEnoughResources")   IsEnoughResources   = vm.IsEnoughResources;
        }
        #endregion
    }
}
