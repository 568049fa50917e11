/*
 * Carries an array of SkuLineupItem records as a one-field record that TypeRepository knows by the
 * field name "items" at index 0. Constructors copy the items through DeepClone, and the
 * IRecordAccessor methods read and write the same array by that index. Either repository handed in
 * is kept and passed on to the array, but it only reaches the elements present at that moment.
 */
namespace Belsavio.DataModels
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;


    public class GetSkuLineupResponse : IRecordAccessor,
        IDependent<MasterRepository>,
        IDependent<SyncRepository>
    {
        public SkuLineupItem[] Items
        {
            get;
            set;
        }


        public GetSkuLineupResponse() { }

        public GetSkuLineupResponse(IEnumerable<SkuLineupItem> items)
        {
            // A null sequence leaves Items null, while an empty one gives an empty array.
            if (items != null) Items = items.Select(a => a.DeepClone()).ToArray();
        }

        public GetSkuLineupResponse(GetSkuLineupResponse x) : this(x.Items) { }

        static GetSkuLineupResponse()
        {
            TypeRepository.Register(typeof(GetSkuLineupResponse), new ComplexTypeInfo(typeof(GetSkuLineupResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SkuLineupItem[]), "items", 0) }, 1291657491, New, null));
        }

        private static GetSkuLineupResponse New()
        {
            return new GetSkuLineupResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Items;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Items = (SkuLineupItem[])value; break;
            }
        }

        #region IDependents


        protected MasterRepository _masters;
        protected SyncRepository _inventories;


        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // If Items is assigned after this call, its elements do not get the repository unless
            // SetRepository runs again.
            if (Items != null) Items.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Items != null) Items.SetRepository(repository);
        }

        #endregion
    }
}
