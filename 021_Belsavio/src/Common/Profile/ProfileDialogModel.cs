/*
 * Holds one user's profile for a profile dialog, filled in one of two ways. The constructor taking
 * a GetUserForProfileResponse copies the user, hero, alliance and formatted achievement figures at
 * once. The parameterless constructor takes the ProfileModel from the current scene and leaves the
 * lambdas handed to UserModel, BlacklistModel, PlayableCharacterModel and NameTitleModel to copy
 * values into the properties. Every notifying property stores its value in the single NotifyRecord
 * field. Menu, achievement and induce requests are passed on to ProfileModel, using the stored
 * User.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Common.Achievement;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;
using Belsavio.Pages;
using Belsavio.Views.Hero;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.Common.Profile
{
	public class ProfileDialogModel : ProfileDialogModelBase
	{
		#region Memebr

		/// <summary>
		/// Raw power value kept for the menu dialog, while Power holds the display string; it stays
		/// 0 when the parameterless constructor is used.
		/// </summary>
		readonly long _power;

		/// <summary>
		/// Cancelled in OnLastDetaching before the base detach logic runs.
		/// </summary>
		readonly CancellationTokenSource _cts = new CancellationTokenSource();

		#endregion

		#region NotifyProperty

		/// <summary>
		/// Backing fields for the notifying properties; _value is a field, not a property, so
		/// setters can pass ref to its members and SetProperty can compare and write them in place.
		/// </summary>
		struct NotifyRecord
		{
			public User User;

			public ValiantOutline Hero;

			public HeroThumbnailContentModel HeroThumbnail;

			public AllianceOutline Alliance;

			public string Power;

			public int? PowerRanking;

			public string FieldBossKillsPoint;

			public int? FieldBossKillsRanking;

			public string SoldierKillsPointByAttack;

			public string SoldierKillsPointByDefense;

			public string SoldierKillsAchievementByAttackAtLightMode;

			public string SoldierKillsAchievementByDefenceAtLightMode;

			public EffectiveTitleMaster EffectiveTitleMaster;
		}

		NotifyRecord _value;

		/// <summary>
		/// One cached event-args instance per property, shared by all instances, so raising a
		/// change allocates nothing.
		/// </summary>
		static readonly System.ComponentModel.PropertyChangedEventArgs UserProperty = new System.ComponentModel.PropertyChangedEventArgs("User");

		public User User
		{
			get { return _value.User; }
			set { SetProperty(ref _value.User, value, UserProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs HeroProperty = new System.ComponentModel.PropertyChangedEventArgs("Hero");

		public ValiantOutline Hero
		{
			get { return _value.Hero; }
			set { SetProperty(ref _value.Hero, value, HeroProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs HeroThumbnailProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroThumbnail");

		public HeroThumbnailContentModel HeroThumbnail
		{
			get { return _value.HeroThumbnail; }
			set { SetProperty(ref _value.HeroThumbnail, value, HeroThumbnailProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs AllianceProperty = new System.ComponentModel.PropertyChangedEventArgs("Alliance");

		public AllianceOutline Alliance
		{
			get { return _value.Alliance; }
			set { SetProperty(ref _value.Alliance, value, AllianceProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs PowerProperty = new System.ComponentModel.PropertyChangedEventArgs("Power");

		public string Power
		{
			get { return _value.Power; }
			set { SetProperty(ref _value.Power, value, PowerProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs PowerRankingProperty = new System.ComponentModel.PropertyChangedEventArgs("PowerRanking");

		public int? PowerRanking
		{
			get { return _value.PowerRanking; }
			set { SetProperty(ref _value.PowerRanking, value, PowerRankingProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs FieldBossKillsPointProperty = new System.ComponentModel.PropertyChangedEventArgs("FieldBossKillsPoint");

		public string FieldBossKillsPoint
		{
			get { return _value.FieldBossKillsPoint; }
			set { SetProperty(ref _value.FieldBossKillsPoint, value, FieldBossKillsPointProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs FieldBossKillsRankingProperty = new System.ComponentModel.PropertyChangedEventArgs("FieldBossKillsRanking");

		public int? FieldBossKillsRanking
		{
			get { return _value.FieldBossKillsRanking; }
			set { SetProperty(ref _value.FieldBossKillsRanking, value, FieldBossKillsRankingProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs SoldierKillsPointByAttackProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierKillsPointByAttack");

		public string SoldierKillsPointByAttack
		{
			get { return _value.SoldierKillsPointByAttack; }
			set { SetProperty(ref _value.SoldierKillsPointByAttack, value, SoldierKillsPointByAttackProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs SoldierKillsPointByDefenseProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierKillsPointByDefense");

		public string SoldierKillsPointByDefense
		{
			get { return _value.SoldierKillsPointByDefense; }
			set { SetProperty(ref _value.SoldierKillsPointByDefense, value, SoldierKillsPointByDefenseProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs SoldierKillsAchievementByAttackAtLightModeProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierKillsAchievementByAttackAtLightMode");

		public string SoldierKillsAchievementByAttackAtLightMode
		{
			get { return _value.SoldierKillsAchievementByAttackAtLightMode; }
			set { SetProperty(ref _value.SoldierKillsAchievementByAttackAtLightMode, value, SoldierKillsAchievementByAttackAtLightModeProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs SoldierKillsAchievementByDefenceAtLightModeProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierKillsAchievementByDefenceAtLightMode");

		public string SoldierKillsAchievementByDefenceAtLightMode
		{
			get { return _value.SoldierKillsAchievementByDefenceAtLightMode; }
			set { SetProperty(ref _value.SoldierKillsAchievementByDefenceAtLightMode, value, SoldierKillsAchievementByDefenceAtLightModeProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs EffectiveTitleMasterProperty = new System.ComponentModel.PropertyChangedEventArgs("EffectiveTitleMaster");

		public EffectiveTitleMaster EffectiveTitleMaster
		{
			get { return _value.EffectiveTitleMaster; }
			set { SetProperty(ref _value.EffectiveTitleMaster, value, EffectiveTitleMasterProperty); }
		}

		#endregion

		#region Property

		public MenuMode Mode { get; set; }


		private ProfileModel _profileModel;
		private BlacklistModel _blacklistModel;

		private bool _isSocialSignIn;

		#endregion

		public ProfileDialogModel(GetUserForProfileResponse profile, ProfileModel model, BlacklistModel blackListModel, bool isSocialSignIn, MenuMode mode)
		{
			// User must be set first, because Hero and Alliance are read from it on the next
			// lines.
			User = profile.User;
			Hero = User.Hero;
			// Without a hero, HeroThumbnail stays null.
			if (Hero != null)
				HeroThumbnail = new HeroThumbnailContentModel(Hero.Info, User, true, false);
			Alliance = User.Alliance;

			_profileModel = model;
			_blacklistModel = blackListModel;
			_isSocialSignIn = isSocialSignIn;
			// PowerAchievement must be non-null here and in SetUserForProfile, or construction
			// throws.
			_power = profile.PowerAchievement.Value;
			Mode = mode;

			// Runs after the fields above are set, but only reads the response.
			SetUserForProfile(profile);

			// Read from User again after the achievement figures, overriding any earlier value.
			EffectiveTitleMaster = User.EffectiveTitleMaster;
		}

		protected override void OnLastDetaching()
		{
			_cts.Cancel();

			base.OnLastDetaching();
		}

		/// <summary>
		/// Recomputed by ProfileModel on every read and never raised as a change.
		/// </summary>
		public User.Permission Permission { get { return _profileModel.GetPermissionTo(User); } }

		public string PlayerAllianceName { get { return _profileModel.PlayerAllianceName; } }
		public int PlayerHomeWorldId { get { return _profileModel.PlayerHomeWordId; } }

		/// <summary>
		/// Set without change notification, and only by SetUserForProfile, so it stays null on the
		/// parameterless path.
		/// </summary>
		public int? VipRank { get; private set; }

		/// <summary>
		/// Point and TotalRank are taken as given, while the four soldier-kill values are turned
		/// into strings by ToSeparateString.
		/// </summary>
		void SetUserForProfile(GetUserForProfileResponse profile)
		{
			Power = profile.PowerAchievement.Point;
			PowerRanking = profile.PowerAchievement.TotalRank;

			FieldBossKillsPoint = profile.FieldBossKillsAchievement.Point;
			FieldBossKillsRanking = profile.FieldBossKillsAchievement.TotalRank;

			SoldierKillsPointByAttack = profile.SoldierKillsAchievementByAttack.ToSeparateString();
			SoldierKillsPointByDefense = profile.SoldierKillsAchievementByDefense.ToSeparateString();

			SoldierKillsAchievementByAttackAtLightMode = profile.SoldierKillsAchievementByAttackAtLightMode.ToSeparateString();
			SoldierKillsAchievementByDefenceAtLightMode = profile.SoldierKillsAchievementByDefenceAtLightMode.ToSeparateString();

			VipRank = profile.UserVipRank;
		}

		public ProfileMenuDialogModel CreateMenuDialogModel()
		{
			// The menu gets the raw _power, not the Power string, together with the blacklist
			// model, which on the parameterless path is only known once BlacklistModel has
			// received a value.
			return new ProfileMenuDialogModel(User, _power, _profileModel, _blacklistModel);
		}

		public Task<AchievementDialogModel> GetAchievementDialogModelAsync()
		{
			// Decided before the request starts, from the relationship at call time, and captured
			// by the continuation.
			bool isSelf = _profileModel.GetRelationship(User) == UserRelationship.Self;

			// The request uses the user's present world, not the home world, and OnSuccess maps
			// the achievement result into a new dialog model.
			return _profileModel.GetAchievementsAsync(User.PresentWorldId, User.Id)
				.OnSuccess(r => new AchievementDialogModel(r, _isSocialSignIn, isSelf));
		}

		internal Task InduceAsync(string message)
		{
			// Forwards to ProfileModel with the stored user's id.
			return _profileModel.InduceAsync(User.Id, message);
		}



		#region MenuMode

		public enum MenuMode
		{
			None,

			VisibleAllianceButton,
		}

		#endregion

		/// <summary>
		/// A dialog handed its user and the parts of the profile one by one before it is shown, for the current scene's
		/// game.
		/// </summary>
		public ProfileDialogModel()
		{
			_profileModel = Belsavio.Pages.MainScene.Current.DialogModelFactory.Game.Profile;
			// Sets User, Hero, Alliance and title together, but does not build HeroThumbnail,
			// which therefore stays null on this path.
			UserModel = new ModelValue<User>(user =>
			{
				User = user;
				Hero = user.Hero;
				Alliance = user.Alliance;
				EffectiveTitleMaster = user.EffectiveTitleMaster;
			});
			BlacklistModel = new ModelValue<BlacklistModel>(blacklist => _blacklistModel = blacklist);
			// A later value here replaces the hero taken from the user, so whichever of the two is
			// handed in last wins.
			PlayableCharacterModel = new ModelValue<ValiantOutline>(hero => Hero = hero);
			NameTitleModel = new ModelValue<EffectiveTitleMaster>(title => EffectiveTitleMaster = title);
		}

		public ModelValue<User> UserModel { get; }

		public ModelValue<BlacklistModel> BlacklistModel { get; }

		/// <summary>
		/// Models created without a callback only hold a value for the view; this class never reads
		/// them.
		/// </summary>
		public ModelValue<bool> TrakingBadgeDisplayEnabled { get; } = new ModelValue<bool>();

		public ModelValue<bool> UserShopMenuEnabled { get; } = new ModelValue<bool>();

		public ModelValue<UserImpression> UserImpressionModel { get; } = new ModelValue<UserImpression>();

		public ModelValue<bool?> UserSubAccountedModel { get; } = new ModelValue<bool?>();

		public ModelValue<ValiantOutline> PlayableCharacterModel { get; }

		public ModelValue<MemorialTitleOutline> TitleModel { get; } = new ModelValue<MemorialTitleOutline>();

		public ModelValue<EffectiveTitleMaster> NameTitleModel { get; }

		public ModelValue<RelationContractModel> RelationContractModel { get; } = new ModelValue<RelationContractModel>();

		public ModelValue<UseCase> UseCaseFrom { get; } = new ModelValue<UseCase>();
	}

	/// <summary>
	/// What the profile dialogs of a player and of an NPC empire are handed before they are shown (the player's
	/// contract and alliance, the alliance members) and hand back once closed (how they closed, the page to go to).
	/// </summary>
	public class ProfileDialogModelBase : DisposeOnDetachingBindableBase
	{
		public enum ProfileDialogResult
		{
			None,
			AcceptedRelationContract,
		}

		public ModelValue<ProfileNavigationResult> NavigationResult { get; } = new ModelValue<ProfileNavigationResult>();

		public ModelValue<ProfileDialogResult> Result { get; } = new ModelValue<ProfileDialogResult>();

		public ModelValue<bool> IsNavigableBuildMenu { get; } = new ModelValue<bool>();

		public ModelValue<bool> RelationContractStatusInfoChanged { get; } = new ModelValue<bool>();

		/// <summary>
		/// The outer value holds another ModelValue, not a contract directly.
		/// </summary>
		public ModelValue<ModelValue<TerritoryContract>> ContractModel { get; } = new ModelValue<ModelValue<TerritoryContract>>();

		public ModelValue<ModelValue<AllianceDetail>> AllianceModel { get; } = new ModelValue<ModelValue<AllianceDetail>>();

		public ModelValue<IntArrayContainer> UserIds { get; } = new ModelValue<IntArrayContainer>();

		public ModelValue<bool> IsAllianceMemeber { get; } = new ModelValue<bool>();

		/// <summary>The page the dialog leads to unless it is told another.</summary>
		public void SetNavigationResult(ProfileNavigationResult result)
		{
			NavigationResult.Set(result);
		}
	}
}
