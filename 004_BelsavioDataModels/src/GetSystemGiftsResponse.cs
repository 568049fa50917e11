/*
 * Carries an array of SystemGift records as a one-field record registered with TypeRepository
 * under "system_gifts" at index 0. Constructors fill the array with DeepClone copies, and the
 * IRecordAccessor methods expose the array by index. A MasterRepository or SyncRepository handed
 * in is stored in its own field and forwarded to the array.
 */
namespace Belsavio.DataModels
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;


    public class GetSystemGiftsResponse : IRecordAccessor,
        IDependent<MasterRepository>,
        IDependent<SyncRepository>
    {
        public SystemGift[] SystemGifts
        {
            get;
            set;
        }


        public GetSystemGiftsResponse() { }

        public GetSystemGiftsResponse(IEnumerable<SystemGift> systemGifts)
        {
            // Null input leaves SystemGifts null, while an empty sequence gives a zero-length
            // array.
            if (systemGifts != null) SystemGifts = systemGifts.Select(a => a.DeepClone()).ToArray();
        }

        public GetSystemGiftsResponse(GetSystemGiftsResponse x) : this(x.SystemGifts) { }

        static GetSystemGiftsResponse()
        {
            TypeRepository.Register(typeof(GetSystemGiftsResponse), new ComplexTypeInfo(typeof(GetSystemGiftsResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SystemGift[]), "system_gifts", 0) }, -1488582354, New, null));
        }

        private static GetSystemGiftsResponse New()
        {
            return new GetSystemGiftsResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return SystemGifts;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Replaces the array reference without cloning, and null clears it.
                case 0: SystemGifts = (SystemGift[])value; break;
            }
        }

        #region IDependents


        protected MasterRepository _masters;
        protected SyncRepository _inventories;


        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (SystemGifts != null) SystemGifts.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // The forward only happens when SystemGifts is set, so an array assigned later needs
            // SetRepository called again.
            if (SystemGifts != null) SystemGifts.SetRepository(repository);
        }

        #endregion
    }
}
