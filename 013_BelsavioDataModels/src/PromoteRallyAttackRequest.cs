/*
 * Carries a target position, a hero ID, an array of soldiers and a duration master ID, exposed by
 * index to the record layer. Indexes 0, 1 and 3 can also be read and written as numbers. The
 * position travels as its packed integer through the Number accessors but as a boxed PositionIndex
 * through Get and Set. Both repository setters pass the repository to the soldier array.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct PromoteRallyAttackRequest :
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>
    {
        /// <summary>攻撃目標座標</summary>
        public PositionIndex Destination { get; set; }

        /// <summary>参加する勇者（指定がなければ参加しない）</summary>
        public int ValiantId { get; set; }

        /// <summary>派遣兵士</summary>
        public Soldier[] SendingSoldiers { get; set; }

        /// <summary>所要時間マスタ</summary>
        public int DurationMasterId { get; set; }

        /// <summary>
        /// 全プロパティを指定するコンストラクタです。
        /// </summary>
        /// <param name="destination">攻撃目標座標</param>
        /// <param name="valiantId">参加する勇者（指定がなければ参加しない）</param>
        /// <param name="sendingSoldiers">派遣兵士</param>
        /// <param name="durationMasterId">所要時間マスタ</param>
        public PromoteRallyAttackRequest(PositionIndex destination, int valiantId, Soldier[] sendingSoldiers, int durationMasterId)
        {
            Destination = destination;
            ValiantId = valiantId;
            SendingSoldiers = sendingSoldiers;
            DurationMasterId = durationMasterId;
        }

        static PromoteRallyAttackRequest()
        {
            // Destination is flagged true along with the two int fields, which is why the Number
            // accessors pack and unpack it. The factory leaves ValiantId and DurationMasterId at
            // 0, SendingSoldiers null, and Destination at packed value 0, meaning X and Y are both
            // 0.
            TypeRepository.Register(typeof(PromoteRallyAttackRequest),
                new ComplexTypeInfo(
                    typeof(PromoteRallyAttackRequest),
                    new[] {
                        new RecordFieldInfo(typeof(PositionIndex), "destination", 0, true),
                        new RecordFieldInfo(typeof(int), "valiant_id", 1, true),
                        new RecordFieldInfo(typeof(Soldier[]), "sending_soldiers", 2, false),
                        new RecordFieldInfo(typeof(int), "duration_master_id", 3, true)
                    }, 1539135156, () => default(PromoteRallyAttackRequest)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Destination;
                case 1:
                    return ValiantId;
                case 2:
                    return SendingSoldiers;
                case 3:
                    return DurationMasterId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Case 0 uses PositionIndex's explicit int operator, which puts X in the upper 16 bits and
        /// Y in the lower 16: new PositionIndex(3, 5) becomes 3 &lt;&lt; 16 | 5 = 196613.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (int)Destination;
                case 1:
                    return ValiantId;
                case 3:
                    return DurationMasterId;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Case 0 unboxes to PositionIndex, so value must be a boxed PositionIndex; a boxed int
        /// throws InvalidCastException, because the explicit int conversion does not apply to
        /// object. A null ValiantId or DurationMasterId also throws.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Destination = (PositionIndex)value;
                    break;
                case 1:
                    ValiantId = (int)value;
                    break;
                case 2:
                    SendingSoldiers = (Soldier[])value;
                    break;
                case 3:
                    DurationMasterId = (int)value;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Case 0 rebuilds the position from the packed int: 196613 gives X = 196613 &gt;&gt; 16 =
        /// 3 and Y = (196613 &lt;&lt; 16) &gt;&gt; 16 = 5.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Destination = (PositionIndex)(int)value;
                    break;
                case 1:
                    ValiantId = (int)value;
                    break;
                case 3:
                    DurationMasterId = (int)value;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Both setters only forward to the soldier array through an extension method and change no
        /// field, so they still work when called on a boxed copy. A null array is skipped.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            SendingSoldiers?.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            SendingSoldiers?.SetRepository(repository);
        }
    }
}
