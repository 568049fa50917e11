/*
 * Shows one row of a core ability condition list: a list of ability content models, then an unlock
 * mark or a condition button, over an alternating background. On start it pushes the model's
 * values into the view if a model is present, and again on each data context change. It follows
 * property changes for IsUnlocked, AbilityContentModels and Index. Pressing the button stores the
 * row's ValiantCoreAbility in Result and raises the click stream with this view, so a listener can
 * read Result.
 */
using WelneLio;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using UnityEngine;
using GeneratedCommon;
using System;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;

namespace Belsavio
{
    /// <summary>
    /// ValiantStatusCoreAbilityConditionContent
    /// </summary>
    [DataContextType(typeof(ValiantStatusCoreAbilityConditionContentModel))]
    public class ValiantStatusCoreAbilityConditionContent : CommonView, IComposite, IDataContextType, IDialogUser, IViewResult<ValiantCoreAbility>
    {
        /// <summary>
        /// The _background image
        /// </summary>
        [SerializeField]
        private Image _backgroundImage;
        /// <summary>
        /// The _content list view
        /// </summary>
        [SerializeField]
        private ListView _contentListView;
        /// <summary>
        /// The _unlock image
        /// </summary>
        [SerializeField]
        private Image _unlockImage;
        /// <summary>
        /// The _condition button
        /// </summary>
        [SerializeField]
        private CommonButton _conditionButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantStatusCoreAbilityConditionContentModel); }
        }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public ValiantStatusCoreAbilityConditionContentModel ViewModel
        {
            get { return (ValiantStatusCoreAbilityConditionContentModel)DataContext; }
        }

        private void OnStart()
        {
// Each non-null context change calls SetBindingThis again, which adds a new button subscription to
// DataContextDisposables.
DataContextChanged.Subscribe(dc => 
			{
				
				if (ViewModel == null)
					return;
					
				// Update init values
				SetBindingThis(ViewModel);
				SetIsUnlocked(ViewModel == null ? default(bool) : ViewModel.IsUnlocked);
				SetAbilityContentModels(ViewModel == null ? default(AbilityContentModel[]) : ViewModel.AbilityContentModels);
				SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
			});
SourcePropertyChangedEvent.Subscribe(value => {
				switch (value.EventArgs.PropertyName)
				{
					case "IsUnlocked":
					SetIsUnlocked(ViewModel == null ? default(bool) : ViewModel.IsUnlocked);
					break;
					case "AbilityContentModels":
					SetAbilityContentModels(ViewModel == null ? default(AbilityContentModel[]) : ViewModel.AbilityContentModels);
					break;
					case "Index":
					SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
					break;
					// Needs no update: SendResult reads ValiantCoreAbility at click time.
					case "ValiantCoreAbility":
					break;
				}
			});
			if (ViewModel != null)
			{
				// Update init values
				SetBindingThis(ViewModel);
				SetIsUnlocked(ViewModel == null ? default(bool) : ViewModel.IsUnlocked);
				SetAbilityContentModels(ViewModel == null ? default(AbilityContentModel[]) : ViewModel.AbilityContentModels);
				SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
			}
        }

        public ValiantCoreAbility Result { get; private set; }

        protected override void StartInternal()
        {
            OnStart();
            // The button label is the localized condition term, set after binding.
            _conditionButton.Label = ScriptLocalization.TermDefinition_ValiantStatusCoreAbilityConditionContent.Condition;
        }

        private void SetBindingThis(ValiantStatusCoreAbilityConditionContentModel value)
        {
            // Captures the model and adds the subscription to DataContextDisposables, so it is
            // released with the data context.
            DataContextDisposables.Add(_conditionButton.Click.Subscribe(x => SendResult(value)));
        }

        void SendResult(ValiantStatusCoreAbilityConditionContentModel value)
        {
            // Result is set before the click is raised, so subscribers see the new value.
            Result = value.ValiantCoreAbility;
            _Click.OnNext(this);
        }

        private void SetAbilityContentModels(AbilityContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        private void SetIsUnlocked(bool value)
        {
            // Exactly one of the unlock mark and the condition button is visible.
            _unlockImage.gameObject.SetActive(value);
            _conditionButton.gameObject.SetActive(!value);
        }

        private void SetIndex(int value)
        {
            // Rows without a background image skip the striping.
            if (_backgroundImage == null)
                return;

            var color = _backgroundImage.color;
            // Even index gives half alpha and odd gives none, so rows 0, 2, 4 are shaded; a
            // negative odd index gives -1 and is clear.
            color.a = value % 2 == 0 ? .5f : 0f;
            _backgroundImage.color = color;
        }
    }
}
