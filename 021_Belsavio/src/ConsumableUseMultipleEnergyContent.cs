/*
 * A Unity view shows a consumable's energy effect as "before use" and "after use" panels, each
 * with an icon, a label, a value and a progress slider, plus a progress text. It subscribes to its
 * model's data-context and property changes. CurrentEnergy drives the before panel, AfterEnergy
 * drives the after panel and the text, and IsExceeded colors the after value. Labels and the
 * Energy icons are set once when the view starts.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Common;
using System;
using UniRx;
using UnityEngine;

namespace Belsavio
{
	[WelneLio.DataContextType(typeof(ConsumableUseMultipleEnergyContentModel))]
	public class ConsumableUseMultipleEnergyContent : WelneLio.UI.Controls.CommonView,
		WelneLio.UI.Controls.IComposite,
		WelneLio.IDataContextType,
		IAssetConsumer
	{
		#region Structs

		/// <summary>
		/// パラメータ表示内容
		/// </summary>
		[Serializable]
		struct ParameterProperty
		{
			[SerializeField]
			UnityEngine.UI.Image _iconImage;

			[SerializeField]
			UnityEngine.UI.Text _labelText;

			[SerializeField]
			UnityEngine.UI.Text _valueText;

			public UnityEngine.UI.Image Icon
			{
				get { return this._iconImage; }
				set { this._iconImage = value; }
			}

			public UnityEngine.UI.Text Label
			{
				get { return this._labelText; }
				set { this._labelText = value; }
			}

			public UnityEngine.UI.Text Value
			{
				get { return this._valueText; }
				set { this._valueText = value; }
			}
		}

		#endregion Structs

		#region Fields

		/// <summary>
		/// The before-use panel shows CurrentEnergy, and _postParameter shows AfterEnergy.
		/// </summary>
		[SerializeField]
		ParameterProperty _preParameter = default(ParameterProperty);

		[SerializeField]
		ParameterProperty _postParameter = default(ParameterProperty);

		[SerializeField]
		UnityEngine.UI.Slider _preProgressSlider = null;

		[SerializeField]
		UnityEngine.UI.Slider _postProgressSlider = null;

		[SerializeField]
		UnityEngine.UI.Text _progressText = null;

		#endregion Fields

		#region Properties

		/// <summary>
		/// ViewModel を取得します。
		/// </summary>
		public ConsumableUseMultipleEnergyContentModel ViewModel
		{
			get { return (ConsumableUseMultipleEnergyContentModel)DataContext; }
		}
		System.Type WelneLio.IDataContextType.DataContextType { get { return typeof(ConsumableUseMultipleEnergyContentModel); } }

		#endregion Properties

		#region Methods

		void OnStart()
		{
			// The same pattern as the dialog is used: push all three values on each new context,
			// then single values on property changes.
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;

				SetCurrentEnergy(this.ViewModel == null ? null : this.ViewModel.CurrentEnergy);
				SetAfterEnergy(this.ViewModel == null ? null : this.ViewModel.AfterEnergy);
				SetIsExceeded(this.ViewModel == null ? default(bool) : this.ViewModel.IsExceeded);
			});
			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ConsumableUseMultipleEnergyContentModel.CurrentEnergy):
						SetCurrentEnergy(this.ViewModel == null ? null : this.ViewModel.CurrentEnergy);
						break;
					case nameof(ConsumableUseMultipleEnergyContentModel.AfterEnergy):
						SetAfterEnergy(this.ViewModel == null ? null : this.ViewModel.AfterEnergy);
						break;
					case nameof(ConsumableUseMultipleEnergyContentModel.IsExceeded):
						SetIsExceeded(this.ViewModel == null ? default(bool) : this.ViewModel.IsExceeded);
						break;
				}
			});
			if (ViewModel != null)
			{
				SetCurrentEnergy(this.ViewModel == null ? null : this.ViewModel.CurrentEnergy);
				SetAfterEnergy(this.ViewModel == null ? null : this.ViewModel.AfterEnergy);
				SetIsExceeded(this.ViewModel == null ? default(bool) : this.ViewModel.IsExceeded);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			this._preParameter.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.BeforeUse;
			this._postParameter.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.AfterUse;

			// Both panels use the Energy parameter icon, loaded through the asset manager.
			this._preParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Energy);
			this._postParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Energy);
		}

		void SetCurrentEnergy(WelneLio.Common.Fraction<long> value)
		{
			// Top holds the energy amount and Bottom the capacity, as the model builds them. The
			// slider gets ToProgress converted to float.
			this._preParameter.Value.text = value.Top.ToSeparateString();
			this._preProgressSlider.value = (float)value.ToProgress();
		}

		void SetAfterEnergy(WelneLio.Common.Fraction<long> value)
		{
			this._postParameter.Value.text = value.Top.ToSeparateString();
			this._postProgressSlider.value = (float)value.ToProgress();

			// The progress text follows only the after-use value.
			UpdateProgressText(value);
		}

		void UpdateProgressText(WelneLio.Common.Fraction<long> value)
		{
			this._progressText.text = value.Format();

		}

		void SetIsExceeded(bool value)
		{
			// The after value turns green when exceeded and black otherwise.
			this._postParameter.Value.color = value ? ColorConstants.Green : ColorConstants.Black;
		}

		#endregion Methods
	}
}
