/*
 * Shows one equipment suite as a toggle, bound straight to the EquipmentSuite data model rather
 * than a separate view model. On each data context change it subscribes to the suite's selection
 * changes and shows the lock state. It also picks a background by whether any slot holds
 * equipment, and shows either the suite name label or its symbol icon. Short clicks and holds from
 * the inner tangible view are forwarded as this view's own events.
 */
namespace Belsavio.Pages.Valiant
{
    using UnityEngine;
    using UnityEngine.UI;
	using System;
	using System.Collections.Generic;
	using System.Linq;
    using WelneLio;
    using WelneLio.UI.Controls;
    
    using Belsavio.DataModels;
    using Belsavio.ResourceModel;
    
    using WelneLio.ComponentModel;

    [WelneLio.DataContextType(typeof(Belsavio.DataModels.EquipmentSuite))]
    public class ValiantEquipmentSuiteToggleContent : WelneLio.UI.Controls.CommonView, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, IAssetConsumer
    {
        #region SerializeField

        [SerializeField]
        CommonTangibleView _tangibleView = null;

        [SerializeField]
        AdvancedButton _suiteButton = null;

        [SerializeField]
        Text _labelText = null;

        [SerializeField]
        CanvasGroup _checkmarkCanvasGroup = null;

		[SerializeField]
		Image _symbolImage = null;

        [SerializeField]
        Image _backgroundImage = null;

        [SerializeField]
        List<Sprite> _backgroundSprites = null;

        [SerializeField]
        CanvasGroup _lockGroup;
        #endregion

        #region UIProperty

        Type WelneLio.IDataContextType.DataContextType
        {
            get { return typeof(Belsavio.DataModels.EquipmentSuite); }
        }

        public new Belsavio.DataModels.EquipmentSuite ViewModel
        {
            get
            {
                return (Belsavio.DataModels.EquipmentSuite)DataContext;
            }
        }

        #endregion

        #region ViewBind

        /// <summary>
        /// There is no property-change handler here; later selection changes arrive through the
        /// IsSelectedChanged subscription made in SetBindingThis.
        /// </summary>
        void OnStart()
        {
            Action<object> OnChangedDataContext = dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
            };
            DataContextChanged.Subscribe(OnChangedDataContext);
			if (ViewModel != null)
			{
                SetBindingThis(ViewModel);
                SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
			}
		}

		#endregion

		#region StartInternal

		protected override void StartInternal()
        {
            base.StartInternal() ;
            OnStart() ;
            // Each forwarded event carries this view, so a listener can read the suite it shows
            // from ViewModel.
            _tangibleView.ShortClick.Subscribe(() => { _ShortClick.OnNext(this); });
            _tangibleView.Hold.Subscribe(() => { _Hold.OnNext(this); });
        }

        #endregion

        #region MethodSetBinding

        void SetBindingThis(Belsavio.DataModels.EquipmentSuite value)
        {
            // The subscription is kept in DataContextDisposables with the data context's other
            // subscriptions, and each value it delivers updates the checkmark.
            DataContextDisposables.Add(value.IsSelectedChanged.Subscribe(e => { SetIsSelected(e); }));
            SetIsLocked(value.IsLocked);
            SetEquipments(value.Equipments);

            _labelText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteToggleContent.SuiteNameFormat, value.Id);
            // The label is active only when the suite has no symbol master id, so the name and the
            // symbol are not shown together.
            _labelText.gameObject.SetActive(!value.EquipmentSuiteSymbolMasterId.HasValue);

            if (value.EquipmentSuiteSymbolMasterId.HasValue)
            {
                // The master is read only when its id has a value, and the icon is then loaded
                // from its ImageId and Category.
                var master = value.EquipmentSuiteSymbolMaster;
                _symbolImage.SetValiantSuiteSymbolIconAsync(this.GetAssetManager(), master.ImageId, master.Category);
            }
            else
            {
                _symbolImage.gameObject.SetActive(false);
            }
        }

        void SetIsSelected(bool value)
        {
            _checkmarkCanvasGroup.alpha = value ? 1 : 0;
        }

        void SetIsLocked(bool value)
        {
            _lockGroup.alpha = value ? 1 : 0;
            _suiteButton.colors = value ? AdvancedButton.GrayoutColors : AdvancedButton.DefaultColors;
        }

        /// <summary>
        /// 装備セット中の装備品があるかどうかを設定します
        /// </summary>
        private void SetEquipments(EquipmentSlot[] value)
        {
            // EmptyIfNull lets a null array count as no equipment. For two slots, one without an
            // EquipmentId and one with 12, Any finds the second and the suite counts as
            // registered.
            bool isRegistered = value.EmptyIfNull().Any(x => x.EquipmentId.HasValue);
            SetButtonColor(isRegistered);
        }

        private void SetButtonColor(bool isRegistered)
        {
            // A registered suite gets sprite 0 and a gradient on its label; otherwise it gets
            // sprite 1 without the gradient. The label must carry a GraphicEffect component.
            _backgroundImage.sprite = isRegistered ? _backgroundSprites[0] : _backgroundSprites[1];
            var label = _labelText.GetComponent<GraphicEffect>();
            label.GradientEnabled = isRegistered;
        }

        #endregion
    }
}
