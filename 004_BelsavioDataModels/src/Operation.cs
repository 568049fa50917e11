/*
 * Wraps either an inventory-held job or a reinforcement as one operation view with soldiers,
 * destination, type and ValiantInfo, so callers can treat both alike. Each constructor pulls those
 * values out of its source and passes them through OperationInternal. Whether JobId and Job or
 * ReinforcementId and Reinforcement are non-null tells the two cases apart. Only the job form can
 * signal changes, through Changed.
 */
#pragma warning disable 108,114
using GeneratedCommon;
using GeneratedCommon.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.DataModels
{
    public class Operation
    {
        IEnumerable<Soldier> _soldiers;

        Position _destination;
        WelneLio.Inventories.InventoryItemHolder<Job> _job = null;
        Reinforcement _reinforcement = null;
    
        public Operation(WelneLio.Inventories.InventoryItemHolder<Job> job)
        {
            _job = job;
            var j = _job.Item;
            // Job reads _job.Item, so this is the id of j. JobId is fixed at construction and
            // stays null for reinforcement operations.
            JobId = Job.Id;
            // March jobs report soldiers through GetTotalSoldiers, while collection and
            // rally-preparation jobs expose a Soldiers property; any other discriminator throws.
            switch (j.Discriminator)
            {
                case JobType.March:
                    var jm = (JobMarch)j;
                    OperationInternal(jm.ValiantInfo, jm.GetTotalSoldiers(), jm.Destination, jm.OperationType);
                    break;
                case JobType.Collection:
                    var jc = (JobCollection)j;
                    OperationInternal(jc.ValiantInfo, jc.Soldiers, jc.Destination, jc.OperationType);
                    break;
                case JobType.RallyPreparation:
                    var jr = (JobRallyPreparation)j;
                    OperationInternal(jr.ValiantInfo, jr.Soldiers, jr.Destination, jr.OperationType);
                    break;
                default:
                    throw new Exception("ここに来るはずない");
            }
        }

        public Operation(Reinforcement reinforcement)
        {
            _reinforcement = reinforcement;
            // Only sent reinforcements carry a position, and every other kind yields a null
            // destination. Reinforcements pass no ValiantInfo, and the type is always
            // OnReinforcement.
            var d = reinforcement.Discriminator == ReinforcementType.Sent ? ((ReinforcementSent)reinforcement).Position : (PositionIndex)null;
            OperationInternal(null, reinforcement.Soldiers, d, OperationType.OnReinforcement);
        }


        /// <summary>
        /// A null valiantInfo or soldiers leaves Valiant and Soldiers at their current value, which
        /// is null right after construction. Destination and type are always overwritten, even with
        /// null.
        /// </summary>
        void OperationInternal(ValiantInfo valiantInfo, IEnumerable<Soldier> soldiers, Position destination, OperationType type)
        {
            if (valiantInfo != null)
            {
                Valiant = valiantInfo;
            }
            if (soldiers != null)
            {
                Soldiers = soldiers;
            }

            Destination = destination;
            Type = type;
        }

        public ValiantInfo Valiant { get; private set; } = null;

        /// <summary>
        /// 兵士
        /// </summary>
        public IEnumerable<Soldier> Soldiers
        {
            get { return _soldiers; }
            private set { _soldiers = value; }
        }

        /// <summary>
        /// 兵士の数量
        /// </summary>
        public long SoldierQuantity {
            get {
                // Recomputed on every read by enumerating the soldiers again; for example, entries
                // with Quantity 3 and 5 give 8, and a null collection gives 0.
                return _soldiers == null ? 0 : _soldiers.Select(x => x.Quantity).Sum();
            }
        }

        /// <summary>
        /// 行軍の種類
        /// </summary>
        public MarchType MarchType { get; }

        /// <summary>
        /// 目的地
        /// </summary>
        public Position Destination
        {
            get { return _destination; }
            private set { _destination = value; }
        }

        /// <summary>
        /// 作戦の種類
        /// </summary>
        public OperationType Type { get; private set; }

        /// <summary>
        /// ジョブ（出陣ジョブの場合
        /// </summary>
        public int? JobId { get; }
        /// <summary>
        /// 増援ID（増援作戦の場合
        /// </summary>
        public int? ReinforcementId
        {
            get { return (_reinforcement == null) ? (int?)null : _reinforcement.Id; }
        }

        /// <summary>
        /// ジョブ（出陣ジョブの場合
        /// </summary>
        public Job Job
        {
            get { return _job == null ? null : _job.Item; }
        }


        /// <summary>
        /// ジョブが変更されたら通知するI/F
        /// </summary>
        public IObservable<Null> Changed
        {
            get
            {
                // Each change of the job holder is projected to Null.Object, dropping the payload.
                // Without a job, as in reinforcement operations, an empty observable is returned,
                // which completes at once without emitting.
                return _job?.Changed.Select(_ => Null.Object) ?? System.Reactive.Linq.Observable.Empty<Null>();
            }
        }

        /// <summary>
        /// 増援（増援作戦の場合
        /// </summary>
        public Reinforcement Reinforcement
        {
           get { return _reinforcement; }
        }
    }
}
