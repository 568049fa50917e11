/*
 * Shows two toggle settings, automatic operation tracking and the hero-change movie, backed by
 * OthersGameOptionPlayingContentModel. StartInternal first runs OnStart, which binds the model
 * present now and any model set later through DataContextChanged. It then resets Result to None
 * and fills in the localized texts. Each binding copies the model values into the toggles and
 * subscribes toggle changes back into the model, with those subscriptions owned by
 * DataContextDisposables.
 */
using System;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Others
{
	[DataContextType(typeof(OthersGameOptionPlayingContentModel))]
	public class OthersGameOptionPlayingContent : CommonView, IViewResult<GameOptionContentResult>
	{
		/// <summary>
		/// Entry 0 is automatic tracking and entry 1 is the hero-change movie, so at least two
		/// entries are needed.
		/// </summary>
		[SerializeField]
		SettingParameters[] _settings;

		/// <summary>
		/// 自動追従設定
		/// </summary>
		SettingParameters AutomaticallyTrackingOperationSetting
		{
			get { return this._settings[0]; }
		}

		/// <summary>
		/// 武将交代動画再生設定
		/// </summary>
		SettingParameters PlayMovieToChangeHeroSetting
		{
			get { return this._settings[1]; }
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			// Binding is set up before the texts, so a model that is already present gets its
			// toggle states during Start.
			this.OnStart();

			this.Result = GameOptionContentResult.None;

			this.AutomaticallyTrackingOperationSetting.HeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionView.AutomaticallyTrackingOperationSettingTitle;
			this.AutomaticallyTrackingOperationSetting.DescriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionView.AutomaticallyTrackingOperationSettingDescription;
			this.AutomaticallyTrackingOperationSetting.Toggle.Label = ScriptLocalization.TermDefinition_OthersGameOptionView.AutomaticallyTrackingOperationSetting;

			// The movie setting gets no description text, only a header and a toggle label.
			this.PlayMovieToChangeHeroSetting.HeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionPlayingContent.PlayMovieToChangeHeroTitle;
			this.PlayMovieToChangeHeroSetting.Toggle.Label = ScriptLocalization.TermDefinition_OthersGameOptionPlayingContent.PlayMovieToChangeHeroSetting;
		}

		/// <summary>
		/// Sets each toggle from the model first, then subscribes so later changes are written back
		/// into the same model instance.
		/// </summary>
		void SetBindingThis(OthersGameOptionPlayingContentModel value)
		{
			this.AutomaticallyTrackingOperationSetting.Toggle.IsOn = value.IsAutomaticallyTrackingOperation;
			this.AutomaticallyTrackingOperationSetting.Toggle.IsOnChanged
				.Subscribe(isOn =>
				{
					value.IsAutomaticallyTrackingOperation = isOn;
				})
				.AddTo(this.DataContextDisposables);

			this.PlayMovieToChangeHeroSetting.Toggle.IsOn = value.IsPlayMovieToChangeHero;
			this.PlayMovieToChangeHeroSetting.Toggle.IsOnChanged
				.Subscribe(isOn =>
				{
					value.IsPlayMovieToChangeHero = isOn;
				})
				.AddTo(this.DataContextDisposables);
		}

		public OthersGameOptionPlayingContentModel ViewModel
		{
			get { return (OthersGameOptionPlayingContentModel)this.DataContext; }
		}

		/// <summary>
		/// ビュー構築順序の違いによる影響を防ぐために呼び出し順を集中させています
		/// </summary>
		void OnStart()
		{
			// Rebinds whenever the data context changes; a context that is null or not this model
			// type is skipped.
			this.DataContextChanged.Subscribe(dc =>
			{
				if (this.ViewModel == null)
				{
					return;
				}
				this.SetBindingThis(this.ViewModel);
			});

			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(this.ViewModel.EnergyAcuisitionItemUseType):
						break;
				}
			});

			// Covers a model that was set before this method ran.
			if (this.ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
			}
		}

		/// <summary>
		/// Filled in the inspector; one entry per setting row.
		/// </summary>
		[Serializable]
		struct SettingParameters
		{
			public Text HeaderText;
			public Text DescriptionText;
			public CommonToggle Toggle;
		}

		/// <summary>
		/// Set to None in StartInternal.
		/// </summary>
		public GameOptionContentResult Result { get; private set; }
	}
}
