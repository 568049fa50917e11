/*
 * Holds the display state of one world card and keeps it current while the card is bound. The
 * constructor only stores the World and the colosseum info source. On first attach, the model
 * computes the status and world age, reads the current colosseum info, and adds three
 * subscriptions to Disposables: colosseum info changes, world age changes and a one-second
 * interval. Each of these runs Update, which sets ElapsedTime, Description and IsVisitingColosseum
 * by world type and raises the change events that OthersWorldSelectionContent handles. Status is
 * set only on first attach, while WorldType, WorldName and IsNew are read straight from World.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Timer;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Pages.Others
{

	/// <summary>
	/// ワールド選択ビュー用のデータコンテキスト
	/// </summary>
	public class OthersWorldSelectionContentModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// 冒険者の状態
		/// </summary>

		public enum PlayingStatus
		{
			/// <summary>参加していない状態</summary>

			None,

			/// <summary>在宅状態</summary>
			Home,

			/// <summary>訪問状態</summary>
			Visit,
		}

		/// <summary>
		/// Backing fields for the notifying properties, kept in one struct. SetProperty takes refs
		/// to its fields, which works because _value is a field and not a property.
		/// </summary>
		private struct NotifyRecord
		{

			public PlayingStatus Status;
			public bool IsVisitingColosseum;
			public TimeSpan? ElapsedTime;
			public WorldAgeMaster CurrentWorldAgeMaster;
			public string Description;
		}

		private NotifyRecord _value;

		public OthersWorldSelectionContentModel(World world, INotifyItemChangedItem<ColosseumInfo> colosseumInfoInventory)
		{
			World = world;
			_colosseumInfoInventory = colosseumInfoInventory;
		}

		/// <summary>
		/// These event args are built once and reused for every change. Their names match the cases
		/// in the view's property-change switch.
		/// </summary>
		private static readonly PropertyChangedEventArgs StatusProperty = new PropertyChangedEventArgs(nameof(Status));
		private static readonly PropertyChangedEventArgs IsVisitingColosseumProperty = new PropertyChangedEventArgs(nameof(IsVisitingColosseum));
		private static readonly PropertyChangedEventArgs ElapsedTimeProperty = new PropertyChangedEventArgs(nameof(ElapsedTime));
		private static readonly PropertyChangedEventArgs CurrentWorldAgeMasterProperty = new PropertyChangedEventArgs(nameof(CurrentWorldAgeMaster));
		private static readonly PropertyChangedEventArgs DescriptionProperty = new PropertyChangedEventArgs(nameof(Description));

		public PlayingStatus Status
		{
			get { return _value.Status; }
			set { SetProperty(ref _value.Status, value, StatusProperty); }
		}
		public bool IsVisitingColosseum
		{
			get { return _value.IsVisitingColosseum; }
			set { SetProperty(ref _value.IsVisitingColosseum, value, IsVisitingColosseumProperty); }
		}
		public TimeSpan? ElapsedTime
		{
			get { return _value.ElapsedTime; }
			set { SetProperty(ref _value.ElapsedTime, value, ElapsedTimeProperty); }
		}
		public WorldAgeMaster CurrentWorldAgeMaster
		{
			get { return _value.CurrentWorldAgeMaster; }
			set { SetProperty(ref _value.CurrentWorldAgeMaster, value, CurrentWorldAgeMasterProperty); }
		}
		public string Description
		{
			get { return _value.Description; }
			set { SetProperty(ref _value.Description, value, DescriptionProperty); }
		}

		public World World
		{
			get; private set;
		}

		public WorldType WorldType => World.WorldType;
		public string WorldName => World.Name;

		/// <summary>
		/// Colosseum worlds never show the new badge, even when World.IsNew is true.
		/// </summary>
		public bool IsNew => World.IsNew && World.WorldType != WorldType.Colosseum;
		#region OnFirstAttaching関連
		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			Status = GetPlayingStatus(World);
			
			CurrentWorldAgeMaster = GetWorldAge(World);

			// Read before subscribing, so Update has the current info even if Changed never fires.
			_colosseumInfo = _colosseumInfoInventory.Item;

			Disposables.Add(
				_colosseumInfoInventory.Changed.Subscribe(c =>
				{
					_colosseumInfo = c.Item;
					Update(World, _colosseumInfo);
				}),
				World.WorldAgeInfo.WorldAgeChanged.Subscribe(_ =>
				{
					CurrentWorldAgeMaster = GetWorldAge(World);
					Update(World, _colosseumInfo);
				}),
				IntervalUpdater.Start(() => Update(World, _colosseumInfo), TimeSpan.FromSeconds(1), ErrorHandlingMethod.End));

			// Runs once right away, so every value is filled before the first interval tick or
			// event arrives.
			Update(World, _colosseumInfo);
		}

		private INotifyItemChangedItem<ColosseumInfo> _colosseumInfoInventory;
		private ColosseumInfo _colosseumInfo;

		private IntervalUpdateOptions Update(World world, ColosseumInfo colosseumInfo)
		{
			// Only a Normal world with no next age sets this. Colosseum worlds keep the one-second
			// updates running.
			var result = false;

			switch (world.WorldType)
			{
				case WorldType.Normal:
					ElapsedTime = world.ElapsedFromReleaseDate;

					var untilNextAge = world.WorldAgeInfo.UntilTimeToNextWorldAge;
					Description = untilNextAge.HasValue ? string.Format(ScriptLocalization.TermDefinition_OthersWorldSelectionContent.UntilTimeToNextWorldAgeFormat, untilNextAge.Value.FormatShortTimeDays()) : null;
					IsVisitingColosseum = false;

					// Per-second updates stop once no next age is known; while one is, they go on,
					// so the day counts move and the countdown turns to hours under one day.
					if (!untilNextAge.HasValue)
					{
						result = true;
					}
					break;

				case WorldType.Colosseum:
					ElapsedTime = null;

					// The remaining visit time shows only while this world is not being watched
					// and the colosseum info has a visiting limit date with IsExpired false. That
					// case also turns on the versus badge.
					if (!world.IsWatching && colosseumInfo != null && colosseumInfo.VisitingLimitDate.HasValue && colosseumInfo.IsExpired == false)
					{
						Description = string.Format(ScriptLocalization.TermDefinition_OthersWorldSelectionContent.RemainingVisitTimeFormat, colosseumInfo.RemainingVisitTime.Value.Format());
						IsVisitingColosseum = true;
					}
					else
					{
						// Any entry state not listed here leaves Description as it was.
						switch (world.GetEntryState())
						{
							case World.EntryState.Accepting:
								var settingDate = world.DurationForEntryEnd;
								// Without an entry end duration, the generic in-progress text is
								// shown instead of a countdown.
								Description = settingDate != null ? string.Format(ScriptLocalization.TermDefinition_OthersWorldSelectionContent.ClosingToJoiningFormat, settingDate.Value.FormatShortTimeDays()) : ScriptLocalization.TermDefinition_EventContent.InProgress;
								break;
							case World.EntryState.BeforePeriod:
								// This assumes the BeforePeriod state always has a start duration; a null
								// value would throw here.
								Description = string.Format(ScriptLocalization.TermDefinition_OthersWorldSelectionContent.OpeningToJoiningFormat, world.DurationForEntryStart.Value.FormatShortTimeDays());
								break;
							case World.EntryState.AfterPeriod:
								Description = ScriptLocalization.TermDefinition_OthersWorldSelectionContent.ClosedToJoining;
								break;
						}
						IsVisitingColosseum = false;
					}
					break;

				// 不正な値、実装されていません。
				default: throw new NotImplementedException($"Unknown {nameof(WorldType)} : {world.WorldType}");
			}

			if (result)
			{
				return IntervalUpdateOptions.Finished;
			}

			return null;
		}

		private static PlayingStatus GetPlayingStatus(World world)
		{
			// Home takes precedence over the watching flag. A world that is not home and not
			// watched gives Visit, and one that is not home but is watched gives None.
			if (world.IsHome)
			{
				return PlayingStatus.Home;
			}
			if (!world.IsWatching)
			{
				return PlayingStatus.Visit;
			}

			return PlayingStatus.None;
		}

		/// <summary>
		/// Only Normal worlds have an age. Other types give null, which hides the age text on the
		/// card.
		/// </summary>
		private static WorldAgeMaster GetWorldAge(World world) => world.WorldType == WorldType.Normal ? world.WorldAgeInfo.CurrentWorldAgeMaster : null;

		#endregion
	}
}
