/*
 * Turns a field detail's job list into on-cell visuals: a barrier, postwar smoke or fire, an
 * expedition job image, and its progress view. Each assignment to Detail calls Deactivate first,
 * so the state is rebuilt from scratch every time. Dispose passes disposal on to the progress view
 * and makes later calls return early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Belsavio.DataModels;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    class CellJobView : IDisposable
    {
        Image _jobImage;
		List<Sprite> _jobSprites;
        CellEffector _effector;
        CellJobProgressView _jobProgress;
        bool _disposed;
        CancellationTokenSource _updateCts;

        public CellJobView(Image jobImage, List<Sprite> jobSprites, CellEffector effector, CellJobProgressView jobProgress)
        {
            _jobImage = jobImage;
            _jobSprites = jobSprites;
            _effector = effector;
            _jobProgress = jobProgress;
        }

        public FieldDetail Detail
        {
            set
            {
                if (IsDestroyed())
                {
                    return;
                }

                Deactivate();

                var jobHolder = value as IFieldJob;
                // A detail that is not an IFieldJob counts as having no jobs, and a null Jobs list
                // becomes empty.
                var jobs = jobHolder != null ? jobHolder.Jobs.EmptyIfNull().ToArray() : Enumerable.Empty<Job>().ToArray();

                // ジョブが存在しない場合消去
                if (value == null || value.IsRemovedOnServer || (!jobs.Any(job => IsJobEnable(job)) && !value.IsNoWar))
				{
					// Reached for a null or server-removed detail, or when no job has Progress
					// below 1 and the cell is not IsNoWar. The cell stays cleared.
					return;
				}

                // バリア
                var barrier =
                    jobs.FirstOrDefault(x => x.Discriminator == JobType.CrystalCastleOpenStone);
                // An IsNoWar cell shows the barrier even without a CrystalCastleOpenStone job.
                var showBarrier = barrier != null || value.IsNoWar;
                _effector.SetBarrier(showBarrier);

				// ポストウォー
				var postwar = (JobPostwar) jobs.FirstOrDefault(x => x.Discriminator == JobType.Postwar);
				// When there is no Postwar job, the null passed here removes both fire and smoke.
				_effector.SetPostWar(postwar);

                // エフェクト
                var fieldJob = jobs.FirstOrDefault(x => x.Discriminator == JobType.Expedition);
                if (fieldJob != null)
				{
                    // The relationship's enum value becomes the sprite variation number.
                    var rel = (int) value.Relationship;
                    this.SetCollectionJobImage((int)fieldJob.Discriminator, rel, fieldJob);
                    this._jobProgress.Job = fieldJob;
                }
            }
        }

        /// <summary>
        /// A Progress of 1.0 or more counts as finished.
        /// </summary>
        static bool IsJobEnable(Job job)
        {
            return job != null && job.Progress < 1.0f;
        }

        void SetCollectionJobImage(int imageId, int variationId, Job job)
        {
            if (IsDestroyed())
            {
                return;
            }
            if (_updateCts != null)
            {
                _updateCts.Cancel();
            }
            _updateCts = new CancellationTokenSource();

            // For example, imageId 5 with variation 1 gives "JobType_00501".
            var spriteName = string.Format("JobType_{0:D3}{1:D2}", imageId, variationId);
            _jobImage.SetSprite(_jobSprites, spriteName);
        }

        /// <summary>
        /// Hides the job image and progress and removes the postwar and barrier effects.
        /// Hero-capturing effects stay as they are.
        /// </summary>
        public void Deactivate()
        {
            if (IsDestroyed())
            {
                return;
            }
            _jobImage.gameObject.SetActive(false);
            _jobProgress.Deactivate();
            _effector.SetPostWar(null);
            _effector.SetBarrier(false);
        }

        bool IsDestroyed()
        {
            return this._disposed || this._jobImage == null;
        }

        public void Dispose()
        {
			this._jobProgress.Dispose();
            _disposed = true;
        }
    }
}
