/*
 * Presents one job from an inventory item holder as a bindable model. Once it is first attached,
 * it raises change notices for remaining time and progress every second and follows the holder's
 * update and removal events. JobContentModel adds the cancel flag, the shortening ability shown to
 * the user and the shortening and alliance-help actions, which go through JobModel.
 */
using System;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public class JobContentModelBase : DisposeOnDetachingBindableBase
    {
        InventoryItemHolder<Job> _holder;
		public Job Job { get; private set; }
        /// <summary>
        /// Job is only a snapshot, replaced by OnJobUpdated, while IsRemoved reads the holder each
        /// time.
        /// </summary>
        public int Id => ((IIdentifiable)Job).Id.AsInt();
        public JobType Type => Job.Discriminator;

		public int RemainderTime
		{
			get
			{
				var timeSpan = Job.RemainderTime;
				// Zero or negative spans read as 0, and others are truncated to whole seconds: 2.7
				// s gives 2.
				if (timeSpan.Ticks <= 0L) return 0;
				return (int)timeSpan.TotalSeconds;
			}
		}
        public bool IsRemoved => _holder.Item == null;

		public float Progress => Job.Progress;

		public JobContentModelBase(InventoryItemHolder<Job> job)
		{
			_holder = job;
			Job = _holder.Item;
		    // Update is virtual, so a derived override runs here, before the derived constructor
		    // body has set its own fields.
		    Update();
		}

		protected override void OnFirstAttaching()
		{
			// The timer and both subscriptions start only on the first attach, not at
			// construction.
			AddIntervalUpdate(Update, TimeSpan.FromSeconds(1));
			Disposables.Add(_holder.ItemUpdated().Subscribe(OnJobUpdated));
			Disposables.Add(_holder.ItemRemoved().Subscribe(OnJobRemoved));
		}

        protected virtual void Update()
        {
			OnPropertyChanged(nameof(RemainderTime));
            OnPropertyChanged(nameof(Progress));
        }

        void OnJobUpdated(Job x)
        {
            Job = x;
            OnPropertyChanged(nameof(Job));
            Update();
        }

        void OnJobRemoved(Job j)
        {
            // Job keeps its last value; only IsRemoved changes.
            OnPropertyChanged(nameof(IsRemoved));
        }
    }

    public class JobContentModel : JobContentModelBase, Belsavio.Pages.Consumable.IConsumableUseHeaderContentModel
    {
		readonly JobModel _model;
		JobShorteningAbility _shorteningAbility;

		public JobShorteningAbility ShorteningAbility
		{
			get
			{
				return _shorteningAbility;
			}
			private set
			{
				_shorteningAbility = value;
                // When shortening items cannot be used, RequestAllianceHelp is shown as None;
                // every other value passes through unchanged.
                if (!CanUseShortingItem) // Itemを使用しない場合は、Itemを使用する場合の文字表記から変更する
                {
                    if (value == JobShorteningAbility.RequestAllianceHelp) _shorteningAbility = JobShorteningAbility.None;
                }
				OnPropertyChanged(nameof(ShorteningAbility));
			}
		}

		public bool CanCancel { get; }

		bool CanUseShortingItem { get; }

        bool _detailVisible;
        /// <summary>
        /// ジョブの詳細を表示しているか
        /// </summary>
        public bool DetailVisible
        {
            get { return _detailVisible; }
            set { this.SetProperty(ref _detailVisible, value); }
        }


        public JobContentModel(JobModel model, Job job, bool canCancel, bool canUseShortingItem)
            : base(model.Repository.Jobs.GetItemHolder(((IIdentifiable)job).Id))
		{
			_model = model;
			// Cancelling needs both the caller's permission and the job's own flag.
			CanCancel = canCancel && job.CanCancel;
            this.CanUseShortingItem = canUseShortingItem;
		}

		protected override void Update()
		{
			base.Update();
			// A null Job maps to None.
			if(Job != null) ShorteningAbility = Job.ShorteningAbility;
			else ShorteningAbility = JobShorteningAbility.None;
		}

        public Task FreeShorteningAsync() => _model.CompleteInstantlyAsync(Job.Id);
        /// <summary>
        /// After a successful help request, Update runs again to pick up the job's new shortening
        /// ability.
        /// </summary>
        public Task RequestAllianceHelpAsync() => _model.RequestAllianceHelpAsync(Job.Id).OnSuccess(() => Update());
	}

}
