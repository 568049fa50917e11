/*
 * Shows one ability row in the upgrade dialog: its icon, its name and, for ordinary abilities, its
 * current and next values. The layout is chosen when data is set. Unlock abilities show a
 * formatted unlock name, and amenity abilities append the next value to the name. Other abilities
 * show the current value, plus the next value unless it is at max. The icon is requested from the
 * asset manager by ability code.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using System.Reactive.Linq;
using UnityEngine.UI;
using WelneLio.ComponentModel;
using System.ComponentModel;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;

namespace Belsavio
{
    /// <summary>
    /// AbilityUpgradeAbilityContent
    /// </summary>
    [DataContextType(typeof(AbilityUpgradeItem))]
    public class AbilityUpgradeAbilityContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// The _icon image
        /// </summary>
        [SerializeField]
        private Image _iconImage;
        /// <summary>
        /// The _name text
        /// </summary>
        [SerializeField]
        private Text _nameText;
        /// <summary>
        /// The current group
        /// </summary>
        [SerializeField]
        private GameObject _currentGroup;
        /// <summary>
        /// The _current value text
        /// </summary>
        [SerializeField]
        private Text _currentValueText;
        /// <summary>
        /// The _next group
        /// </summary>
        [SerializeField]
        private GameObject _nextGroup;
        /// <summary>
        /// The _next value text
        /// </summary>
        [SerializeField]
        private Text _nextValueText;

        Type IDataContextType.DataContextType
        {
            get { return typeof(AbilityUpgradeItem); }
        }

        private void OnDataInitialized(AbilityUpgradeItem data)
        {
            // Unlock is tested first, so a code that is both unlock and amenity takes this branch.
            if (data.AbilityCode.IsUnlock)
            {
                _nameText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AbilityUpgradeAbilityContent.UnlockOfFormat, data.UnlockedItemName);
                _currentGroup.SetActive(false);
                _nextGroup.SetActive(false);
            }
            else if (data.AbilityCode.IsAmenity)
            {
                // The formatted next value is appended straight after the name, with no separator.
                _nameText.text = data.Name + data.Master.Format(data.NextValue);
                _currentGroup.SetActive(false);
                _nextGroup.SetActive(false);
            }
            else
            {
                _nameText.text = data.Name;
                _currentGroup.SetActive(true);
                _currentValueText.text = data.Master.Format(data.CurrentValue);
                // At max there is no next step to show, e.g. current 5 and max 5 hides the next
                // group.
                if (data.MaxValue != data.CurrentValue)
                {
                    _nextGroup.SetActive(true);
                    _nextValueText.text = data.Master.Format(data.NextValue);
                }
                else
                {
                    _nextGroup.SetActive(false);
                }
            }
           
            // The icon is looked up by the item's ability code through this view's asset manager,
            // after the texts are set.
            _iconImage.SetAbilityCodeIconAsync(this.GetAssetManager(), data.AbilityCode);
        }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public AbilityUpgradeItem ViewModel { get { return (AbilityUpgradeItem)DataContext; } }

        protected override void SetData(object source)
        {
            // this == null is Unity's check for a destroyed view; a source of another type throws
            // with its type name.
            if (source == null || this == null) return;
            var value = source as AbilityUpgradeItem;
            if (value == null) throw new InvalidCastException(source.GetType() + " can't cast Belsavio.DataModels.AbilityUpgradeItem");

            // base.SetData runs first, so ViewModel already returns this item while the layout is
            // built.
            base.SetData(source);
            SetData(value);
        }
        private void SetData(AbilityUpgradeItem data)
        {
            OnDataInitialized(data);
        }
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as AbilityUpgradeItem;
            if (data == null) return;

        }
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as AbilityUpgradeItem;
            if (data == null) return;

        }
    }
}
