/*
 * Keeps the watchtower's list of enemy marches current. The constructor subscribes to the job
 * collection: added jobs that are marches from other users are appended, and removed jobs are
 * dropped by id. It then seeds ContentModels from the job repository's enemy info. Each change
 * assigns the array through SetProperty, which raises the ContentModels notification the view
 * listens for. Both subscriptions go into Disposables.
 */
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.Pages.Watchtower
{
    public class WatchtowerViewModel : DisposeOnDetachingBindableBase
    {
        private WatchtowerContentModel[] _contentModels;
        private readonly JobModel _jobModel;

        public WatchtowerViewModel(JobModel jobModel, DataModels.BuildingRepository repo)
        {
            _jobModel = jobModel;
            BuildingRepository = repo;

            this.Disposables.Add(jobModel.Repository.Jobs
                .ItemAdded()
                .Where(x => x.Discriminator == DataModels.JobType.March && x.Relationship == DataModels.UserRelationship.Other)
                .Subscribe(job => AddToContentModel((DataModels.JobMarch)job)));

            this.Disposables.Add(jobModel.Repository.Jobs
                .ItemRemoved()
                .Subscribe(id => RemoveToContentModel(id)));

            DataModels.EnemyInfo enemyInfo = JobRepository.EnemyInfo;
            // ToArray forces the lazy iterator, so each seed entry is built once here.
            this.ContentModels = ToContentModels(enemyInfo.Jobs).ToArray();
        }

        public WatchtowerContentModel[] ContentModels
        {
            get
            {
                return _contentModels;
            }

            private set
            {
                this.SetProperty(ref _contentModels, value);
            }
        }

        public DataModels.JobRepository JobRepository
        {
            get
            {
                return _jobModel.Repository;
            }
        }

        public DataModels.BuildingRepository BuildingRepository { get; private set; }

        private void AddToContentModel(DataModels.JobMarch job)
        {
            InventoryItemHolder<DataModels.Job> item = job.ToItemHolder();
            // A march with no item holder is skipped.
            if (item == null)
            {
                return;
            }

            var content = new WatchtowerContentModel(item, this.BuildingRepository.CityAbility.WatchtowerAbility);
            // Example: with two entries shown, an added march makes a three-entry array.
            this.ContentModels = this.ContentModels.ArrayConcat(content);
        }

        private void RemoveToContentModel(IIdentifiable iid)
        {
            // Every entry whose JobId matches the removed id is dropped. Example: ids 4, 7, 4 with
            // 4 removed leaves just 7.
            this.ContentModels = this.ContentModels.Where(x => x.JobId != iid.Id).ToArray();
        }

        private IEnumerable<WatchtowerContentModel> ToContentModels(IEnumerable<DataModels.JobMarch> jobs)
        {
            foreach (var job in jobs)
            {
                // Lazy: entries are created only when the caller enumerates, here through ToArray
                // in the constructor.
                yield return new WatchtowerContentModel(job.ToItemHolder(), this.BuildingRepository.CityAbility.WatchtowerAbility);
            }
        }
    }
}
