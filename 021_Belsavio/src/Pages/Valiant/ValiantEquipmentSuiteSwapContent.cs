/*
 * Shows one equipment suite in the suite swap screen, with four parts: a label or symbol icon, a
 * background for empty or filled, source and destination marks, and a lock overlay. State comes
 * from ValiantEquipmentSuiteSwapContentModel. OnStart applies all of it on each data context
 * change and at start, then reapplies single values as the model notifies them. A press on the
 * inner suite button is forwarded as this view's own Click, with the view as sender.
 */
namespace Belsavio.Pages.Valiant
{
    using UnityEngine;
    using UnityEngine.UI;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
    using WelneLio;
    using WelneLio.UI.Controls.BindingTarget;
    using WelneLio.UI.Controls;

    using Belsavio.ResourceModel;

    [DataContextType(typeof(ValiantEquipmentSuiteSwapContentModel))]
    public class ValiantEquipmentSuiteSwapContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        #region SerializeField

        [SerializeField]
        CommonButton _suiteButton = null;

        [SerializeField]
        Image _backgroundImage = null;

        [SerializeField]
        List<Sprite> _backgroundSprites = null;

        [SerializeField]
        CanvasGroup _sourceMarkCanvasGroup = null;

        [SerializeField]
        CanvasGroup _destinationMarkCanvasGroup = null;

        [SerializeField]
        Image _symbolImage = null;

        [SerializeField]
        Text _labelText;

        [SerializeField]
        CanvasGroup _lockGroup;
        #endregion

        #region UIProperty

        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantEquipmentSuiteSwapContentModel); }
        }

        public new ValiantEquipmentSuiteSwapContentModel ViewModel
        {
            get
            {
                return (ValiantEquipmentSuiteSwapContentModel)DataContext;
            }
        }

        #endregion

        #region ViewBind

        /// <summary>
        /// Subscriptions are made before the immediate apply, so a data context set before Start
        /// still reaches the screen.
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
                SetIsSource(ViewModel == null ? default(bool) : ViewModel.IsSource);
                SetIsDestination(ViewModel == null ? default(bool) : ViewModel.IsDestination);
                SetIsEmpty(ViewModel == null ? default(bool) : ViewModel.IsEmpty);
                SetIsLocked(ViewModel == null ? default(bool) : ViewModel.IsLocked);
            };
            DataContextChanged.Subscribe(OnChangedDataContext);

            Action<EventPattern<PropertyChangedEventArgs>> OnSourcePropertyChange = value =>
            {
                // Of these names, only IsSource and IsDestination are raised by the shown model's
                // setters. SlotId and Master are matched but change nothing here, since only
                // SetBindingThis reads them.
                switch (value.EventArgs.PropertyName)
                {
                    case "IsSource":
                        SetIsSource(ViewModel == null ? default(bool) : ViewModel.IsSource);
                        break;
                    case "IsDestination":
                        SetIsDestination(ViewModel == null ? default(bool) : ViewModel.IsDestination);
                        break;
                    case "SlotId":
                        break;
                    case "IsEmpty":
                        SetIsEmpty(ViewModel == null ? default(bool) : ViewModel.IsEmpty);
                        break;
                    case "IsLocked":
                        SetIsLocked(ViewModel == null ? default(bool) : ViewModel.IsLocked);
                        break;
                    case "Master":
                        break;
                }
            };
            SourcePropertyChangedEvent.Subscribe(OnSourcePropertyChange);
			if (ViewModel != null)
			{
                SetBindingThis(ViewModel);
                SetIsSource(ViewModel == null ? default(bool) : ViewModel.IsSource);
                SetIsDestination(ViewModel == null ? default(bool) : ViewModel.IsDestination);
                SetIsEmpty(ViewModel == null ? default(bool) : ViewModel.IsEmpty);
                SetIsLocked(ViewModel == null ? default(bool) : ViewModel.IsLocked);
			}
		}

		#endregion

		#region StartInternal

		protected override void StartInternal()
        {
            base.StartInternal() ;
            OnStart();
            // Subscribed after OnStart. The forwarded click carries this view, so a listener can
            // read its ViewModel to know which suite was pressed.
            _suiteButton.Click.Subscribe(() => {_Click.OnNext(this);});
        }

        #endregion

        #region MethodSetBinding

        /// <summary>
        /// Exactly one branch runs. With no symbol master, the label shows the suite name formatted
        /// with SlotId. With a master, the symbol icon is loaded through the asset manager from the
        /// master's ImageId and Category.
        /// </summary>
        void SetBindingThis(ValiantEquipmentSuiteSwapContentModel value)
        {
            if (value.Master == null)
            {
                _labelText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteToggleContent.SuiteNameFormat, value.SlotId);
            }
            if (value.Master != null)
            {
                _symbolImage.SetValiantSuiteSymbolIconAsync(this.GetAssetManager(), value.Master.ImageId, value.Master.Category);
            }
        }

        void SetIsEmpty(bool value)
        {
            // Index 0 is the empty background and index 1 the filled one, so _backgroundSprites
            // needs at least two entries.
            _backgroundImage.sprite = value ? _backgroundSprites[0] : _backgroundSprites[1];
        }

        void SetIsLocked(bool value)
        {
            // Alpha 1 shows the lock overlay and 0 hides it. The button switches between
            // AdvancedButton's gray-out and default color sets.
            _lockGroup.alpha = value ? 1 : 0;
            _suiteButton.UIButton.colors = value ? AdvancedButton.GrayoutColors : AdvancedButton.DefaultColors;
        }

        void SetIsSource(bool value)
        {
            // The source and destination marks are separate groups, so both show at once if the
            // model sets both flags.
            _sourceMarkCanvasGroup.alpha = value ? 1 : 0;
        }

        void SetIsDestination(bool value)
        {
            _destinationMarkCanvasGroup.alpha = value ? 1 : 0;
        }

        #endregion
    }
}
