/*
 * Drives the top-of-screen header. It hands parts of a HeaderViewModel to the hero, power, gold
 * and resource child views. It swaps the effect sprite and the enemy-attack overlay as the view
 * model changes, and it answers enemy attack alerts with a sound and, if the player's setting
 * allows, a vibration. Binding runs when Start finds a view model and again whenever a non-null
 * view model is assigned later. Resource holds and power clicks open dialogs, and SetHeaderActive
 * fades the whole header in or out, cancelling any fade still running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.Common.Profile;
using Belsavio.ResourceModel;
using Belsavio.Pages.SuspensionManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Header
{
	[DataContextType(typeof(HeaderViewModel))]
	public partial class Header : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, IProfileNavigatorUser
	{
		[SerializeField]
		private CanvasGroup _headerCanvasGroup;

		[SerializeField]
		private HeaderHero _headerHero;

		[SerializeField]
		private HeaderPower _headerPower;

		[SerializeField]
		private HeaderChargeCoin _headerChargeCoin;

		[SerializeField]
		private HeaderResource _headerResource;

		[SerializeField]
		private Animator _overlayEffectAnimator;

		[SerializeField]
		private Image _effectImage;

		[SerializeField]
		private List<Sprite> _effectSprites;

		private CancellationTokenSource _informationCts;
		/// <summary>
		/// Token source of the fade started by the latest SetHeaderActive call; it is replaced on
		/// each call.
		/// </summary>
		private CancellationTokenSource _fadeCts;

		Type IDataContextType.DataContextType
		{
			get { return typeof(HeaderViewModel); }
		}

		public HeaderViewModel ViewModel
		{
			get { return (HeaderViewModel)DataContext; }
		}

		private void OnStart()
		{
			// Rebinds the children and refreshes the overlay and sprite each time a non-null view
			// model arrives; clearing the context is handled in OnDataContextChanged instead.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetBindingThis(ViewModel);
				SetHasRequiredAlert(ViewModel == null ? false : ViewModel.HasRequiredAlert);
				SetHeaderType(ViewModel == null ? HeaderStatusType.Normal : ViewModel.HeaderType);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				// Only HasRequiredAlert and HeaderType change anything here; the other listed
				// names fall through with no effect.
				switch (value.EventArgs.PropertyName)
				{
					case "ChargeCoin":
						break;
					case "Power":
						break;
					case "HasRequiredAlert":
						SetHasRequiredAlert(ViewModel == null ? false : ViewModel.HasRequiredAlert);
						break;
					case "HeaderType":
						SetHeaderType(ViewModel == null ? HeaderStatusType.Normal : ViewModel.HeaderType);
						break;
					case "HeroViewModel":
						break;
					case "ResourceModel":
						break;
					case "Player":
						break;
				}
			});

			// Applies a view model that is already present when Start runs.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetHasRequiredAlert(ViewModel == null ? false : ViewModel.HasRequiredAlert);
				SetHeaderType(ViewModel == null ? HeaderStatusType.Normal : ViewModel.HeaderType);
			}
		}

		/// <summary>
		/// The sprites are read by index in the order normal, alert, captured, so _effectSprites
		/// needs at least three entries; a shorter list throws when a missing sprite is requested.
		/// </summary>
		private Sprite NormalEffectSprite
		{
			get { return _effectSprites[0]; }
		}

		private Sprite AlertEffectSprite
		{
			get { return _effectSprites[1]; }
		}

		private Sprite CapturedEffectSprite
		{
			get { return _effectSprites[2]; }
		}

		/// <summary>
		/// This is the same stream that SetBindingThis subscribes to, so outside subscribers and
		/// the profile dialog both react to one click.
		/// </summary>
		public IObservable<ViewEventPattern> HeaderPowerClicked
		{
			get { return _headerPower.Click; }
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		protected override void OnDataContextChanged()
		{
			base.OnDataContextChanged();
			// Turns the enemy-attack overlay off when the context is cleared, because the handler
			// in OnStart returns early on null.
			if (ViewModel == null)
			{
				SetHasRequiredAlert(false);
			}
		}

		private void SetBindingThis(HeaderViewModel value)
		{
			// The hero and resource children get sub-models, while power and gold receive the
			// whole view model.
			_headerHero.DataContext = value.HeroViewModel;
			_headerPower.DataContext = value;
			_headerChargeCoin.DataContext = value;
			_headerResource.DataContext = value.ResourceModel;

			// Each handler captures this value, so a hold or click acts on the view model that was
			// bound when the subscription was made.
			DataContextDisposables.Add(_headerResource.Hold.Subscribe(_ =>
			{
				ShowHeaderInformationDialogAsync(value).FireAndForget();
			}));

			DataContextDisposables.Add(_headerPower.Click.Subscribe(_ =>
			{
				this.ShowProfileNavigatableDialogAsync(value.Player, ProfileDialogModel.MenuMode.VisibleAllianceButton)
				    .FireAndForget();
			}));

			DataContextDisposables.Add(value.EnemyAttackAlerted.Subscribe(x =>
			{
				NotifyAlert(x);
			}));
		}

		public void SetHeaderActive(bool isActive, float duration)
		{
			// Raycast blocking switches at once, before any fade, so a hiding header stops taking
			// taps while it is still visible. For example, SetHeaderActive(false, d) blocks input,
			// stops the running fade, then fades alpha to 0 over d.
			_headerCanvasGroup.blocksRaycasts = isActive;

			// 動いているフェードを止める
			if (_fadeCts != null)
			{
				_fadeCts.Cancel();
			}

			// A fresh source per call, so a later cancel stops only this fade.
			_fadeCts = new CancellationTokenSource();
			_headerCanvasGroup.FadeAsync(isActive ? 1 : 0, duration, _fadeCts.Token).FireAndForget();
		}

		internal IObservable<ViewEventPattern> PayButtonClicked()
		{
			return _headerChargeCoin.Click;
		}

		private void SetHeaderType(HeaderStatusType value)
		{
			switch (value)
			{
				// Values not listed fall back to the normal sprite; IsMissing uses the captured
				// sprite.
				default:
				case HeaderStatusType.Normal:
					_effectImage.sprite = this.NormalEffectSprite;
					break;
				case HeaderStatusType.Alert:
					_effectImage.sprite = this.AlertEffectSprite;
					break;
				case HeaderStatusType.IsMissing:
					_effectImage.sprite = this.CapturedEffectSprite;
					break;
			}
		}

		private void SetHasRequiredAlert(bool value)
		{
			// The overlay animator controller needs a bool parameter named EnemyAttack for this to
			// have any effect.
			_overlayEffectAnimator.SetBool("EnemyAttack", value);
		}

		private void NotifyAlert(EnemyInfo x)
		{
			// The notice sound plays unconditionally; vibration follows only when the setting for
			// attacks from other players allows it.
			this.Play(SoundEffectNames.Notice2, EnsembleMode.DuckingOfAll);

			if (this.GetDataBagValue<VibrationManager>().IsVibration(VibrationType.AttackFromOther))
			{
				VibrationManager.Vibrate();
			}
		}

		/// <summary>
		/// Shows the breakdown of the player's resources.
		/// </summary>
		private System.Threading.Tasks.Task ShowHeaderInformationDialogAsync(HeaderViewModel value)
		{
			// The dialog content is built from value.Current at the time of the hold. The hold
			// handler does not await the returned task.
			var model = this.GetDataBagValue<Belsavio.Pages.DialogModelFactory>().CreateHeaderInformation(value.Current);
			return this.GetDialogGroup().ShowDialogAsync(model);
		}
	}
}
