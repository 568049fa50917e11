/*
 * Holds the bindable state of the dialog for one moving job: the job, its owner's outline, and
 * whether going back and speeding up apply. The constructor fills this state once from the holder.
 * After the first attach, it is refreshed on every Changed notification of the holder, and that
 * subscription is kept in Disposables.
 */
using System;
using System.Reactive.Disposables;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// 移動物ダイアログのモデルです。
    /// </summary>
    public class FieldMovableObjectDialogModel
        : DisposeOnDetachingBindableBase
    {
        JobObject _job;
        public JobObject Job
        {
            get { return _job; }
            private set { SetProperty(ref _job, value); }
        }

        UserOutline _user;
        public UserOutline User
        {
            get { return _user; }
            private set { SetProperty(ref _user, value); }
        }

        bool _canGoBack;
        public bool CanGoBack
        {
            get { return _canGoBack; }
            private set { SetProperty(ref _canGoBack, value); }
        }

        /// <summary>
        /// Despite its name, this field backs CanSpeedUp.
        /// </summary>
        bool _canCancel;
        public bool CanSpeedUp
        {
            get { return _canCancel; }
            private set { SetProperty(ref _canCancel, value); }
        }

        public INotifyItemChangedItem<JobObject> JobHolder { get; }

        public FieldMovableObjectDialogModel(INotifyItemChangedItem<JobObject> jobHolder)
        {
            JobHolder = jobHolder;

            Invalidate(JobHolder);
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            Disposables.Add(JobHolder.Changed.Subscribe(_ => Invalidate(JobHolder)));
        }

        void Invalidate(INotifyItemChangedItem<JobObject> jobHolder)
        {
            if (jobHolder.Item != null)
            {
                Job = jobHolder.Item;

                // The user is taken from the first non-null job only and is then kept, even after
                // the item becomes null.
                if (User == null)
                    User = Job.Job.UserOutline;

                // Going back needs a player-owned job that can be cancelled and is not a
                // collection march. Speeding up needs a player-owned job with some shortening
                // ability.
                bool canAccess = Job.Job.IsPlayers();
                CanGoBack
                    = canAccess
                    && Job.Job.CanCancel
                    && Job.Job.MarchType != MarchType.Collection;
                CanSpeedUp
                    = canAccess
                    && Job.Job.ShorteningAbility != JobShorteningAbility.None;
            }
            else
                Job = null;
        }
    }
}
