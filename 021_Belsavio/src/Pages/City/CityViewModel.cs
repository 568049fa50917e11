/*
 * Backs the city page: it exposes the game's city state to bindings and forwards building actions
 * to the city model. The constructor builds the building and side-menu view models and subscribes
 * to main-quest and bonus-sneaker changes. Badge counts, war state and walkers are only filled in
 * on first attach. Subscriptions go into Disposables so they end with the view model, and Building
 * is cleared on last detach. Each accepted quest change recomputes whether the quest hint button
 * is enabled through the building lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Common.Job;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.City
{
	public class CityViewModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Backing storage for the notifying properties; SetProperty takes refs into the fields of
		/// _value, which works because _value is a field and not a property.
		/// </summary>
		private struct NotifyRecord
		{
			public bool QuestHintButtonEnabled;

			public int PlayerMissionCompletedCount;

			public int MissionCompletedSummaryCount;

			public WarAnimationState WarState;
		}

		private NotifyRecord _value;

		public bool QuestHintButtonEnabled
		{
			get
			{
				return _value.QuestHintButtonEnabled;
			}
			set
			{
				SetProperty(ref _value.QuestHintButtonEnabled, value, QuestHintButtonEnabledProperty);
			}
		}

		public int PlayerMissionCompletedCount
		{
			get
			{
				return _value.PlayerMissionCompletedCount;
			}
			set
			{
				SetProperty(ref _value.PlayerMissionCompletedCount, value, PlayerMissionCompletedCountProperty);
			}
		}

		public int MissionCompletedSummaryCount
		{
			get
			{
				return _value.MissionCompletedSummaryCount;
			}
			set
			{
				SetProperty(ref _value.MissionCompletedSummaryCount, value, MissionCompletedSummaryCountProperty);
			}
		}

		public WarAnimationState WarState
		{
			get
			{
				return _value.WarState;
			}
			set
			{
				SetProperty(ref _value.WarState, value, WarStateProperty);
			}
		}

		public CityBuildingViewModel Building { get; private set; }

		public IEnumerable<CityBuildingContentModel> Buildings => Building.Items;

		public IEnumerable<CityWalkerContentModel> Walkers { get; private set; }

		public IEnumerable<CityBonusSneakerContentModel> BonusSneakers { get; private set; }

		public JobLayoutViewModel JobLayoutViewModel { get; private set; }

		/// <summary>
		/// Cached event args, one per notifying property, shared by all instances so each change
		/// raises without building new args.
		/// </summary>
		private static readonly PropertyChangedEventArgs QuestHintButtonEnabledProperty = new PropertyChangedEventArgs("QuestHintButtonEnabled");

		private static readonly PropertyChangedEventArgs PlayerMissionCompletedCountProperty = new PropertyChangedEventArgs("PlayerMissionCompletedCount");

		private static readonly PropertyChangedEventArgs MissionCompletedSummaryCountProperty = new PropertyChangedEventArgs("MissionCompletedSummaryCount");

		private static readonly PropertyChangedEventArgs WarStateProperty = new PropertyChangedEventArgs("WarState");

		private MainQuest _quest;

		private GameModel _game;

		public MainQuest Quest
		{
			get
			{
				return _quest;
			}
			private set
			{
				// Only a different quest id, or a null on either side, replaces the quest; an
				// update with the same id is ignored and raises no notification. Two nulls still
				// pass, since the current quest is null.
				if (_quest == null || value == null || _quest.Quest.Id != value.Quest.Id)
				{
					// The quest must be stored first because HintTarget reads Quest to find the
					// building for its completion condition.
					_quest = value;
					QuestHintButtonEnabled = HintTarget != null;
					OnPropertyChanged("Quest");
				}
			}
		}

		/// <summary>
		/// Null without a quest; otherwise Building is asked for the building matching the quest's
		/// completion condition, so Building must exist whenever a non-null quest is set.
		/// </summary>
		public CityBuildingContentModel HintTarget => (Quest == null) ? null : Building.Get(Quest.CompletionCondition);

		public Vector2 ViewPosition { get; private set; }

		private CityModel CityModel => _game.City;

		private BadgeModel BadgeModel => _game.Badge;

		public bool IsSinglePlayerTutorial => _game.Quest.IsSinglePlayerTutorial;

		/// <summary>
		/// Badge types whose counts add up to MissionCompletedSummaryCount.
		/// </summary>
		private static readonly HashSet<BadgeType> _missionBadgeTypes = new HashSet<BadgeType>
		{
			BadgeType.PlayerMissionCompleted,
			BadgeType.QuestCompleted,
			BadgeType.GalleryQuestCompleted
		};

		public INotifyItemChangedInventory<JobBuilding> BuildingJobs => _game.Jobs.Repository.BuildingJobs;

		public CityViewModel(GameModel game, Vector2 viewPosition)
		{
			_game = game;
			ViewPosition = viewPosition;
			JobLayoutViewModel = new JobLayoutViewModel(game.Jobs, false);
			Building = new CityBuildingViewModel(_game);
			// Building is created above before this point because the Quest setter reads it; the
			// update subscription is made before the current item is read.
			base.Disposables.Add(game.Repository.MainQuest.ItemUpdated().Subscribe(delegate(MainQuest x)
			{
				Quest = x;
			}));
			Quest = game.Repository.MainQuest.Item;
			SideMenuModel = new SideMenuViewModel(game);
			BonusSneakers = CityModel.CityNpc.BonusSneakers.Items;
			// The collection itself is kept; only a property-change notice is raised so bindings
			// re-read it.
			base.Disposables.Add(CityModel.CityNpc.BonusSneakers.Changed.Subscribe(_ =>
			{
				OnPropertyChanged("BonusSneakers");
			}));
		}

		public void IncrementHintCount()
		{
			CityModel.IncrementHintCount();
		}

		public int HintCount => CityModel.HintCount;

		public bool IsHintHidden => _game.Option.IsHintHidden;

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			// Seeds the counts from the badges already present, then follows later changes.
			foreach (Badge badge in BadgeModel.Badges)
			{
				OnBadgeChanged(badge);
			}
			base.Disposables.Add(BadgeModel.BadgeChanged.Subscribe(delegate(Badge r)
			{
				OnBadgeChanged(r);
			}));
			InventoryItemHolder<JobPostwar> postWarHolder = _game.Repository.JobRepository.PostWarHolder;
			WarState = postWarHolder.Item.GetWarState();
			base.Disposables.Add(postWarHolder.ItemChanged().Subscribe(delegate(JobPostwar x)
			{
				WarState = x.GetWarState();
			}));
			// Walkers are picked only when the post-war state is not a defeat; after a defeat
			// Walkers stays unset.
			if (WarState != WarAnimationState.Defeat)
			{
				Walkers = CityModel.CityNpc.ChooseCityWalkerModels(0, hasMessenger: true).ToArray();
			}
		}

		protected override void OnLastDetaching()
		{
			base.OnLastDetaching();
			Building = null;
		}

		private void OnBadgeChanged(Badge badge)
		{
			// PlayerMissionCompleted sets its own count directly; any of the three mission types
			// triggers a full re-sum over all badges, e.g. counts 2, 1 and 3 give a summary of 6.
			if (badge.Type == BadgeType.PlayerMissionCompleted)
			{
				PlayerMissionCompletedCount = badge.Count;
			}
			if (_missionBadgeTypes.Contains(badge.Type))
			{
				MissionCompletedSummaryCount = BadgeModel.Badges.Where((Badge b) => _missionBadgeTypes.Contains(b.Type)).Sum((Badge t) => t.Count);
			}
		}

		private int GetCitizenCount()
		{
			// Caps the count at the stronghold grade and at half the building count, with a floor
			// of one: grade 3 with 5 buildings gives min(3, max(2, 1)) = 2; with no buildings it
			// is min(grade, 1).
			int grade = CityModel.Stronghold.Item.Grade;
			int buildingCount = CityModel.GetBuildings().Count();
			return Math.Min(grade, Math.Max(buildingCount / 2, 1));
		}

		public SideMenuViewModel SideMenuModel { get; private set; }

		public Task ReadEventResultAsync(int id, int? milestoneIndex, bool readRanking, CancellationToken ct)
		{
			return _game.Event.ReadRankingEventProgressAsync(id, milestoneIndex, readRanking, ct);
		}

		public CityBuildingMenuDialogModel CreateCityBuildingMenuDialogModel(CityPlace place, Vector2 position)
		{
			return new CityBuildingMenuDialogModel(place, position, CityModel);
		}

		public CityBuildingCreationDialogModel CreateCityBuildingCreationViewModel(int placeId)
		{
			CityPlaceMaster cityPlace = _game.Masters.GetCityPlace(placeId);
			// A place with no inside flag is treated as outside.
			bool isIn = cityPlace.IsInside ?? false;
			IEnumerable<BuildingOutline> creatableBuildings = CityModel.GetCreatableBuildings(placeId);
			CityBuildingCreationDialogModel cityBuildingCreationDialogModel = new CityBuildingCreationDialogModel(creatableBuildings, CityModel, isIn);
			return cityBuildingCreationDialogModel;
		}

		public Task CreateBuildingAsync(int placeId, int masterId, bool instantly)
		{
			// Building actions pass straight to the city model, which does the work and returns
			// its task.
			return CityModel.CreateBuildingAsync(placeId, masterId, instantly);
		}

		public Task UpgradeBuildingAsync(int id, bool instantly)
		{
			return CityModel.UpgradeBuildingAsync(id, instantly);
		}

		public Task DeleteBuildingAsync(int id, bool instantly)
		{
			return CityModel.DeleteBuildingAsync(id, instantly);
		}

		public Task MoveBuildingAsync(int sourcePlaceId, int targetPlaceId)
		{
			return CityModel.MoveBuildingAsync(sourcePlaceId, targetPlaceId);
		}
	}
}
