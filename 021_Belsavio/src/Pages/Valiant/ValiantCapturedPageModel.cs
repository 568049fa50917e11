/*
 * Holds the bindable state for the page of a captured hero, read from a shared ValiantGroupModel.
 * The constructor follows changes to the current valiant to refresh the header, status and image,
 * and it also reads the status once at once. Captor data and the badge flag are set only when the
 * group model has a captured job. Once the page is first attached, a one-second interval copies
 * the captor data and remaining time from that job again. Each subscription is added to
 * Disposables.
 */
using System;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using GeneratedCommon.Data;
using WelneLio.Inventories;

namespace Belsavio.Pages.Valiant
{
    public class ValiantCapturedPageModel : DisposeOnDetachingBindableBase
    {
        #region Notify props

        ValiantHeaderContentModel _ValiantHeaderContentModel;
        public ValiantHeaderContentModel ValiantHeaderContentModel
        {
            get { return _ValiantHeaderContentModel; }
            set { SetProperty(ref _ValiantHeaderContentModel, value); }
        }

        HeroStatusType _HeroStatus;
        public HeroStatusType HeroStatus
        {
            get { return _HeroStatus; }
            set { SetProperty(ref _HeroStatus, value); }
        }

        int _ValiantImageId;
        public int ValiantImageId
        {
            get { return _ValiantImageId; }
            set { SetProperty(ref _ValiantImageId, value); }
        }

        CapturedValiantExecutionType _ExecutionType;
        public CapturedValiantExecutionType ExecutionType
        {
            get { return _ExecutionType; }
            set { SetProperty(ref _ExecutionType, value); }
        }

        TimeSpan _RemainderTime;
        public TimeSpan RemainderTime
        {
            get { return _RemainderTime; }
            set { SetProperty(ref _RemainderTime, value); }
        }

        UserOutline _CaptorOutline;
        public UserOutline CaptorOutline
        {
            get { return _CaptorOutline; }
            set { SetProperty(ref _CaptorOutline, value); }
        }

        GlobalPosition _CaptorPosition;
        public GlobalPosition CaptorPosition
        {
            get { return _CaptorPosition; }
            set { SetProperty(ref _CaptorPosition, value); }
        }

        bool _HasUnreadFriendshipPointStory;
        public bool HasUnreadFriendshipPointStory
        {
            get { return _HasUnreadFriendshipPointStory; }
            set { SetProperty(ref _HasUnreadFriendshipPointStory, value); }
        }

        #endregion

        /// <summary>
        /// Shared source of the current valiant, captured job and badge data; it is read again on
        /// every update rather than copied once.
        /// </summary>
        ValiantGroupModel GroupModel { get; set; }

        public ValiantCapturedPageModel(ValiantGroupModel groupModel)
        {
            GroupModel = groupModel;

            // The callback casts the item to ValiantHero, so every current valiant is expected to
            // be one.
            Disposables.Add(GroupModel.CurrentValiant.SubscribeItemChanged(v =>
            {
                // The header is built from CurrentValiant.Item rather than from the callback
                // argument.
                ValiantHeaderContentModel = new ValiantHeaderContentModel(GroupModel.CurrentValiant.Item);
                HeroStatus = ((ValiantHero)v).StatusType;
                ValiantImageId = v.ImageId;
            }));
            // The subscription tells only of later changes: the status is read now, so a captured hero's page does not
            // take the default status for a release.
            HeroStatus = ((ValiantHero)GroupModel.CurrentValiant.Item).StatusType;

            var job = GroupModel.CapturedJob;
            // With no captured job, the execution type and captor fields keep their defaults, and
            // no badge subscription is made.
            if (job == null) return;

            ExecutionType = job.ExecutionType;
            CaptorOutline = job.CaptorOutline;
            CaptorPosition = job.CaptorCityPosition;

            Disposables.Add(GroupModel.BadgeModel.BadgeChanged.Subscribe(x =>
            {
                UpdateFriendshipPointStoryBadgeState();
            }));
            // Sets the flag now, since BadgeChanged reports only later changes.
            UpdateFriendshipPointStoryBadgeState();
        }

        protected override void OnFirstAttaching()
        {
            // The ticking starts on the first attach, not in the constructor.
            AddIntervalUpdate(UpdateInterval, TimeSpan.FromSeconds(1));
        }

        void UpdateInterval()
        {
            var job = GroupModel.CapturedJob;
            // A job that goes away between ticks leaves the last shown captor data and time
            // unchanged.
            if (job == null) return;

            CaptorOutline = job.CaptorOutline;
            CaptorPosition = job.CaptorCityPosition;
            // RemainderTime is set only here, so it keeps its default until a tick finds a job.
            RemainderTime = job.RemainderTime;
        }

        void UpdateFriendshipPointStoryBadgeState()
        {
            HasUnreadFriendshipPointStory = GroupModel.HasUnreadFriendshipPointStory;
        }
    }
}
