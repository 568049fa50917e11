/*
 * Lets a user pick another player to receive an effective title in crystal castle play, and
 * supplies the models and dialogs that flow uses. The selection page binds its view model's icon,
 * description and user list, and runs searches by player name. A click on a listed user opens
 * EffectiveTitleConfirmDialog. Only a Yes there leads to GiveEffectiveTitleAsync under a modal
 * progress, then completion of the page's give task and a page-back. CrystalCastleGroupModel holds
 * the state its page models share, builds those models from one GameModel, and the wish detail
 * dialog and extension classes show wishes or world abilities as modal bool-result dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.Models.Children;
using Belsavio.Pages.AllianceOperation;
using OperationType = Belsavio.Pages.AllianceOperation.OperationType;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using G = Belsavio.Pages.CrystalCastle;
using I2.Loc;


// @formatter:off
namespace Belsavio.Pages.CrystalCastle
{
	/// <summary>
	/// Page view whose data context must be a CrystalCastleEffectiveTitleUserSelectionPageModel.
	/// ViewModel casts without a check, so any other type throws InvalidCastException on access.
	/// </summary>
	[DataContextType(typeof(CrystalCastleEffectiveTitleUserSelectionPageModel))]
	public class CrystalCastleEffectiveTitleUserSelectionPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
	{
		#pragma warning disable 0649, 0067, 0169, 0414, 0168
		/// <summary>
		/// The serialized fields below are assigned in the Unity inspector, and the shown code uses
		/// them without null checks.
		/// </summary>
		[SerializeField]
		Text _titleText;
		[SerializeField]
		Image _iconImage;
		[SerializeField]
		Text _descriptionText;
		[SerializeField]
		Text _searchHeaderText;
		[SerializeField]
		InputField _searchInputField;
		[SerializeField]
		CommonButton _searchButton;
		[SerializeField]
		Text _contentListText;
		[SerializeField]
		VirtualizingGridListView _contentListView;
		[SerializeField]
		CommonButton _returnButton;
		#pragma warning restore 0649, 0067, 0169, 0414, 0168


		Type IDataContextType.DataContextType => typeof(CrystalCastleEffectiveTitleUserSelectionPageModel);

		/// <summary>
		/// Completed once, with no value, after a title has been given. AwaitGiveEffectiveTitle
		/// hands this same task to every caller, so all waiters resume together.
		/// </summary>
		readonly TaskCompletionSource<Null> _awaitGiveEffectiveTitleTcs = new TaskCompletionSource<Null>();

		/// <summary>
		/// A direct cast, so this is null while no data context is set and throws for a context of
		/// another type.
		/// </summary>
		public CrystalCastleEffectiveTitleUserSelectionPageModel ViewModel => (CrystalCastleEffectiveTitleUserSelectionPageModel)DataContext;

		/// <summary>
		/// Wires the view to its model along three paths: a new data context redraws everything, a
		/// property change redraws one part, and the final block applies a context that is already
		/// present when this runs.
		/// </summary>
		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				// A cleared data context leaves the previous values on screen.
				if (ViewModel == null)
					return;

				this.SetBindingThis(this.ViewModel);
				this.SetImageId(this.ViewModel?.ImageId ?? default);
this.SetTitleDescription(this.ViewModel?.TitleDescription);
this.SetContents(this.ViewModel?.Contents);
			});

			// Redraws only the part named by the changed property.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
				case nameof(CrystalCastleEffectiveTitleUserSelectionPageModel.ImageId):
					this.SetImageId(this.ViewModel?.ImageId ?? default);
					break;
case nameof(CrystalCastleEffectiveTitleUserSelectionPageModel.TitleDescription):
					this.SetTitleDescription(this.ViewModel?.TitleDescription);
					break;
case nameof(CrystalCastleEffectiveTitleUserSelectionPageModel.Contents):
					this.SetContents(this.ViewModel?.Contents);
					break;
// Needs no redraw, because ShowConfirmDialogIterator reads EffectiveTitleMaster from the model at
// the moment a user is clicked.
case nameof(CrystalCastleEffectiveTitleUserSelectionPageModel.EffectiveTitleMaster):
					break;
				}
			});

			if (ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
				this.SetImageId(this.ViewModel?.ImageId ?? default);
this.SetTitleDescription(this.ViewModel?.TitleDescription);
this.SetContents(this.ViewModel?.Contents);
			}
		}

		/// <summary>
		/// OnStart runs before the fixed localized labels are written. These labels do not depend
		/// on the model.
		/// </summary>
		protected override void StartInternal()
		{
			this.OnStart();
			this._titleText.text = ScriptLocalization.TermDefinition.AssignEffectiveTitle;
			this._searchHeaderText.text = ScriptLocalization.TermDefinition.SearchEffectiveTitleHolder;
			this._searchButton.Label = ScriptLocalization.TermDefinition.Search;
			this._returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		/// <summary>
		/// Both handlers capture value, so they keep acting on the model passed here even if the
		/// data context later changes. Their subscriptions are held in Disposables.
		/// </summary>
		void SetBindingThis(CrystalCastleEffectiveTitleUserSelectionPageModel value)
		{
			// 任意の ユーザ が押された時
			this.Disposables.Add(this._contentListView.ItemClicked
				.Subscribe(arg =>
				{
					// The clicked item must be a
					// CrystalCastleEffectiveTitleUserSelectionContentModel; any other item type
					// throws InvalidCastException here.
					var user = ((CrystalCastleEffectiveTitleUserSelectionContentModel)arg.EventArgs.Item).User;
					// The confirm flow runs as a coroutine that the click handler does not wait
					// for, so each click starts its own flow.
					TaskHelper.StartCoroutine(this.ShowConfirmDialogIterator(value, user), null).FireAndForget();
				}));

			this.Disposables.Add(this._searchButton.Click.Subscribe(_ =>
			{
				// An empty field shows a warning and sends no request. Whitespace-only text is not
				// empty here, so it is searched.
				if (string.IsNullOrEmpty(this._searchInputField.text))
				{
					this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_Common.NotEnteredPlayerName).FireAndForget();
				}
				else
				{
					// The page does not read this task's result. The list changes only when the
					// model raises a Contents change, which is handled by SetContents.
					value.GetUserOutlineAsync(this._searchInputField.text).FireAndForget();
				}
			}));
		}

		void SetImageId(int value)
		{
			// Passes the asset manager and the page's CancelOnUnsubscribed token, so a pending
			// icon load can be cancelled through that token.
			this._iconImage.SetEffectiveTitleIconAsync(this.GetAssetManager(), value, this.CancelOnUnsubscribed);
		}

		void SetTitleDescription(string value)
		{
			this._descriptionText.text = value;
		}

		/// <summary>
		/// A null array leaves the message text as it was but still clears the list's data context.
		/// An empty array shows the not-found message, and a non-empty one blanks it. Example: a
		/// search with no match yields an array of length 0, which shows the message over an empty
		/// grid.
		/// </summary>
		void SetContents(CrystalCastleEffectiveTitleUserSelectionContentModel[] value)
		{
			if (value != null)
				this._contentListText.text = value.Any() ? string.Empty : ScriptLocalization.TermDefinition.NotFoundUserNameAcord;
			this._contentListView.DataContext = value;
		}

		IEnumerator ShowConfirmDialogIterator(CrystalCastleEffectiveTitleUserSelectionPageModel value,
			UserOutlineForWorldSearch user)
		{
			// The confirm dialog is built from the title being granted and the chosen user.
			var model = new EffectiveTitleConfirmDialogModel(value.EffectiveTitleMaster, user);
			// Starts the dialog task. Yielding it below suspends the coroutine until the dialog
			// closes.
			var result = this.GetDialogGroup().ShowConfirmDialogAsync(model);

			// 称号付与の確認で Yes を選択した場合のみ
			yield return result;
			// A false result ends the flow with the page still open and no grant request sent.
			if (result.Result == false)
				yield break;

			// Keeps a modal progress up while GiveEffectiveTitleAsync runs. The request gets
			// CancellationToken.None rather than any token from the page.
			yield return this.ShowModalProgress(ModalProgressFormMode.RequestingOrBeingProcessed,
				ProgressIcon.WaitProcessing,
				value.GiveEffectiveTitleAsync(CancellationToken.None, user));
			// Waiters on AwaitGiveEffectiveTitle are released before the page navigates back.
			this._awaitGiveEffectiveTitleTcs.SetResult(default(Null));

			this.Navigator.Back();
		}

		// 称号付与ボタン の TCS
		public Task AwaitGiveEffectiveTitle(CancellationToken ct)
		{
			// Each call registers the caller's token against the one shared completion source, and
			// every caller gets the same task back.
			ct.Register(this._awaitGiveEffectiveTitleTcs);
			return this._awaitGiveEffectiveTitleTcs.Task;
		}

		// 戻るボタン の Future
		public Task AwaitReturn(CancellationToken ct)
		{
			// Turns the return button's click stream into a task for its first click, tied to ct.
			return this._returnButton.Click.ToFirstTask(ct);
		}

		// Goes back through this page's own navigation, the PageBack its navigator also takes.
		CrystalCastleEffectiveTitleUserSelectionPage Navigator => this;

		/// <summary>
		/// Used only by the confirm flow after a successful grant. The return button reaches
		/// callers through AwaitReturn instead.
		/// </summary>
		void Back() => NavigateTo(TaskStateMachine.TransitionKey.PageBack);
	}
}

namespace Belsavio.Pages.CrystalCastle
{
	/// <summary>
	/// Every page model built below receives this instance, so a change to CrystalCastle or
	/// SelectedTitleId is seen by all of them.
	/// </summary>
	public class CrystalCastleGroupModel
	{
		readonly GameModel _game;

		public CrystalCastleGroupModel(GameModel game, FieldDetailCrystalCastle fieldDetailCrystalCastle,
			World world = null)
		{
			this._game = game;

			this.CrystalCastle = fieldDetailCrystalCastle;
			// A null world falls back to the repository's current world item.
			this.World = world ?? this._game.Repository.World.Item;
		}

		public CrystalCastlePageModel GetCrystalCastle()
		{
			return new CrystalCastlePageModel(this);
		}

		public CrystalCastleWishPageModel GetCrystalCastleWish()
		{
			return new CrystalCastleWishPageModel(this);
		}

		public CrystalCastleEffectiveTitleListPageModel GetCrystalCastleEffectiveTitleList()
		{
			return new CrystalCastleEffectiveTitleListPageModel(this);
		}

		public CrystalCastleEffectiveTitleUserSelectionPageModel GetCrystalCastleEffectiveTitleUserSelection()
		{
			return new CrystalCastleEffectiveTitleUserSelectionPageModel(this);
		}

		/// <summary>
		/// These forward to the GameModel on each read, so they reflect its current members rather
		/// than values taken at construction.
		/// </summary>
		internal AllianceModel AllianceModel => this._game.Alliance;
		internal EventModel EventModel => this._game.Event;
		internal ProfileModel ProfileModel => this._game.Profile;
		internal FieldModel FieldModel => this._game.Field;
		internal MasterRepository Masters => this._game.Masters;

		internal FieldDetailCrystalCastle CrystalCastle { get; set; }

		// 攻守同盟盟主か
		internal bool IsDominationAllianceLeader
		{
			get
			{
				// Reads the actual castle state on every access, and the leader is checked only
				// once DominationAlliance is non-null. Example: the caller leads the dominating
				// alliance but is present in world 7, while this castle's World.Id is 5, so the
				// result is false.
				var actual = CrystalCastle.GetCrystalCastleActual();
				return actual.DominationAlliance != null &&
					   actual.DominationAllianceLeader.GetRelationship(this._game.Repository.User.Item) ==
					   UserRelationship.Self &&
					   World.Id == this.AllianceModel.Player.Item.PresentWorldId;
			}
		}

		internal World World { get; private set; }

		public IObservable<Null> EventChanged => this.EventModel.EventChanged;

		/// <summary>付与しようとする効果的称号</summary>
		internal int SelectedTitleId { get; set; }

		/// <summary>
		/// Follows the player's current alliance on every read.
		/// </summary>
		internal AllianceOutline MyAlliance => this.AllianceModel.Player.Item.Alliance;

		public Task<IEnumerable<WorldAbilityMaster>> GetWorldAbilityMastersAsync()
		{
			// While a crystal castle domination or wish-selecting war event is open, the alliance wishes are the list;
			// otherwise the list is at most the single active world ability, and empty when there
			// is none.
			if (this.EventModel.GetOpeningWarEventTypes()
				.Where(x => x == WarEventType.CrystalCastleDomination || x == WarEventType.CrystalCastleWishSelecting)
				.Any())
			{
				// Both branches return a task, so callers await one shape. Here the alliance model
				// is asked; the other branch is already complete.
				return this.AllianceModel.GetWishesAsync();
			}
			else
			{
				var ability = this.EventModel.WorldAbility.Item?.WorldAbilityMaster;
				return Task.FromResult(
					EnumerableEx.SingletonOrEmpty(ability));
			}
		}

		/// <summary>
		/// Builds a fresh alliance-operation group with the crystal castle operation type on each
		/// call.
		/// </summary>
		internal AllianceOperationGroupModel CreateAllianceOperationGroupModel()
		{
			return new AllianceOperationGroupModel(this._game,
				OperationType.CrystalCastel);
		}
	}
}

namespace Belsavio
{
	/// <summary>
	/// Shows one wish's name, description and optional remaining time. Decide closes with true,
	/// while Close calls Close with no argument.
	/// </summary>
	[DataContextType(typeof(CrystalCastleWishDetailDialogModel))]
	public class CrystalCastleWishDetailDialog : ResultDialogBase<bool>, IDataContextType
	{
		#pragma warning disable 0649, 0067, 0169, 0414, 0168
		[SerializeField]
		Text _titleText;
		[SerializeField]
		Text _descriptionText;
		[SerializeField]
		GameObject _timeGroup;
		[SerializeField]
		Text _timeLabelText;
		[SerializeField]
		Text _timeValueText;
		[SerializeField]
		Text _cautionText;
		[SerializeField]
		List<CommonButton> _footerButtons;
		#pragma warning restore 0649, 0067, 0169, 0414, 0168

		
		Type IDataContextType.DataContextType => typeof(CrystalCastleWishDetailDialogModel);

		public CrystalCastleWishDetailDialogModel ViewModel => (CrystalCastleWishDetailDialogModel)DataContext;

		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;

				this.SetBindingThis(this.ViewModel);
				this.SetTitle(this.ViewModel?.Title);
				this.SetDescription(this.ViewModel?.Description);
				this.SetCanDecide(this.ViewModel?.CanDecide ?? default);
				this.SetRemainderTime(this.ViewModel?.RemainderTime ?? default);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
				case nameof(CrystalCastleWishDetailDialogModel.Title):
					this.SetTitle(this.ViewModel?.Title);
					break;
case nameof(CrystalCastleWishDetailDialogModel.Description):
					this.SetDescription(this.ViewModel?.Description);
					break;
case nameof(CrystalCastleWishDetailDialogModel.CanDecide):
					this.SetCanDecide(this.ViewModel?.CanDecide ?? default);
					break;
case nameof(CrystalCastleWishDetailDialogModel.RemainderTime):
					this.SetRemainderTime(this.ViewModel?.RemainderTime ?? default);
					break;
				}
			});

			if (ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
				this.SetTitle(this.ViewModel?.Title);
				this.SetDescription(this.ViewModel?.Description);
				this.SetCanDecide(this.ViewModel?.CanDecide ?? default);
				this.SetRemainderTime(this.ViewModel?.RemainderTime ?? default);
			}
		}

		/// <summary>
		/// Footer list order matters: index 0 is close and index 1 is decide. A list with fewer
		/// than two entries throws ArgumentOutOfRangeException on first use.
		/// </summary>
		CommonButton CloseButton => this._footerButtons[0];
		CommonButton DecideButton => this._footerButtons[1];

		protected override void StartInternal()
		{
			this.OnStart();

			this._timeLabelText.text = ScriptLocalization.TermDefinition.RemainingTime;
			this._cautionText.text = ScriptLocalization.TermDefinition.ConfirmationWishDecisionOneTimeOnly;

			this.CloseButton.Label = ScriptLocalization.TermDefinition.Close;
			this.DecideButton.Label = ScriptLocalization.TermDefinition.DecidedWish;
			
			// Both buttons close the dialog, so a decision is reported only through the true
			// result.
			this.CloseButton.Click.Subscribe(_ => this.Close());
			this.DecideButton.Click.Subscribe(_ => this.Close(true));

		}
		
		void SetBindingThis(CrystalCastleWishDetailDialogModel value)
		{
			// Time-row visibility comes from RemainderTime as it is when the model is bound. Later
			// RemainderTime changes only rewrite the value text through SetRemainderTime.
			this._timeGroup.SetActive(value.RemainderTime.HasValue);
		}
		
		void SetTitle(string value)
		{
			this._titleText.text = value;
		}

		void SetDescription(string value)
		{
			this._descriptionText.text = value;
		}

		/// <summary>
		/// The caution about deciding only once is shown and hidden together with the decide
		/// button.
		/// </summary>
		void SetCanDecide(bool value)
		{
			this.DecideButton.gameObject.SetActive(value);
			this._cautionText.gameObject.SetActive(value);
		}

		void SetRemainderTime(TimeSpan? value)
		{
			// A null time leaves the previous text in place.
			if(value.HasValue)
				this._timeValueText.text = value.Value.FormatDigital();
		}
	}
}

namespace Belsavio
{
	/// <summary>
	/// Holds the values shown by the wish detail dialog and raises a change notification through
	/// SetProperty for each, so the dialog's switch redraws the matching part.
	/// </summary>
	public class CrystalCastleWishDetailDialogModel : DisposeOnDetachingBindableBase
    {
	    struct NotifyRecord
        {
	        public string Title;
            public string Description;
            public bool CanDecide;
            public TimeSpan? RemainderTime;
        }
        
        /// <summary>
        /// All backing fields live in one struct field, and SetProperty writes through a ref to the
        /// struct member in place.
        /// </summary>
        NotifyRecord _value;
        /// <summary>
        /// Set only by the world ability constructor. Its presence is what starts the
        /// remaining-time refresh.
        /// </summary>
        Belsavio.DataModels.WorldAbility _ability;

        /// <summary>
        /// Chains to the master constructor with canDecide false, so a world ability's detail never
        /// offers deciding. The ability is stored after that constructor returns.
        /// </summary>
        public CrystalCastleWishDetailDialogModel(Belsavio.DataModels.WorldAbility ability)
            : this(ability.WorldAbilityMaster, false)
        {
            this._ability = ability;
        }

        public CrystalCastleWishDetailDialogModel(Belsavio.DataModels.WorldAbilityMaster master, bool canDecide)
        {
            this.Title = master.Name;
            this.Description = master.Description;
            this.CanDecide = canDecide;
        }

        /// <summary>
        /// Event args are built once per property and reused for each notification.
        /// </summary>
        static readonly PropertyChangedEventArgs TitleProperty = new PropertyChangedEventArgs(nameof(Title));

        public string Title
        {
	        get { return this._value.Title; }
	        set { SetProperty(ref this._value.Title, value, TitleProperty); }
        }

        static readonly PropertyChangedEventArgs DescriptionProperty = new PropertyChangedEventArgs(nameof(Description));

        public string Description
        {
	        get { return this._value.Description; }
	        set { SetProperty(ref this._value.Description, value, DescriptionProperty); }
        }

        static readonly PropertyChangedEventArgs CanDecideProperty = new PropertyChangedEventArgs(nameof(CanDecide));

        public bool CanDecide
        {
	        get { return this._value.CanDecide; }
	        set { SetProperty(ref this._value.CanDecide, value, CanDecideProperty); }
        }

        static readonly PropertyChangedEventArgs RemainderTimeProperty = new PropertyChangedEventArgs(nameof(RemainderTime));

        public TimeSpan? RemainderTime
        {
	        get { return this._value.RemainderTime; }
	        set { SetProperty(ref this._value.RemainderTime, value, RemainderTimeProperty); }
        }

        /// <summary>
        /// A master-only model adds no refresh, so RemainderTime stays null and the dialog hides
        /// the time row.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            // ワールド能力の場合は、期限を表示する
            if (this._ability == null)
                return;

            // Copies the ability's remaining time into RemainderTime at a one-second interval. The
            // change notification makes the dialog reformat the text.
            AddIntervalUpdate(() =>
            {
                this.RemainderTime = this._ability?.RemainderTime;
            }, TimeSpan.FromSeconds(1));
        }
    }
}

namespace Belsavio
{
	/// <summary>
	/// Confirms granting an effective title to one user. It shows the title name and description,
	/// and the user's thumbnail, name, alliance rank and assignment icons and power.
	/// </summary>
	[DataContextType(typeof(EffectiveTitleConfirmDialogModel))]
	public class EffectiveTitleConfirmDialog : ResultDialogBase<bool>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
	{
		#pragma warning disable 0649, 0067, 0169, 0414, 0168
		[SerializeField]
		Text _titleText;
		[SerializeField]
		Text _descriptionText;
		[SerializeField]
		Text _effectiveTitleNameText;
		[SerializeField]
		Text _effectiveTitleDescriptionText;
		[SerializeField]
		ContentControl _userThumbnailContentControl;
		[SerializeField]
		Text _userNameText;
		[SerializeField]
		Image _allianceMembershipRankImage;
		[SerializeField]
		Image _allianceAssignmentImage;
		[SerializeField]
		Text _powerLabelText;
		[SerializeField]
		Text _powerValueText;
		[SerializeField]
		List<CommonButton> _footerButtons;
		#pragma warning restore 0649, 0067, 0169, 0414, 0168


		Type IDataContextType.DataContextType => typeof(EffectiveTitleConfirmDialogModel);

		public EffectiveTitleConfirmDialogModel ViewModel => (EffectiveTitleConfirmDialogModel)DataContext;

		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;

				this.SetTitleName(this.ViewModel?.TitleName);
this.SetTitleDescription(this.ViewModel?.TitleDescription);
this.SetUserName(this.ViewModel?.UserName);
this.SetPower(this.ViewModel?.Power);
this.SetUserThumbnail(this.ViewModel?.UserThumbnail);
this.SetAllianceMembershipRank(this.ViewModel?.AllianceMembershipRank);
this.SetAssignmentImageId(this.ViewModel?.AssignmentImageId);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
				case nameof(EffectiveTitleConfirmDialogModel.TitleName):
					this.SetTitleName(this.ViewModel?.TitleName);
					break;
case nameof(EffectiveTitleConfirmDialogModel.TitleDescription):
					this.SetTitleDescription(this.ViewModel?.TitleDescription);
					break;
case nameof(EffectiveTitleConfirmDialogModel.UserName):
					this.SetUserName(this.ViewModel?.UserName);
					break;
case nameof(EffectiveTitleConfirmDialogModel.Power):
					this.SetPower(this.ViewModel?.Power);
					break;
case nameof(EffectiveTitleConfirmDialogModel.UserThumbnail):
					this.SetUserThumbnail(this.ViewModel?.UserThumbnail);
					break;
case nameof(EffectiveTitleConfirmDialogModel.AllianceMembershipRank):
					this.SetAllianceMembershipRank(this.ViewModel?.AllianceMembershipRank);
					break;
case nameof(EffectiveTitleConfirmDialogModel.AssignmentImageId):
					this.SetAssignmentImageId(this.ViewModel?.AssignmentImageId);
					break;
				}
			});

			if (ViewModel != null)
			{
				this.SetTitleName(this.ViewModel?.TitleName);
				this.SetTitleDescription(this.ViewModel?.TitleDescription);
				this.SetUserName(this.ViewModel?.UserName);
				this.SetPower(this.ViewModel?.Power);
				this.SetUserThumbnail(this.ViewModel?.UserThumbnail);
				this.SetAllianceMembershipRank(this.ViewModel?.AllianceMembershipRank);
				this.SetAssignmentImageId(this.ViewModel?.AssignmentImageId);
			}
		}

		/// <summary>
		/// Index 0 of the footer list must be cancel and index 1 assign.
		/// </summary>
		CommonButton CancelButton => this._footerButtons[0];
		CommonButton AssignButton => this._footerButtons[1];

		/// <summary>
		/// base.StartInternal runs first, then the fixed labels and button handlers are set.
		/// OnStart comes last, so model values are applied after the labels exist.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();

			this._titleText.text = ScriptLocalization.TermDefinition.AssignConfirmation;
			this._descriptionText.text = ScriptLocalization.TermDefinition.ConfirmationAssignUser;
			// Appends the overwrite warning as red rich text after the confirmation sentence, so
			// both share one text field.
			this._descriptionText.text += ScriptLocalization.TermDefinition.OverwrittenIfPossessed.ToRichText(ColorConstants.Red);
			this._powerLabelText.text = ScriptLocalization.TermDefinition.Power;
			this.CancelButton.Label = ScriptLocalization.TermDefinition.Cancel;
			this.CancelButton.Click.Subscribe(_ => this.Close());
			this.AssignButton.Label = ScriptLocalization.TermDefinition.Assign;
			this.AssignButton.Click.Subscribe(_ => this.Close(true));

			this.OnStart();
		}
		
		void SetTitleName(string value)
		{
			// The title name is placed into the localized format string rather than shown raw.
			_effectiveTitleNameText.text = string.Format(ScriptLocalization.TermDefinition.EffectiveTitleNameFormat, value);
		}

		void SetTitleDescription(string value)
		{
			_effectiveTitleDescriptionText.text = value;
		}
		
		void SetUserThumbnail(Belsavio.Views.User.UserThumbnailContentModel value)
		{
			_userThumbnailContentControl.DataContext = value;
		}

		void SetUserName(string value)
		{
			_userNameText.text = value;
		}
		
		/// <summary>
		/// A null rank leaves the image as it was. The icon loads asynchronously without a
		/// cancellation token.
		/// </summary>
		void SetAllianceMembershipRank(int? value)
		{
			if (value.HasValue)
				this._allianceMembershipRankImage.SetAllianceRankIconAsync(this.GetAssetManager(), value.Value);
		}

		void SetAssignmentImageId(int? value)
		{
			// A null assignment id likewise leaves the previous icon in place.
			if (value.HasValue)
				this._allianceAssignmentImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), value.Value);
		}

		void SetPower(string value)
		{
			_powerValueText.text = value;
		}
	}
}

namespace Belsavio.Pages.CrystalCastle
{
	/// <summary>
	/// Shows a wish's detail dialog (CrystalCastleWishDetailDialog) on the decider's dialog group; the task ends
	/// with true when the wish was decided in it.
	/// </summary>
	public static class CrystalCastleWishDeciderExtensions
	{
		/// <summary>
		/// Builds the detail model through the decider's DialogModelFactory and shows it modally.
		/// canDecide decides whether the decide button and caution appear.
		/// </summary>
		public static Task<bool> ShowWorldAbilityMasterAsync(this ICrystalCastleWishDecider decider, WorldAbilityMaster master, bool canDecide)
		{
			var model = decider.GetDataBagValue<DialogModelFactory>().CreateCrystalCastleWishDetail(master, canDecide);
			return decider.GetDialogGroup().ShowModalResultDialogAsync<bool>(model);
		}

		/// <summary>
		/// Uses the factory overload that takes the world ability itself and has no canDecide
		/// argument.
		/// </summary>
		public static Task<bool> ShowWorldAbilityDetailAsync(this ICrystalCastleWishDecider decider, WorldAbility ability)
		{
			var model = decider.GetDataBagValue<DialogModelFactory>().CreateCrystalCastleWishDetail(ability);
			return decider.GetDialogGroup().ShowModalResultDialogAsync<bool>(model);
		}
	}
}

namespace Belsavio
{
	public static class EffectiveTitleConfirmDialogExtensions
	{
		/// <summary>
		/// Ends with true on Yes, false on Cancel or close.
		/// </summary>
		public static Task<bool> ShowConfirmDialogAsync(this DialogGroup group, EffectiveTitleConfirmDialogModel model)
		{
			// Opens the model as a modal result dialog on the given group.
			// ShowConfirmDialogIterator awaits this task before granting.
			return group.ShowModalResultDialogAsync<bool>(model);
		}
	}
}
