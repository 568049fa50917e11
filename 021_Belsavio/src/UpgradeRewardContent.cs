/*
 * Fills a row view from an UpgradeRewardContentModel. SetData ignores null, throws
 * InvalidCastException for any other type, passes the object to the base view and then writes the
 * name and quantity texts and sets the background alpha from the row index, which gives
 * alternating stripes. The property-changed overrides forward to the base and check the context
 * type, so the texts are set only when data is assigned.
 */
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(UpgradeRewardContentModel))]
    public class UpgradeRewardContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _quantityText;

        [SerializeField]
        private Image _backgroundImage;

        /// <summary>
        /// Reports the same model type that the DataContextType attribute on the class names.
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(UpgradeRewardContentModel); } }
        private void OnDataInitialized(UpgradeRewardContentModel data)
        {
            _nameText.text = data.Name;
            _quantityText.text = data.Quantity;
            var backgroundImageColor = _backgroundImage.color;
            // Even indices get a half-transparent background and odd ones a fully transparent one:
            // index 0 gives 0.5, index 1 gives 0.
            backgroundImageColor.a = data.Index % 2 == 0 ? 0.5f : 0f;
            _backgroundImage.color = backgroundImageColor;
        }

        /// <summary>
        /// A direct cast, so it throws if DataContext holds another type, unlike the 'as' checks in
        /// the handlers below.
        /// </summary>
        public UpgradeRewardContentModel ViewModel { get { return (UpgradeRewardContentModel)this.DataContext; } }
        protected override void SetData(object source)
        {
            // this == null is true for a destroyed Unity object, whose overloaded equality
            // compares equal to null.
            if (source == null || this == null) return;
            var sourceData = source as UpgradeRewardContentModel;
            if (sourceData == null)
            {
                 throw new InvalidCastException(source.GetType() + " can't cast Belsavio.UpgradeRewardContentModel");
            }
            base.SetData(source);
            // Calls the private typed overload, not this method again, because sourceData is
            // statically an UpgradeRewardContentModel.
            SetData(sourceData);
        }

        private void SetData(UpgradeRewardContentModel data)
        {
                OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = this.DataContext as UpgradeRewardContentModel;
            if (viewModel == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = this.DataContext as UpgradeRewardContentModel;
            if (viewModel == null) return;
        }
    }
}
