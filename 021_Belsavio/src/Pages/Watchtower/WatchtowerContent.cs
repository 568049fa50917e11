/*
 * Displays one tracked march seen from the watchtower: who sent it, what kind it is, how long
 * until it arrives, and where it is going. What is revealed depends on the watchtower ability
 * flags. The model's ability is stored before any bound value is applied, and every display setter
 * reads it. The three buttons either open dialogs or produce a TrakingInfo result. A result is
 * published by storing it in Result and then raising this view's click stream.
 */
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.Pages.Field;
using Belsavio.Pages.Startup;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Watchtower
{
	[DataContextType(typeof(WatchtowerContentModel))]
	public partial class WatchtowerContent : CommonView, IComposite, IAssetConsumer, IDialogUser, IFieldPositionNavigatableDialogUser, IGlobalPositionUser, IViewResult<TrakingInfo>
	{
		#region Serialize Fields
		[SerializeField]
		Image _marchIconImage;
		[SerializeField]
		Text _marchTypeText;
		[SerializeField]
		ContentControl _userThumbnailContent;
		[SerializeField]
		Text _userNameText;
		[SerializeField]
		GameObject _unknownUserGroup;
		[SerializeField]
		Text _timeLabelText;
		[SerializeField]
		Slider _timeSlider;
		[SerializeField]
		Text _timeSliderText;
		[SerializeField]
		CommonButton _destinationButton;
		[SerializeField]
		CommonButton _detailButton;
		[SerializeField]
		CommonButton _trackButton;
		/// <summary>
		/// Index 0 is the non-attack icon and index 1 the attack icon, so the array needs at least
		/// two entries.
		/// </summary>
		[SerializeField]
		Sprite[] _marchIconSprites = new Sprite[2];
		#endregion

		/// <summary>
		/// Set once per data context in OnDataInitializing; the User, Progress, RemainderTime and
		/// track-button logic all branch on it.
		/// </summary>
		private WatchtowerAbility _ability;
		private IUser _user;

		#region UIFramework
		protected override void OnInitialized(CancellationToken ct)
		{
			_timeLabelText.text = ScriptLocalization.TermDefinition.UntilArrival;
			_detailButton.Label = ScriptLocalization.TermDefinition.OperationDetail;
			_trackButton.Label = ScriptLocalization.TermDefinition.TrackOperation;
		}

		/// <summary>
		/// Must run before the bound setters in SetData, because they test _ability to decide what
		/// to reveal.
		/// </summary>
		private void OnDataInitializing(WatchtowerContentModel data)
		{
			_ability = data.Ability;
		}

		[BindingProperty("User")]
		public IUser User
		{
			set
			{
				// Assigning the same user object again is skipped, so the thumbnail model and name
				// are rebuilt only when the user reference changes.
				if (_user == value)
				{
					return;
				}

				// Sender identity is shown only if the watchtower level grants the user-name ability;
				// otherwise a placeholder name and icon.
				if (WatchtowerExtensions.HasFlag(_ability, WatchtowerAbility.ShowUserNameAndPosition))
				{
					_unknownUserGroup.SetActive(false);
					_userThumbnailContent.DataContext = new UserThumbnailContentModel(value, true);
					_userNameText.text = value.GetDisplayName();
				}
				else
				{
					_unknownUserGroup.SetActive(true);
					_userThumbnailContent.DataContext = null;
					_userNameText.text = ScriptLocalization.TermDefinition.UnknownName;
				}

				_user = value;
			}
		}

		[BindingProperty("MarchType")]
		public MarchType MarchType
		{
			set
			{
				_marchTypeText.text = value.Format();
				// BasicAttack and HighestAttack share the attack icon, and DontAttack gets the
				// other one. Any other march type hides the icon entirely.
				switch (value)
				{
					case MarchType.BasicAttack:
					case MarchType.HighestAttack:
						_marchIconImage.sprite = _marchIconSprites[1];
						_marchIconImage.gameObject.SetActive(true);
						break;
					case MarchType.DontAttack:
						_marchIconImage.sprite = _marchIconSprites[0];
						_marchIconImage.gameObject.SetActive(true);
						break;
					default:
						_marchIconImage.gameObject.SetActive(false);
						break;
				}
			}
		}

		[BindingProperty("Progress")]
		public float Progress
		{
			set
			{
				// Without the remainder-time ability the slider is pinned at zero instead of showing real
				// progress.
				if (WatchtowerExtensions.HasFlag(_ability, WatchtowerAbility.ShowRemainderTime))
				{
					_timeSlider.value = value;
				}
				else
				{
					_timeSlider.value = 0;
				}
			}
		}

		[BindingProperty("RemainderTime")]
		public int RemainderTime
		{
			set
			{
				if (WatchtowerExtensions.HasFlag(_ability, WatchtowerAbility.ShowRemainderTime))
				{
					// The value is in seconds, so 125 becomes a TimeSpan of 2 minutes 5 seconds
					// before it is formatted.
					_timeSliderText.text = TimeSpan.FromSeconds(value).Format();
				}
				else
				{
					_timeSliderText.text = ScriptLocalization.TermDefinition.UnknownTime;
				}
			}
		}

		[BindingProperty("Destination")]
		public Position Destination
		{
			set
			{
				_destinationButton.Label = value.Format();
			}
		}

		private void OnDataInitialized(WatchtowerContentModel data)
		{
			// Each subscription captures this data instance and is added to
			// DataContextDisposables, so it is tied to the current data context.
			DataContextDisposables.Add(new IDisposable[]
			{
				_destinationButton.Click.Subscribe(_ =>
				{
					TaskHelper.StartCoroutine(ShowFieldPositionNavigatableDialogIterator(data), null).FireAndForget();
				}),
				_detailButton.Click.Subscribe(_ =>
				{
					ShowOperationDetail(data);
				}),
				_trackButton.Click.Subscribe(_ =>
				{
					OnTrackButton(data);
				})
			});
		}

		/// <summary>
		/// Offers the destination in the position dialog. A null result, meaning no position was
		/// chosen, ends without publishing anything.
		/// </summary>
		private IEnumerator ShowFieldPositionNavigatableDialogIterator(WatchtowerContentModel data)
		{
			var destination = data.Destination;
			var t = this.ShowFieldPositionNavigatableDialogAsync(destination.Format(), destination.AsIndex());
			yield return t;
			if (t.Result == null)
			{
				yield break;
			}
			// This result carries only a position and no job id, unlike the track button's result.
			SetResult(new TrakingInfo(t.Result.Position));
		}

		/// <summary>
		/// Tracking needs the same flag that reveals the sender, so a lower-level watchtower shows
		/// a warning instead of a result.
		/// </summary>
		private void OnTrackButton(WatchtowerContentModel data)
		{
			var requestTracking = WatchtowerAbility.ShowUserNameAndPosition;
			if (WatchtowerExtensions.HasFlag(_ability, requestTracking))
			{
				// Uses the march's current position, not its destination, together with the job
				// id.
				SetResult(new TrakingInfo(data.Position.ToIndex(), data.JobId));
			}
			else
			{
				this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition.LackWatchtowerLevelForTrackingOperation);
			}
		}

		private void ShowOperationDetail(WatchtowerContentModel data)
		{
			// The march's hero and troops, as far as the watchtower's ability reveals them.
			var march = data.JobMarch;
			this.GetDialogGroup().ShowDialogAsync(new Belsavio.Common.Operation.OperationDetailDialogModel(march.ValiantInfo, march.Soldiers, data.Ability, data.User)).FireAndForget();
		}

		public TrakingInfo Result { get; private set; }

		/// <summary>
		/// Result is assigned before the click is raised, so subscribers to the click can read it
		/// immediately.
		/// </summary>
		private void SetResult(TrakingInfo info)
		{
			Result = info;
			_Click.OnNext(this);
		}
		#endregion


		public WatchtowerContentModel ViewModel { get { return ((WatchtowerContentModel)DataContext); } }

		#region AsyncUIElement
		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				return;
			}

			// A non-null source of any other type throws below rather than being ignored.
			var viewModel = source as WatchtowerContentModel;
			if (viewModel == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Watchtower.WatchtowerContentModel");
			}

			base.SetData(source);

			SetData(viewModel);
		}

		/// <summary>
		/// The order matters: first the ability, then each displayed value, and the button
		/// subscriptions last.
		/// </summary>
		private void SetData(WatchtowerContentModel data)
		{
			OnDataInitializing(data);
			this.User = data.User;
			this.MarchType = data.MarchType;
			this.Progress = data.Progress;
			this.RemainderTime = data.RemainderTime;
			this.Destination = data.Destination;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var viewModel = DataContext as WatchtowerContentModel;
			if (viewModel == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = DataContext as WatchtowerContentModel;
			if (viewModel == null)
			{
				return;
			}
			// The view's property names match the model's, so nameof on the view's members
			// identifies which model value changed and needs to be copied again.
			if (e.PropertyName == nameof(User))
			{
				this.User = viewModel.User;
			}
			if (e.PropertyName == nameof(MarchType))
			{
				this.MarchType = viewModel.MarchType;
			}
			if (e.PropertyName == nameof(Progress))
			{
				this.Progress = viewModel.Progress;
			}
			if (e.PropertyName == nameof(RemainderTime))
			{
				this.RemainderTime = viewModel.RemainderTime;
			}
			if (e.PropertyName == nameof(Destination))
			{
				this.Destination = viewModel.Destination;
			}
		}
		#endregion
	}
}
