/*
 * Keeps a list of JobContentModel rows for repository jobs that match a filter, and exposes the
 * rows to show, the total count and an expand flag. The constructor subscribes to inventory
 * additions, which are filtered, and to removals, then fills the list from the current items. Each
 * add or remove raises Jobs, JobCount and Expand so bound views refresh. Jobs is recomputed on
 * every read: it drops jobs with one second or less left, orders the rest, and cuts to 2 rows when
 * collapsed or 8 when expanded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.Models;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Common.Job;
using System.Reactive.Linq;
using WelneLio.Inventories;
using LibMrs;
using I2.Loc;
using UniRx;
using WelneLio.UI.Controls;
    
namespace Belsavio.Common.Job
{
    using Job = Belsavio.DataModels.Job;
    public class JobLayoutViewModel : DisposeOnDetachingBindableBase
    {
        public const int CollapseDisplayCount = 2;
        public const int ExpandDisplayCount = 8;
        private bool _expand;
        /// <summary>
        /// Holds every matching row. The Jobs getter trims and orders them, while JobCount counts
        /// all of them, including rows whose timers have run out.
        /// </summary>
        public ObservableCollection<global::Belsavio.Models.JobContentModel> _jobs = new ObservableCollection<global::Belsavio.Models.JobContentModel>();

        /// <summary>
        /// Uses DefaultPredicate and allows shortening items.
        /// </summary>
        public JobLayoutViewModel(JobModel model, bool canCancel)
            : this (model, DefaultPredicate, canCancel, true)
        {
        }

        /// <summary>
        /// Keeps only jobs whose Discriminator equals the given type.
        /// </summary>
        public JobLayoutViewModel(JobModel model, JobType type, bool canCancel)
            : this(model, x => x.Discriminator == type, canCancel, true)
        {
        }

        public JobLayoutViewModel(JobModel model, Func<Job, bool> predicate, bool canCancel, bool canUseShortingItem)
        {
            var inventory = model.Repository.Jobs; 

            // Only added jobs that pass the predicate become rows.
            Disposables.Add(inventory.ItemAdded().Where(predicate).Subscribe(x =>
                AddJobContent(model, x, canCancel, canUseShortingItem)
            )); 

            // Removals are not filtered, because RemoveJobContent ignores ids that have no row.
            Disposables.Add(inventory.ItemRemoved().Subscribe(x => 
                RemoveJobContent(x.Id)
            )); 

            // Runs after the subscriptions are set up, creating rows for jobs already in the
            // inventory.
            Reset(model, predicate, canCancel, canUseShortingItem);
        }

        public IEnumerable<global::Belsavio.Models.JobContentModel> Jobs
        {
            get
            {
                // The (int) cast truncates, so a job with 1.9 seconds left reads as 1 and is
                // hidden. The surviving rows are ordered by GetJobOrder, highest first, before the
                // cut.
                return _jobs.Where(x => x.Job != null && (int)x.Job.RemainderTime.TotalSeconds > 1)
                    .OrderByDescending(x => GetJobOrder(x.Job))
                    .Take(Expand ? ExpandDisplayCount : CollapseDisplayCount)
                    .ToArray();
            }
        }

        private void Reset(JobModel model, Func<Job, bool> predicate, bool canCancel, bool canUseShortingItem)
        {
            // Clearing first means a second call rebuilds the list instead of duplicating rows.
            _jobs.Clear();

            var jobs = model.Repository.Jobs.Items.Where(predicate);

            foreach (var x in jobs)
            {
                AddJobContent(model, x, canCancel, canUseShortingItem);
            }
        }

        private void AddJobContent(JobModel model, Job job, bool canCancel, bool canUseShortingItem)
        {
            var content = new global::Belsavio.Models.JobContentModel(model, job, canCancel, canUseShortingItem);
            // New rows adopt the current expand state so they match the existing rows.
            content.DetailVisible = Expand;
            _jobs.Add(content);

            // Expand is raised as well so the layout control re-evaluates overflow with the new
            // count.
            OnPropertyChanged("Jobs");
            OnPropertyChanged("JobCount");
            OnPropertyChanged("Expand");
        }

        private void RemoveJobContent(int jobId)
        {
            // Rows whose Job is null are skipped even if their Id matches.
            var job = _jobs.FirstOrDefault(x => x.Job != null && x.Id == jobId);

            if (job != null)
            {
                _jobs.Remove(job);

                OnPropertyChanged("Jobs");
                OnPropertyChanged("JobCount");
                OnPropertyChanged("Expand");
            }
        }

        public int JobCount
        {
            get { return _jobs.Count(); }
        }

        public bool Expand
        {
            get { return _expand; }
            set
            {
                // Work happens only when SetProperty reports a change, so setting the same value
                // again does nothing.
                if (SetProperty(ref _expand, value))
                {
                    foreach (var x in _jobs)
                    {
                        // Every row's DetailVisible follows Expand, which toggles the detail areas
                        // in the indicator views.
                        x.DetailVisible = _expand;
                    }

                    OnPropertyChanged("Jobs");
                }
            }
        }

        private static bool DefaultPredicate(Job job)
        {
            var notProgress = job.Discriminator != JobType.EmptyLandProgress;
            var notCombat = job.Discriminator != JobType.Combat;
            var notConstruction = job.Discriminator != JobType.Construction;
            var notApplication = job.Discriminator != JobType.Application;
            var notMonsterSubjugation = job.Discriminator != JobType.MonsterSubjugation;
            var notInstallation = job.Discriminator != JobType.ConstructBattleObject;

            // Jobs with one second or less left, after truncation, are rejected on arrival in
            // addition to the excluded job types.
            var timer = (int)job.RemainderTime.TotalSeconds > 1;
            var notAutoCombat = job.Discriminator != JobType.AutoCombat;
            return notProgress && notCombat && notConstruction && notApplication && notMonsterSubjugation && timer && notInstallation && notAutoCombat;
        }

        private static long GetJobOrder(global::Belsavio.DataModels.Job job)
        {
            // A job without any shortening ability gets long.MaxValue and leads the descending
            // order. Between two shortenable jobs, the later StartDate has more ticks and comes
            // first.
            if (job.ShorteningAbility == global::Belsavio.DataModels.JobShorteningAbility.None)
                return long.MaxValue;

            return job.StartDate.Ticks;
        }
    }
}
