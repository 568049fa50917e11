/*
 * Renders one equipment thumbnail for the inventory and selection lists. On top of the shared
 * thumbnail base, it adds an enhancer slot list, an equipped marker, an upgrading marker and an
 * object name that tags equippable entries. Values are applied at start and when the data context
 * is replaced. Individual values are also refreshed when the model raises a change for one of the
 * handled property names. The colour transition is applied only when a whole model is bound.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentContentModel))]
    public class EquipmentContent : ThumbnailBase, IDataContextType
    {
        [SerializeField]
        private Image _smithyIconImage;

        [SerializeField]
        private Image _equipedIconImage;

        [SerializeField]
        private ListView _enhancerListView;

        #region IDataContext
        Type IDataContextType.DataContextType
        {
            get { return typeof(EquipmentContentModel); }
        }
        public EquipmentContentModel ViewModel
        {
            get { return (EquipmentContentModel)DataContext; }
        }
        #endregion
        /// <summary>
        /// Subscribes first and then applies the current model directly, so a model assigned before
        /// Start is still shown.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetEquipment(ViewModel?.Equipment);
                SetEnhancers(ViewModel?.Enhancers);
                // A null status falls back to None, which hides the equipped marker.
                SetEquipmentStatus(ViewModel?.EquipmentStatus ?? Belsavio.DataModels.Equipment.EquipmentStatus.None);
                SetIsUpgrading(ViewModel?.IsUpgrading ?? false);
                SetCanEquip(ViewModel?.CanEquip);
            });

            // Only Equipment, Enhancers, EquipmentStatus, IsUpgrading and CanEquip have setters
            // here. A later change to ColorTransition, DisplayMode, Quantity or the other listed
            // names leaves the thumbnail as it was until the whole context is replaced.
            SourcePropertyChangedEvent.Subscribe(value => {
                switch (value.EventArgs.PropertyName)
                {
                    case "Equipment":
                        SetEquipment(ViewModel?.Equipment);
                        break;
                    case "Enhancers":
                        SetEnhancers(ViewModel?.Enhancers);
                        break;
                    case "EquipmentStatus":
                        SetEquipmentStatus(ViewModel?.EquipmentStatus ?? Belsavio.DataModels.Equipment.EquipmentStatus.None);
                        break;
                    case "CanUpgrade":
                        break;
                    case "IsUpgrading":
                        SetIsUpgrading(ViewModel?.IsUpgrading ?? false);
                        break;
                    case "CanEquip":
                        SetCanEquip(ViewModel?.CanEquip);
                        break;
                    case "DecolationLevel":
                        break;
                    case "DisplayMode":
                        break;
                    case "Quantity":
                        break;
                    case "ColorTransition":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEquipment(ViewModel?.Equipment);
                SetEnhancers(ViewModel?.Enhancers);
                SetEquipmentStatus(ViewModel?.EquipmentStatus ?? Belsavio.DataModels.Equipment.EquipmentStatus.None);
                SetIsUpgrading(ViewModel?.IsUpgrading ?? false);
                SetCanEquip(ViewModel?.CanEquip);
            }

        }
        protected override void StartInternal()
        {
            OnStart();
        }

        private void SetBindingThis(EquipmentContentModel value)
        {
            SetColorTransition(value.ColorTransition);
        }

        private void SetEquipment(Belsavio.DataModels.Equipment value)
        {
            SetThumbnail(value);
        }
        /// <summary>
        /// Every enhancer update also resets the thumbnail button's graphics, so that reset follows
        /// each slot change from either binding path.
        /// </summary>
        private void SetEnhancers(EnhancerSlot[] value)
        {
            _enhancerListView.DataContext = value;

            Button.ResetGraphics();
        }

        /// <summary>
        /// Current shows the marker in white and Other shows it in grey. None hides it. Any other
        /// value leaves the marker in whatever state it already had.
        /// </summary>
        private void SetEquipmentStatus(Belsavio.DataModels.Equipment.EquipmentStatus value)
        {
            switch (value)
            {
                case Belsavio.DataModels.Equipment.EquipmentStatus.None:
                    _equipedIconImage.gameObject.SetActive(false);
                    break;
                case Belsavio.DataModels.Equipment.EquipmentStatus.Current:
                    _equipedIconImage.color = UnityEngine.Color.white;
                    _equipedIconImage.gameObject.SetActive(true);
                    break;
                case Belsavio.DataModels.Equipment.EquipmentStatus.Other:
                    _equipedIconImage.color = UnityEngine.Color.gray;
                    _equipedIconImage.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        private void SetIsUpgrading(bool value)
        {
            _smithyIconImage.gameObject.SetActive(value);
        }
        /// <summary>
        /// An equippable entry gets the object name "EquipableContent" and any other entry an empty
        /// name. A null CanEquip counts as not equippable. The object name is the only way this
        /// view reflects the flag.
        /// </summary>
        private void SetCanEquip(bool? value)
        {
            Name = (value ?? false) ? "EquipableContent" : string.Empty;
        }
    }
}
