/*
 * Shows a modal dialog that lists alliance help requests together with the player's support count,
 * the time until that count resets, and the help reward. The first load is awaited before a
 * 10-second reload is registered. Each result reaches the widgets through the bound property
 * setters, either once in SetData or later in SourcePropertyChanged when the model reports a
 * change. OnDataInitialized runs once per data context: it starts a one-second countdown of the
 * reset time and wires the support-all button, whose reward is shown in a confirmation message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio.Common;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceJobSupportDialogModel))]
    public partial class AllianceJobSupportDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, IHelpDialogUser
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _contentListText;

		[SerializeField]
		private VirtualizingGridListView _contentListView;

		[SerializeField]
		private Slider _loyaltySlider;

		[SerializeField]
		private Text _loyaltySliderText;

		[SerializeField]
		private Text _loyaltyResetTimeText;

		[SerializeField]
		private Image _rewardImage;

		[SerializeField]
		private Text _rewardLevelText;


		[SerializeField]
		private CommonButton _closeButton;

		/// <summary>
		/// The first entry is used as the support-all button, so this list needs at least one
		/// button before StartInternal runs.
		/// </summary>
		[SerializeField]
		private List<CommonButton> _footerButton;

		Type IDataContextType.DataContextType { get { return typeof(AllianceJobSupportDialogModel); } }

        protected override void StartInternal()
        {
		    _titleText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceHelp;
		    SupportAllButton.Label = I2.Loc.ScriptLocalization.TermDefinition.HelpForAll;
		    _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
		    _closeButton.Sound = SoundEffectNames.Cancel;

		    Disposables.Add(_closeButton.Click.Subscribe(_ =>
		        {
		            Close();
		        }));
		}

        private CommonButton SupportAllButton { get { return _footerButton[0]; } }

		/// <summary>
		/// Period between background reloads of the help request list, registered in
		/// InitializeIterator.
		/// </summary>
		private readonly TimeSpan _loadInterval = TimeSpan.FromSeconds(10);

		protected override System.Collections.IEnumerator InitializeIterator(CancellationToken ct)
		{
			yield return ViewModel.LoadAsync(ct);

			// This is reached only after the first load finishes, so the periodic reload never
			// overlaps the initial one.
			AddIntervalUpdateForDataContext(() =>
			{
				GetHelpRequests(ViewModel, ct);
		   }
		    ,_loadInterval);
		}

	    private void OnDataInitialized(AllianceJobSupportDialogModel data)
	    {
	        // Refreshes only the reset-time text each second, because RemainderToReset is
	        // recomputed from the server clock on every read.
	        AddIntervalUpdateForDataContext(() =>
	            {
	                UpdateResetTime(data);
	            }, TimeSpan.FromSeconds(1), true);

            // The token is read once here and passed to every support request this button starts.
            var ct = CancelOnUnsubscribed;
	        DataContextDisposables.Add(
	            SupportAllButton.Click.Subscribe(_ =>
	            {
	                SupportAllianceHelp(data, ct);
	            }));
	    }

	    private void GetHelpRequests(AllianceJobSupportDialogModel vm, CancellationToken ct)
		{
			// The load is not awaited; its results arrive through the model's property changes,
			// which SourcePropertyChanged applies to the widgets.
			vm.LoadAsync(ct).FireAndForget();
		}

		private void UpdateResetTime(AllianceJobSupportDialogModel vm)
		{
			// Loyalty stays null until the first load completes, so the countdown text is left
			// unchanged until then.
			if (vm.Loyalty == null)
			{
				return;
			}
			var time = vm.Loyalty.RemainderToReset.Format();
			_loyaltyResetTimeText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition.RemainingTimeToResetFormat, time);
		}


		[BindingProperty("HelpRequests")]
		public AllianceJobSupportContentModel[] HelpRequests
		{
			set
			{
				// A null or empty array shows the no-help message. Any request clears it.
				_contentListText.text = value.EmptyIfNull().Any() ? String.Empty : I2.Loc.ScriptLocalization.TermDefinition.NoAllianceHelp;
				_contentListView.DataContext = value;
			}
		}

		[BindingProperty("Loyalty")]
		public LoyaltyViewModel Loyalty
		{
			set
			{
				// A null value leaves the slider and its text as they were.
				if (value == null)
				{
					return;
				}
				_loyaltySlider.maxValue = value.MaxValue;
				_loyaltySlider.value = value.Value;
				// For example, Value 3 and MaxValue 5 give "3", the slash term, then "5".
				_loyaltySliderText.text = value.Value +
				                           I2.Loc.ScriptLocalization.TermDefinition.DelimiterSlash +
				                           value.MaxValue;
			}
		}

		[BindingProperty("HelpRewardImageId")]
		public int? HelpRewardImageId
		{
			set
			{
				// No alliance yields null, and the thumbnail is then left unchanged.
				if (value == null) return;
				_rewardImage.SetTreasureBoxThumbnailAsync(this.GetAssetManager(), value.Value, CancelOnUnsubscribed).FireAndForget();
			}
		}

		[BindingProperty("RewardLevel")]
		public int RewardLevel
		{
			set
			{
				// For example, level 4 shows the level term followed by "4".
				_rewardLevelText.text = I2.Loc.ScriptLocalization.TermDefinition.Level + value;
			}
		}

		[BindingProperty("CanSupport")]
		public bool CanSupport
		{
			set
			{
				SupportAllButton.Interactable = value;
			}
		}

		private void SupportAllianceHelp(AllianceJobSupportDialogModel vm, CancellationToken ct)
		{
			// The reward is shown only when the request succeeds. The model has already refreshed
			// the list and count by then.
			vm.SupportAllianceHelpAsync(ct)
				.OnSuccess(OnSupportAllianceHelpCompleted).FireAndForget();
		}

		/// <summary>
		/// Tells the reward that the support gave.
		/// </summary>
		private void OnSupportAllianceHelpCompleted(RewardPlan reward)
		{
			// A null reward produces no message.
			if (reward == null) return;
			this.GetDialogGroup().ShowConfirmationMessageAsync(reward.GetDisplayName()).FireAndForget();
		}


	    public AllianceJobSupportDialogModel ViewModel { get { return (AllianceJobSupportDialogModel) DataContext; } }

	    protected override void SetData(object source)
        {
            // A null source leaves the current binding in place.
            if (source == null || this == null) return;
            var data = source as AllianceJobSupportDialogModel;
            // Any other model type is rejected instead of being bound with missing values.
            if (data == null) throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Alliance.AllianceJobSupportDialogModel");
            base.SetData(source);
		    SetData(data);
        }
        private void SetData(AllianceJobSupportDialogModel data)
        {
            // Pushes each bound value once, then starts the timers and wires the button for this
            // data context.
            HelpRequests = data.HelpRequests;
			Loyalty = data.Loyalty;
			HelpRewardImageId = data.HelpRewardImageId;
			RewardLevel = data.RewardLevel;
			CanSupport = data.CanSupport;
			OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var model = DataContext as AllianceJobSupportDialogModel;
            if (model == null) return;
        }
            
        /// <summary>
        /// Each property name refreshes only its own widget. The names are string literals matching
        /// the model's property names, so renaming a model property means changing the matching
        /// literal here.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var model = DataContext as AllianceJobSupportDialogModel;
            if (model == null) return;
			if (e.PropertyName == "HelpRequests")
			{
			    HelpRequests = model.HelpRequests;
			}
			if (e.PropertyName == "Loyalty")
			{
			    Loyalty = model.Loyalty;
			}
			if (e.PropertyName == "HelpRewardImageId")
			{
			    HelpRewardImageId = model.HelpRewardImageId;
			}
			if (e.PropertyName == "RewardLevel")
			{
			    RewardLevel = model.RewardLevel;
			}
			if (e.PropertyName == "CanSupport")
			{
			    CanSupport = model.CanSupport;
			}
		}

        /// <summary>
        /// Shows the help request dialog of the alliance modally on the user's dialog group.
        /// </summary>
        public static System.Threading.Tasks.Task ShowAsync(Belsavio.Models.AllianceModel model, IDialogUser user, CancellationToken ct)
        {
            // Only a fresh model wrapping the alliance model is created here; its data is fetched
            // later in InitializeIterator.
            return user.GetDialogGroup().ShowModalDialogAsync(new AllianceJobSupportDialogModel(model), ct);
        }
    }
}
