/*
 * Page model that lists the prison's capture jobs and keeps that list, the max prisoner level and
 * the capture ability displays in step with the prison's CapturingJobs collection. The constructor
 * subscribes to item additions, removals and any change, keeping each subscription in Disposables.
 * It then builds the first sorted list and reads the level. ContentModels is replaced with a new
 * array sorted by each job's GetOrder and is not changed in place, so the page's handler reassigns
 * its list. Cancel requests go on to the group model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.Reactive.Linq;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using System.Threading.Tasks;
using Belsavio.Pages.Prison;

namespace Belsavio.Pages.Prison
{
    public class PrisonPageModel : DisposeOnDetachingBindableBase
    {
        #region NotifyPropertyChanged

        private struct NotifyRecord
        {
            public int MaxPrisonerLevel;
            public AbilityDisplay[] AbilityDisplays;
            public CapturedValiantContentModel[] ContentModels;
        }

        /// <summary>
        /// All three notifying properties store their values in this one struct field.
        /// </summary>
        private NotifyRecord _value;

        private static readonly PropertyChangedEventArgs MaxPrisonerLevelProperty = new PropertyChangedEventArgs(nameof(MaxPrisonerLevel));
        private static readonly PropertyChangedEventArgs AbilityDisplaysProperty = new PropertyChangedEventArgs(nameof(AbilityDisplays));
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs(nameof(ContentModels));

        #endregion

        #region Fields

        private readonly PrisonGroupModel _groupModel;

        #endregion

        #region Constructor

        public PrisonPageModel(PrisonGroupModel groupModel)
        {
            _groupModel = groupModel;
            PrisonModel = _groupModel.PrisonModel;

            var items = PrisonModel.CapturingJobs;
            // The subscriptions are added to Disposables so that they end when this model is
            // disposed.
            Disposables.Add(items
                .ItemAdded()
                .Subscribe(job => AddToContentModel(job)));
            Disposables.Add(items
                .ItemRemoved()
                .Subscribe(id => RemoveToContentModel(id)));
            // Any change to the collection re-reads the level and abilities, not only additions
            // and removals.
            Disposables.Add(items.Changed
                .Subscribe(_=>UpdateMaxPrisonerLevel()));

            // Sorts by GetOrder at the start, so jobs with orders 3, 1, 2 are listed as 1, 2, 3.
            // The same key is used when an item is added.
            ContentModels = ToContentModels(items.Items)
                .OrderBy(x => ((JobCapturing)x.Job).GetOrder())
                .ToArray();

            UpdateMaxPrisonerLevel();
        }

        #endregion

        #region Properties

        public int MaxPrisonerLevel
        {
            get { return _value.MaxPrisonerLevel; }
            set { SetProperty(ref _value.MaxPrisonerLevel, value, MaxPrisonerLevelProperty); }
        }

        public AbilityDisplay[] AbilityDisplays
        {
            get { return _value.AbilityDisplays; }
            set { SetProperty(ref _value.AbilityDisplays, value, AbilityDisplaysProperty); }
        }

        public CapturedValiantContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        #endregion

        #region Initialize/Uninitialize

        private void AddToContentModel(JobCapturing job)
        {
            // If the job has no item holder, the added job is left out of the list.
            var newJobHolder = ((Job)job).ToItemHolder();
            if (newJobHolder == null)
            {
                return;
            }
            var newJobModel = new CapturedValiantContentModel(newJobHolder);

            // The new model is appended and the whole list is sorted again, so a job with order 2
            // added to 1, 3 lands between them rather than at the end.
            ContentModels = ContentModels
                .ArrayConcat(newJobModel)
                .OrderBy(x => ((JobCapturing)x.Job).GetOrder())
                .ToArray();
        }

        private void RemoveToContentModel(IIdentifiable iid)
        {
            // Drops every entry whose JobId equals the removed id; an id that matches nothing
            // keeps the same entries in a new array.
            ContentModels = ContentModels.Where(x => x.JobId != iid.Id.AsInt()).ToArray();
        }

        #endregion

        #region Properties

        private PrisonModel PrisonModel { get; set; }

        #endregion

        #region Methods
        
        private void UpdateMaxPrisonerLevel()
        {
            // Both values come from PrisonModel on each call, so they follow the prison even when
            // the change comes from outside this page.
            MaxPrisonerLevel = PrisonModel.MaxPrisonerLevel;
            AbilityDisplays = PrisonModel.CapturingAbilityDisplays().ToArray();
        }

        private IEnumerable<CapturedValiantContentModel> ToContentModels(IEnumerable<JobCapturing> jobs)
        {
            // The Select is deferred and builds new models each time it is enumerated, which is
            // why the constructor calls ToArray on the result.
            return jobs.Select(x => new CapturedValiantContentModel(((Job)x).ToItemHolder()));
        }

        internal Task CancelCapturingJobAsync(int jobId)
        {
            // Passes the request to the group model, which cancels it through the game's job
            // model.
            return _groupModel.CancelCapturingJobAsync(jobId);
        }

        #endregion
    }
}
