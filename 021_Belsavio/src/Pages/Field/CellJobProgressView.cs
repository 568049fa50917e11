/*
 * Shows the progress and remaining time of the local user's own job. An IntervalUpdater
 * subscription refreshes a slider and a text every second. Setting Job replaces any earlier
 * subscription. Dispose ends the subscription and marks the view, so later setters, ticks and
 * Deactivate do nothing.
 */
using UnityEngine.UI;
using UnityEngine;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Timer;
using System.Reactive.Disposables;
using System;

namespace Belsavio.Pages.Field
{
    class CellJobProgressView : IDisposable
    {
        GameObject _jobInfoGroup;
        Slider _jobProgressSlider;
        Text _jobTimeText;
        bool _disposed;
        IDisposable _timerSubscription;

        public CellJobProgressView(GameObject jobInfoGroup, Slider jobProgressSlider, Text jobTimeText)
        {
            _jobInfoGroup = jobInfoGroup;
            _jobProgressSlider = jobProgressSlider;
            _jobTimeText = jobTimeText;
        }

        public Job Job
        {
            set
            {
                // This also catches a destroyed Unity object, since a destroyed GameObject
                // compares equal to null.
                if (IsDestroyed())
                {
                    return;
                }

				if (value.Relationship == UserRelationship.Self)
				{
                    this._jobInfoGroup.SetActive(true);
                    // The previous subscription is disposed first so that only one timer writes to
                    // the slider and text.
                    if (this._timerSubscription != null)
                    {
                        this._timerSubscription.Dispose();
                    }
                    this._timerSubscription = IntervalUpdater.Start( () =>
						{
		                    // The check runs again on every tick because the view may be disposed
		                    // or destroyed between ticks.
		                    if (!IsDestroyed())
							{
	                            // Progress and RemainderTime are read from the Job object on each
	                            // tick rather than cached at assignment.
	                            _jobProgressSlider.value = value.Progress;
	                            _jobTimeText.text = value.RemainderTime.Format();
							}
						}, TimeSpan.FromSeconds(1), ErrorHandlingMethod.End, true);
				}
                else
                {
                    this._jobInfoGroup.SetActive(false);
                }
            }
        }

        bool IsDestroyed()
        {
            return this._disposed || this._jobInfoGroup == null;
        }

        public void Deactivate()
        {
            if (IsDestroyed())
            {
                return;
            }

            this._jobInfoGroup.SetActive(false);
        }

        public void Dispose()
        {
            if (this._timerSubscription != null)
            {
                this._timerSubscription.Dispose();
            }
			
            this._disposed = true;
        }
    }
}
