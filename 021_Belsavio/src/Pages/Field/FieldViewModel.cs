/*
 * Exposes field-map state to the view, mostly by reading through to the game model and the field
 * layout model, and publishes loading, tracked-job and VIP changes as observables. The constructor
 * only stores its inputs. The side menu, job layout, viewable job collection, loading subscription
 * and colosseum ranking are created in OnFirstAttaching, so those members stay null until the
 * first attach. A focused position given at construction is used once by SelectFocusPositionAsync.
 * The tracked job id is pushed through a subject and replayed to each new TrackJobIdChanged
 * subscriber.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.Common.Job;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using GeneratedCommon.Rts;

namespace Belsavio.Pages.Field
{
	public class FieldViewModel : DisposeOnDetachingBindableBase
	{
		GameModel _game;

		/// <summary>
		/// Created once and reused by SetProperty, so a change to IsLoading allocates no new event
		/// args.
		/// </summary>
		private static readonly PropertyChangedEventArgs IsLoadingProperty = new PropertyChangedEventArgs("IsLoading");

		Subject<int> _trackJobIdChanged = new Subject<int>();


		/// <summary>
		/// Built lazily by VipStateChanged, then returned to every later caller.
		/// </summary>
		IObservable<Null> _vipStateChanged;


		public FieldLayoutModel LayoutModel { get; private set; }
		public JobLayoutViewModel JobLayoutModel { get; private set; }
		public INotifyItemChangedInventory<JobObject> MarchJobs { get { return this.LayoutModel.Updater.Jobs; } }
		public INotifyCollectionChanged ViewableMarchJobs { get; private set; }
		public Position CityPosition { get { return _game.Repository.CityPosition.Item; } }

		public SideMenuViewModel SideMenuModel { get; private set; }
		public ColosseumRankingEventViewModel ColosseumRankingEventViewModel { get; private set; }

		VipRepository VipRepository { get { return _game.Repository.VipRepository; } }


		public bool IsWatching { get { return World.IsWatching; } }
		public string WorldName { get { return this.World.IsWatching ? this.World.Name : null; } }
		internal World World { get { return this.LayoutModel.Terrain.World; } }

		public bool IsSinglePlayerTutorial
		{
			get
			{
				return this._game.Quest.IsSinglePlayerTutorial;
			}
		}

		public GeneratedCommon.Rts.AdaptiveInterval ConnectionTimeout { get { return this._game.Field.ConnectionTimeout; } }

		public SmallMasterOperation SmallMasterOperation { get { return this._game.Masters.Operation; } }
		public SmallMasterConstantPotisions SmallMasterConstantPotisions { get { return this._game.Masters.SmallMasterConstantPotisions; } }

		public int? RequiredRankForSearchRecommendedFieldBoss
		{
			get
			{
				return this._game.Field.RequiredRankForSearchRecommendedFieldBoss;
			}
		}

		public bool LacksVipRankForSearchRecommendedFieldBoss
		{
			get
			{
				return this._game.Field.LacksVipRankForSearchRecommendedFieldBoss;
			}
		}

		public IObservable<Null> VipStateChanged
		{
			get
			{
				// Each subscriber first gets one immediate null from Observable.Return, then one
				// null per VIP rank or active-VIP change, so it can refresh at once instead of
				// waiting for the first change.
				return this._vipStateChanged ?? (this._vipStateChanged = Observable.Merge(
					Observable.Return<Null>(null),
					Observable.Select(this.VipRepository.VipRankFromPointChanged, _ => (Null)null),
					Observable.Select(this.VipRepository.HasActivatingVipChanged, _ => (Null)null)));
			}
		}
		public bool HasActivatingVip
		{
			get
			{
				return this._game.Repository.VipRepository.HasActivatingVip;
			}
		}

		public FieldViewModel(GameModel game, FieldLayoutModel layoutModel, int? trackJobId, PositionIndex? focusedPosition)
		{
			_game = game;
			LayoutModel = layoutModel;
			TrackJobId = trackJobId;
			FocusedPosition = focusedPosition;
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			this.SideMenuModel = new SideMenuViewModel(this._game);
			this.JobLayoutModel = new JobLayoutViewModel(_game.Jobs, false);
			// The loading subscription is kept in Disposables, and IsLoading mirrors each value
			// the updater publishes.
			Disposables.Add(LayoutModel.Updater.LoadStateChanged.Subscribe(isLoading =>
			{
				this.IsLoading = isLoading;
			}));

			this.ViewableMarchJobs = this.LayoutModel.Updater.JobCollection;

			// The ranking view model exists only for colosseum worlds; elsewhere
			// ColosseumRankingEventViewModel stays null.
			if(World.WorldType == WorldType.Colosseum)
			{
				this.ColosseumRankingEventViewModel = new ColosseumRankingEventViewModel(_game, World.Id);
			}
		}

		public Task SelectFocusPositionAsync(CancellationToken ct)
		{
			if (!this.FocusedPosition.HasValue)
			{
				return Task.CompletedTask;
			}
			// The task is returned without being awaited, and the position is cleared at once. A
			// second call therefore returns a completed task, even while the first selection is
			// still running.
			var task = this.LayoutModel.SelectCellAsync(this.FocusedPosition.Value, ct);
			this.FocusedPosition = null;
			return task;
		}

		public void Update(int fps)
		{
			// The layout advances against server time from the repository, and the frame rate is
			// passed along with it.
			var time = _game.Repository.Time.CurrentServerTime;
			LayoutModel.UpdateLayout(time, fps);
		}

		int? _trackJobId;
		public int? TrackJobId
		{
			get { return _trackJobId; }
			internal set
			{
				if (_trackJobId != value)
				{
					_trackJobId = value;
				}
				// A notification fires on every non-null assignment, even when the id is
				// unchanged. Assigning null stores it but publishes nothing.
				if (_trackJobId.HasValue)
				{
					_trackJobIdChanged.OnNext(_trackJobId.Value);
				}
			}
		}

		public IObservable<int> TrackJobIdChanged
		{
			get
			{
				// The constructor sets TrackJobId before anyone can subscribe. Each subscription
				// therefore first receives the current id, if one is set, and then every later
				// non-null value from the subject. Each read of this property builds a new
				// observable.
				return Observable.Create<int>(e =>
				{
					if (_trackJobId.HasValue)
					{
						e.OnNext(_trackJobId.Value);
					}

					return _trackJobIdChanged.Subscribe(x => e.OnNext(x));
				});
			}
		}


		public PositionIndex? FocusedPosition { get; private set; }

		bool _isLoading;
		public bool IsLoading
		{
			get { return _isLoading; }
			private set { SetProperty(ref _isLoading, value, IsLoadingProperty); }
		}

		public Task AwaitLoading(CancellationToken ct)
		{
			// Resolves on the first false (not loading) value the updater publishes after
			// subscribing; the token cancels the wait.
			return LayoutModel.Updater.LoadStateChanged.Where(x => !x).ToFirstTask(ct);
		}
	}
}
