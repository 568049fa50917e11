/*
 * Shows one alliance mission in a dialog: its title, description, rarity background, completion
 * icon, progress bar, reward list and a time line, all read from an AllianceMissionDialogModel.
 * StartInternal calls OnStart, which fills the widgets from the current model and again whenever
 * the data context changes. It also sets the fixed localized labels and makes the close button
 * close the dialog. StartAsync runs PreloadIterator, which loads the mission UI sprites into
 * _sprites that SetRarity picks from. The time line shows either a fixed end date or a countdown
 * refreshed every second.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using Belsavio;
using I2.Loc;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.DataModels;
using WelneLio;
using System.Collections.Generic;
using WelneLio.Common;
using Belsavio.ResourceModel;
using System.Collections;
using System.Linq;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceMissionDialogModel))]
	public class AllianceMissionDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer
	{
		public AllianceMissionDialogModel ViewModel { get { return (AllianceMissionDialogModel)DataContext; } }
		[SerializeField]
		Text _titleText;
		[SerializeField]
		Text _timeText;
		[SerializeField]
		Image _rarityBackgroundImage;
		[SerializeField]
		Image _completedImage;
		[SerializeField]
		Sprite[] _completedSprites;
		[SerializeField]
		Text _descriptionText;
		[SerializeField]
		Text _progressLabelText;
		[SerializeField]
		Slider _progressSlider;
		[SerializeField]
		Text _progressSliderText;
		[SerializeField]
		Text _rewardHeaderText;
		[SerializeField]
		Text _noteText;
		[SerializeField]
		ListView _rewardListView;
		[SerializeField]
		CommonButton _closeButton;
		/// <summary>
		/// Holds the end date only while the mission is still running; null makes
		/// UpdateReminderTime do nothing.
		/// </summary>
		DateTimeOffset? _missionEndDate;
		Sprite[] _sprites;

		Type IDataContextType.DataContextType { get { return typeof(AllianceMissionDialogModel); } }

		private void OnStart()
		{
			// Rebinds every widget when the data context changes; a null model returns early and
			// leaves the widgets showing their previous values.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
				{
					SetTitle(ViewModel == null ? null : ViewModel.Title);
					SetDescription(ViewModel == null ? null : ViewModel.Description);
					SetRarity(ViewModel == null ? default(int) : ViewModel.Rarity);
					SetIsCompleted(ViewModel == null ? default(bool) : ViewModel.IsCompleted);
					SetProgress(ViewModel == null ? null : ViewModel.Progress);
					SetRewards(ViewModel == null ? null : ViewModel.Rewards);
				}
			});
			// The subscription only reacts to later changes, so a model that is already set is
			// applied here once.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				{
					SetTitle(ViewModel == null ? null : ViewModel.Title);
					SetDescription(ViewModel == null ? null : ViewModel.Description);
					SetRarity(ViewModel == null ? default(int) : ViewModel.Rarity);
					SetIsCompleted(ViewModel == null ? default(bool) : ViewModel.IsCompleted);
					SetProgress(ViewModel == null ? null : ViewModel.Progress);
					SetRewards(ViewModel == null ? null : ViewModel.Rewards);
				}
			}
		}

		// constructor
		public AllianceMissionDialog() { }

		/// <summary>
		/// _completedSprites needs at least two entries: index 0 is the completed icon and index 1
		/// the not-completed icon.
		/// </summary>
		private Sprite CompletedSprite { get { return _completedSprites[0]; } }
		private Sprite UncompletedSprite { get { return _completedSprites[1]; } }

		protected override void StartInternal()
		{
			OnStart();
			_progressLabelText.text = ScriptLocalization.TermDefinition_Common.Progress;
			_rewardHeaderText.text = ScriptLocalization.TermDefinition_Common.Reward;
			_noteText.text = ScriptLocalization.TermDefinition_AllianceMissionCompletionDialog.Note;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
			Disposables.Add(_closeButton.Click.Subscribe(() =>
			{
				Close();
			}));
		}

		protected override Task StartAsync(CancellationToken ct)
		{
			return TaskHelper.StartCoroutine(PreloadIterator(ct), null);
		}

		private IEnumerator PreloadIterator(CancellationToken ct)
		{
			AssetManager am = this.GetAssetManager();
			// Without an asset manager, _sprites stays unset and SetRarity gets no sprites to
			// choose from.
			if (am == null)
			{
				yield break;
			}
			var loadTask = this.GetAssetManager().GetAllianceMissionUIAsync();
			yield return loadTask;
			// SetRarity searches these sprites by name for the rarity background.
			_sprites = loadTask.Result.ToArray();
		}

		private void SetBindingThis(AllianceMissionDialogModel value)
		{
			// A mission whose end date is at or before the server time shows a fixed end date.
			// Otherwise a countdown starts that runs every second.
			if (value.EndDate <= value.CurrentServerTime)
			{
				_timeText.text = string.Format(ScriptLocalization.TermDefinition_AllianceMissionDialog.EndDateFormat, value.EndDate.Format());
			}
			else
			{
				_missionEndDate = value.EndDate;
				AddIntervalUpdateForDataContext(UpdateReminderTime, TimeSpan.FromSeconds(1), true);
			}
		}
		private void SetIsCompleted(bool value)
		{
			this._completedImage.sprite = value ? CompletedSprite : UncompletedSprite;
		}
		private void SetTitle(string value)
		{
			this._titleText.text = value;
		}
		private void SetDescription(string value)
		{
			this._descriptionText.text = value;
		}
		private void SetProgress(Fraction<long> value)
		{
			// Top 3 and Bottom 4 set the slider to 0.75 and the label to "3/4", with each number
			// formatted by ToSeparateString.
			this._progressSlider.value = (float)value.Top / (float)value.Bottom;
			this._progressSliderText.text = String.Format("{0}/{1}", value.Top.ToSeparateString(), value.Bottom.ToSeparateString());
		}
		private void SetRarity(int value)
		{
			// The sprite name is "Background_" plus the rarity padded by ToZeroPadding(2), so
			// rarity 3 looks for "Background_03".
			_rarityBackgroundImage.SetSprite(_sprites, string.Format("Background_{0}", value.ToZeroPadding(2)), false);
		}
		private void SetRewards(RewardPlan[] value)
		{
			_rewardListView.DataContext = value;
		}
		private void UpdateReminderTime()
		{
			if (!_missionEndDate.HasValue)
			{
				return;
			}
			// The remaining time is measured against the model's server time, not the device
			// clock.
			var statDate = _missionEndDate.Value - ViewModel.CurrentServerTime;
			// When no time is left, the end date is cleared so later ticks return early, and the
			// label shows zero once.
			if (statDate.TotalSeconds <= 0)
			{
				_missionEndDate = null;
				SetReminderTime(TimeSpan.FromSeconds(0));
			}
			else
			{
				SetReminderTime(statDate);
			}
		}
		private void SetReminderTime(TimeSpan value)
		{
			// The countdown text is the localized until-end term, a space, and the remaining time
			// formatted by FormatShortTimeDays.
			_timeText.text = ScriptLocalization.TermDefinition_Common.UntilEnd + " " + value.FormatShortTimeDays();
		}
	}
}
