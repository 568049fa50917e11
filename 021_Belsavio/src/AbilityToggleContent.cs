/*
 * Keeps a Unity toggle in step with an AbilityToggleContentModel. It applies the model's selected
 * state, enabled state, index, name and parameter code to the toggle, the canvas group, the
 * background, the label and the icon. It applies them once at start and again whenever the data
 * context changes, and after that it reapplies one value each time the model reports that property
 * as changed. Only the selected state flows back: the toggle's own on/off changes are written into
 * the model's IsSelected.
 */
using System;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.UI;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;

namespace Belsavio
{
	[DataContextType(typeof(AbilityToggleContentModel))]
	public class AbilityToggleContent : CommonToggle, IComposite, IAssetConsumer
    {
        #region UI Components

        [SerializeField]
        private CanvasGroup _contentCanvasGroup = null;

        [SerializeField]
        private Image _iconImage = null;

        [SerializeField]
        private Text _labelText = null;

        [SerializeField]
        private Image _backgroundImage = null;

        #endregion

        #region Data Access

        public AbilityToggleContentModel ViewModel => DataContext as AbilityToggleContentModel;

        #endregion

        #region Start/OnStart

        private void OnStart()
        {
			// Each data context change subscribes the write-back again and reapplies every
			// displayed value. A null model skips all of this and leaves the view as it was.
			DataContextChanged.Subscribe(dc =>
            {
				if (ViewModel == null) return;
                SetBindingThis(ViewModel);
				SetIsSelected(ViewModel?.IsSelected ?? false);
				SetIsEnabled(ViewModel?.IsEnabled ?? false);
				SetIndex(ViewModel?.Index ?? 0);
				SetName(ViewModel?.Name);
				SetCode(ViewModel?.Code ?? default(ParameterCode));
			});

            SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
                {
					
					case nameof(AbilityToggleContentModel.IsSelected):
						SetIsSelected(ViewModel?.IsSelected ?? false);
						break;
					case nameof(AbilityToggleContentModel.IsEnabled):
						SetIsEnabled(ViewModel?.IsEnabled ?? false);
						break;
					case nameof(AbilityToggleContentModel.Index):
						SetIndex(ViewModel?.Index ?? 0);
						break;
					case nameof(AbilityToggleContentModel.Name):
						SetName(ViewModel?.Name);
						break;
					case nameof(AbilityToggleContentModel.Code):
						SetCode(ViewModel?.Code ?? default(ParameterCode));
						break;
					// These three property names are matched but change nothing in the view.
					// EvenIndexColor is read only when SetIndex runs.
					case nameof(AbilityToggleContentModel.AbilityDisplay):
						break;
					case nameof(AbilityToggleContentModel.IconVariation):
						break;
					case nameof(AbilityToggleContentModel.EvenIndexColor):
						break;
				}
			});

			// Applies a model that is already present when start runs.
			if (ViewModel != null)
			{
                SetBindingThis(ViewModel);
				SetIsSelected(ViewModel?.IsSelected ?? false);
				SetIsEnabled(ViewModel?.IsEnabled ?? false);
				SetIndex(ViewModel?.Index ?? 0);
				SetName(ViewModel?.Name);
				SetCode(ViewModel?.Code ?? default(ParameterCode));
			}
		}

        protected override void StartInternal()
        {
			base.StartInternal();
			OnStart();
        }

		/// <summary>
		/// The subscription goes into DataContextDisposables, so it is tied to the current data
		/// context. Each call adds one more subscription.
		/// </summary>
		private void SetBindingThis(AbilityToggleContentModel value)
		{
            // ViewModel  -> View
            DataContextDisposables.Add(IsOnChanged.Subscribe(isOn =>
            {
                value.IsSelected = isOn;
            }));
		}

		/// <summary>
		/// The icon loads asynchronously and is not awaited, so the label and other values show
		/// before the icon arrives.
		/// </summary>
		private void SetCode(ParameterCode value)
		{
			_iconImage
				.SetParameterCodeIconAsync(this.GetAssetManager(), value)
				.FireAndForget();
		}

		private void SetName(string value)
		{
			_labelText.text
				= value;
		}

		private void SetIsSelected(bool value)
		{
			IsOn
				= value;
		}

		/// <summary>
		/// A disabled item cannot be clicked and is drawn at half opacity (alpha 0.5). An enabled
		/// item is fully opaque.
		/// </summary>
		private void SetIsEnabled(bool value)
		{
			IsEnabled
				= value;

			_contentCanvasGroup.interactable
				= value;
			
			_contentCanvasGroup.alpha
				= value ? 1f : 0.5f;
		}

		/// <summary>
		/// Even indexes show the model's EvenIndexColor at alpha 0.5 and odd indexes at alpha 0,
		/// which gives striped rows: index 4 is tinted and index 3 is clear. This method reads
		/// ViewModel directly, so a model must be set.
		/// </summary>
		private void SetIndex(int value)
		{
			if (_backgroundImage == null) return;;
			var toEvenColor = ViewModel.EvenIndexColor.ToUnityColor();
			toEvenColor.a = value % 2 == 0 ? .5f : 0f;
			_backgroundImage.color = toEvenColor;
		}
        #endregion
    }
}
