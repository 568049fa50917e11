/*
 * Carries the result of a hero change as an array of valiant sync differences, registered with
 * TypeRepository under the single field valiants. The record layer creates an instance through New
 * and fills the array through Set. The SetRepository methods then hand the master and sync
 * repositories to the array. Items exposes the whole array as one SyncDifferenceItem.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ヒーロー変更レスポンス
    /// </summary>
    public class ChangeHeroResponse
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
        /// バリアント
        /// </summary>
        public SyncDifference<Valiant>[] Valiants { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeHeroResponse()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="valiants">バリアント</param>
        public ChangeHeroResponse(IEnumerable<SyncDifference<Valiant>> valiants)
        {
            // ToArray builds the array immediately, with each element replaced by what its
            // DeepClone returns. A null element throws NullReferenceException, while a null
            // sequence leaves Valiants null. The copy constructor depends on this by passing the
            // source array in as the sequence.
            if (valiants != null) this.Valiants = valiants.Select(a => (SyncDifference<Valiant>)a.DeepClone()).ToArray();
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public ChangeHeroResponse(ChangeHeroResponse x)
        : this(x.Valiants)
        {
        }

        /// <summary>
        /// The field index 0 here must match the cases in Get and Set.
        /// </summary>
        static ChangeHeroResponse()
        {
            TypeRepository.Register(
                typeof(ChangeHeroResponse),
                new ComplexTypeInfo(
                    typeof(ChangeHeroResponse),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(SyncDifference<Valiant>[]), "valiants", 0),
                    },
                    -0x29a0849a,
                    New,
                    null
                )
            );
        }

        static ChangeHeroResponse New() => new ChangeHeroResponse();

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return Valiants;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // The value must be a SyncDifference<Valiant>[] or null; any other type throws
                    // InvalidCastException.
                    Valiants = (SyncDifference<Valiant>[])value;
                    break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository is forwarded only when the array is non-null, so a response with no
            // valiants just keeps the field.
            if (this.Valiants != null) this.Valiants.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Takes the same route as the master repository: the field is stored, and the array
            // receives the repository only when it is present.
            if (this.Valiants != null) this.Valiants.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get 
            {
                if(Valiants != null)
                {
                    // The array is yielded as one entry named Valiants, not one entry per element,
                    // so an empty array still produces a single item.
                    yield return new SyncDifferenceItem("Valiants", Valiants);
                }
            }
        }
    }
}
