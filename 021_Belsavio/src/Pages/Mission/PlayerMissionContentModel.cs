/*
 * Wraps one player mission's progress for display, reading title, points, required points and
 * first reward from it, and measuring time left against the server time from SyncTime.
 */
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using System;
using System.Linq;
using System.Reactive.Linq;
using Belsavio.DataModels;
using Belsavio.Dialog;

namespace Belsavio.Pages.Mission{
    public class PlayerMissionContentModel
    {
        SyncTime _syncTime;

        public PlayerMissionProgress Progress { get; private set; }

        /// <summary>
        /// Throws if the mission has no rewards, since First needs at least one element.
        /// </summary>
        public RewardPlan Reward{ get{ return this.Progress.Info.Rewards.First(); } }
        
        public int Type{ get{ return this.Progress.Type; } }
        
        public string TagLabel{ get{ return this.Progress.Name; } }
        
        public string Description{ get{ return this.Progress.Info.Title; } }

        public long Point{ get{ return this.Progress.Point; } }

        public long RequiredPoint{ get{ return this.Progress.Info.Completion.RequiredPoint; } }

        public TimeSpan RemainderTime
        {
            get
            {
                var remainder = this.Progress.EndDate - this._syncTime.CurrentServerTime;
                // Clamped at zero: with EndDate 10:00 and server time 10:05 the difference is
                // minus five minutes, so Zero is returned.
                return remainder > TimeSpan.Zero ? remainder : TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Only IsCompleted and IsCollected tolerate a null Progress, returning false; the other
        /// properties read Progress directly.
        /// </summary>
        public bool IsCompleted { get {  return this.Progress == null ? false : this.Progress.IsCompleted; } }

        public bool IsCollected { get { return this.Progress == null ? false : this.Progress.IsCollected; } }

        public PlayerMissionContentModel(PlayerMissionProgress progress, SyncTime syncTime)
        {
            this.Progress = progress;
            this._syncTime = syncTime;
        }

    }
}
