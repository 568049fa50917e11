/*
 * Immutable progress snapshot whose SliderValue, fixed at construction, is the first entry's share
 * of all points.
 */
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.ColosseumRankingEvent.Progress
{
    public class UpdateProgress : IColosseumRankingEventProgress
    {
        public UpdateProgress(ColosseumRankingEventProgress[] progresses, bool isFirst, ColosseumRankingEventStatus status, bool isCompleted)
        {
            this.Progress = progresses;
            // Depends on Progress, which is assigned on the line above.
            SliderValue = GetSliderValue();
            IsFirst = isFirst;
            this.Status = status;
            this.IsCompleted = isCompleted;
        }

        public ColosseumRankingEventProgress[] Progress { get; private set; }
        
        public bool IsFirst { get; private set; }
        public float SliderValue { get; private set; }
        public ColosseumRankingEventStatus Status { get; private set; }
        public bool IsCompleted { get; private set; }

        private float GetSliderValue()
        {
            var sum = this.Progress.Sum(x => x.Point);
            // A zero total, including an empty array, gives a neutral 0.5 and avoids dividing by
            // zero; points 30 and 70 give 30 / 100 = 0.3.
            if (sum == 0)
            {
                return 0.5f;
            }
            else
            {
                return (float)this.Progress[0].Point / sum;
            }
        }
    }
}
