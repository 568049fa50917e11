/*
 * Shows one choice in the suite symbol screen: either a slot number label or a symbol icon, a
 * background for empty or filled, and a checkmark for the selected choice. State comes from
 * ValiantEquipmentSuiteSymbolContentModel. It is applied in full on each data context change and
 * at start, and one value at a time when the model notifies IsEmpty or IsSelected.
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

    [DataContextType(typeof(ValiantEquipmentSuiteSymbolContentModel))]
    public class ValiantEquipmentSuiteSymbolContent : CommonTangibleView, IComposite, IDataContextType, IAssetConsumer
    {
        #region SerializeField

        [SerializeField]
        Image _backgroundImage = null;

        [SerializeField]
        List<Sprite> _backgroundSprites = null;

        [SerializeField]
        CanvasGroup _checkmarkCanvasGroup = null;

        [SerializeField]
        Image _symbolImage = null;

        [SerializeField]
        Text _labelText;

        #endregion

        #region UIProperty

        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantEquipmentSuiteSymbolContentModel); }
        }

        public new ValiantEquipmentSuiteSymbolContentModel ViewModel
        {
            get
            {
                return (ValiantEquipmentSuiteSymbolContentModel)DataContext;
            }
        }

        #endregion

        #region ViewBind

        /// <summary>
        /// Handlers are registered before the immediate apply, so a data context set before Start
        /// is shown as well.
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
                SetIsEmpty(ViewModel == null ? default(bool) : ViewModel.IsEmpty);
                SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
            };
            DataContextChanged.Subscribe(OnChangedDataContext);

            Action<EventPattern<PropertyChangedEventArgs>> OnSourcePropertyChange = value =>
            {
                // SlotId and Master are matched without doing any work; they are read only by
                // SetBindingThis when the data context changes.
                switch (value.EventArgs.PropertyName)
                {
                    case "SlotId":
                        break;
                    case "Master":
                        break;
                    case "IsEmpty":
                        SetIsEmpty(ViewModel == null ? default(bool) : ViewModel.IsEmpty);
                        break;
                    case "IsSelected":
                        SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
                        break;
                }
            };
            SourcePropertyChangedEvent.Subscribe(OnSourcePropertyChange);
			if (ViewModel != null)
			{
                SetBindingThis(ViewModel);
                SetIsEmpty(ViewModel == null ? default(bool) : ViewModel.IsEmpty);
                SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
			}
		}

		#endregion

		#region StartInternal

		protected override void StartInternal()
        {
            base.StartInternal() ;
            OnStart();
        }

        #endregion

        #region MethodSetBinding

        /// <summary>
        /// The model sets exactly one of SlotId and Master, so one branch runs. Either the nullable
        /// slot number fills the suite name format, or the symbol icon is loaded from the master's
        /// ImageId and Category.
        /// </summary>
        void SetBindingThis(ValiantEquipmentSuiteSymbolContentModel value)
        {
            if (value.SlotId.HasValue)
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
            // Index 0 is used when empty and index 1 when filled, so the list needs two sprites.
            _backgroundImage.sprite = value ? _backgroundSprites[0] : _backgroundSprites[1];
        }

        void SetIsSelected(bool value)
        {
            // Only the checkmark's alpha changes: 1 shows it and 0 hides it.
            _checkmarkCanvasGroup.alpha = value ? 1f : 0;
        }
        #endregion
    }
}
