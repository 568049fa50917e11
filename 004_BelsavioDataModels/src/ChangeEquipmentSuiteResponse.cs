/*
 * Carries the result of an equipment change as three optional sync differences: resources,
 * valiants and quest rewards. The static constructor registers the field layout with
 * TypeRepository, so a generic record layer can create an instance through New and read or write
 * each field by index through IRecordAccessor. The two SetRepository methods pass the master and
 * sync repositories down to whichever difference objects are present, so they should run after the
 * fields are filled. Items then flattens the present differences into SyncDifferenceItem entries
 * for anything consuming ISyncDifferenceResponse.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 装備変更レスポンス
    /// </summary>
    public class ChangeEquipmentSuiteResponse
    : IRecordAccessor
    , IDependent<MasterRepository>
    , IDependent<SyncRepository>
    , ISyncDifferenceResponse
    {
        /// <summary>
        /// マスターレポジトリ
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// インベントリレポジトリ
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// リソース
        /// </summary>
        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        /// <summary>
        /// バリアント
        /// </summary>
        public SyncDifference<Valiant> Valiants { get; set; }
        /// <summary>
        /// クエスト報酬
        /// </summary>
        public SyncDifferences QuestRewards { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeEquipmentSuiteResponse()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="resources">リソース</param>
        /// <param name="valiants">バリアント</param>
        /// <param name="questRewards">クエスト報酬</param>
        public ChangeEquipmentSuiteResponse(SyncDifference<RecoverableValueSet> resources, SyncDifference<Valiant> valiants, SyncDifferences questRewards)
        {
            // Each property holds the object that DeepClone returns, not the argument itself. A
            // null argument leaves its property null, and the repository methods and Items treat a
            // null property as absent.
            if (resources != null) this.Resources = (SyncDifference<RecoverableValueSet>)resources.DeepClone();
            if (valiants != null) this.Valiants = (SyncDifference<Valiant>)valiants.DeepClone();
            if (questRewards != null) this.QuestRewards = (SyncDifferences)questRewards.DeepClone();
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public ChangeEquipmentSuiteResponse(ChangeEquipmentSuiteResponse x)
        : this(x.Resources, x.Valiants, x.QuestRewards)
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so
        /// TypeRepository only learns about this type after something touches it. The indices here
        /// must match the cases in Get and Set: 0 is resources, 1 is valiants and 2 is
        /// quest_rewards.
        /// </summary>
        static ChangeEquipmentSuiteResponse()
        {
            TypeRepository.Register(
                typeof(ChangeEquipmentSuiteResponse),
                new ComplexTypeInfo(
                    typeof(ChangeEquipmentSuiteResponse),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 0),
                        new RecordFieldInfo(typeof(SyncDifference<Valiant>), "valiants", 1),
                        new RecordFieldInfo(typeof(SyncDifferences), "quest_rewards", 2),
                    },
                    0x018a2775,
                    New,
                    null
                )
            );
        }

        /// <summary>
        /// Factory passed to ComplexTypeInfo, letting the record layer create an empty instance
        /// with all three properties null before filling them through Set.
        /// </summary>
        static ChangeEquipmentSuiteResponse New() => new ChangeEquipmentSuiteResponse();

        object IRecordAccessor.Get(int index)
        {
            // An unknown index returns null rather than throwing, which is the same result as a
            // field that is unset.
            switch(index)
            {
                case 0:
                    return Resources;
                case 1:
                    return Valiants;
                case 2:
                    return QuestRewards;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Each case casts the value to its property's type, so a value of the wrong type
            // throws InvalidCastException. An index outside 0 to 2 is silently ignored.
            switch(index)
            {
                case 0:
                    Resources = (SyncDifference<RecoverableValueSet>)value;
                    break;
                case 1:
                    Valiants = (SyncDifference<Valiant>)value;
                    break;
                case 2:
                    QuestRewards = (SyncDifferences)value;
                    break;
            }
        }

        /// <summary>
        /// Forwards the master repository only to Valiants and QuestRewards; Resources receives
        /// only the sync repository. A property assigned after this call does not receive the
        /// repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Valiants != null) this.Valiants.SetRepository(repository);
            if (this.QuestRewards != null) this.QuestRewards.SetRepository(repository);
        }

        /// <summary>
        /// Unlike the master repository, the sync repository goes to all three properties that are
        /// non-null.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Resources != null) this.Resources.SetRepository(repository);
            if (this.Valiants != null) this.Valiants.SetRepository(repository);
            if (this.QuestRewards != null) this.QuestRewards.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            // This is an iterator, so the properties are read when the sequence is enumerated, not
            // when Items is fetched.
            get 
            {
                if(Resources != null)
                {
                    yield return new SyncDifferenceItem("Resources", Resources);
                }
                if(Valiants != null)
                {
                    yield return new SyncDifferenceItem("Valiants", Valiants);
                }
                // QuestRewards is not added as a single entry; its own items are yielded in its
                // place. For example, with Resources set, Valiants null and QuestRewards holding
                // two items, enumeration gives three entries: Resources, then the two reward
                // items.
                if(QuestRewards != null) foreach(var x in ((ISyncDifferenceResponse)QuestRewards).Items)
                {
                    yield return x;
                }
            }
        }
    }
}
