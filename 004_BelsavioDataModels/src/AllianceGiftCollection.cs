/*
 * Groups alliance gifts into two arrays, one of gifts that can still be received and one of gifts
 * already received, registered as record fields 0 and 1. Repositories handed to the collection
 * through either SetRepository are stored and passed on to both arrays, which lets each
 * AllianceGift resolve master data and server time.
 */
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.Collections;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 同盟ギフトコレクション
    /// </summary>
    public class AllianceGiftCollection : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 受取可能な同盟ギフト
        /// </summary>
        public AllianceGift[] Items { get; set; }

        /// <summary>
        /// 受取済みの同盟ギフト
        /// </summary>
        public AllianceGift[] OpenedItems { get; set; }

        public AllianceGiftCollection() { }

        /// <summary>
        /// A null argument leaves its array null; otherwise each gift is passed through DeepClone
        /// into a new array.
        /// </summary>
        public AllianceGiftCollection(IEnumerable<AllianceGift> items, IEnumerable<AllianceGift> openedItems)
        {
            if (items != null) Items = items.Select(a => a.DeepClone()).ToArray();
            if (openedItems != null) OpenedItems = openedItems.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Builds from another collection's arrays through the main constructor.
        /// </summary>
        public AllianceGiftCollection(AllianceGiftCollection x) :
            this(x.Items, x.OpenedItems)
        { }

        static AllianceGiftCollection()
        {
            // Field order here must match the Get and Set indexes below.
            TypeRepository.Register(typeof(AllianceGiftCollection), new ComplexTypeInfo(typeof(AllianceGiftCollection), new[]{new RecordFieldInfo(typeof(AllianceGift[]),	"items", 0)	, new RecordFieldInfo(typeof(AllianceGift[]),	"opened_items", 1)	}
, -1825403299, New, null));
        }
        private static AllianceGiftCollection New()
        {
            return new AllianceGiftCollection();
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            // Any index other than 0 or 1 returns null.
            switch (index)
            {
                case 0:
                    return Items;
                case 1:
                    return OpenedItems;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unknown indexes are ignored. A value of the wrong type throws InvalidCastException,
            // while null simply clears the array.
            switch (index)
            {
                case 0:
                    Items = (AllianceGift[])value;
                    break;
                case 1:
                    OpenedItems = (AllianceGift[])value;
                    break;
            }
        }

        #endregion
        #region IDependent<MasterRepository>

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only gifts already in the arrays at this point are given the repository; arrays
            // assigned later through Set are not reached by this call.
            if (Items != null) Items.SetRepository(repository);
            if (OpenedItems != null) OpenedItems.SetRepository(repository);
        }

        #endregion
        #region IDependent<SyncRepository>

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Each gift reads IsExpired and RemainderTime through the sync repository passed on
            // here.
            if (Items != null) Items.SetRepository(repository);
            if (OpenedItems != null) OpenedItems.SetRepository(repository);
        }

        #endregion
    }
}
