/*
 * Holds the SystemGift records of a response and exposes them to the serializer as "system_gifts"
 * at index 0. The static constructor registers that field with TypeRepository. Repositories
 * injected through IDependent are stored in _inventories and _masters and forwarded to the array.
 * Because forwarding happens only at injection time, the array should be assigned first.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public class GetSystemGiftsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
        {
                /// <summary>
                /// Written only by the SyncRepository SetRepository, whether or not SystemGifts is
                /// set.
                /// </summary>
                protected SyncRepository _inventories;
                protected MasterRepository _masters;
		
                public SystemGift[] SystemGifts { get; set; }
		
        public GetSystemGiftsResponse()
        {
		}

        public GetSystemGiftsResponse(SystemGift[] systemGifts)
        {
            SystemGifts = systemGifts;
		}

        static GetSystemGiftsResponse()
        {
            // Index 0 here is the one that Get and Set switch on.
            TypeRepository.Register(typeof(GetSystemGiftsResponse),
			new ComplexTypeInfo(typeof(GetSystemGiftsResponse),
				new RecordFieldInfo(typeof(SystemGift[]), "system_gifts", 0, false)		  
			, 308582690, () => new GetSystemGiftsResponse(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return SystemGifts;
		}
			// Unknown indices return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					default:
			// No field is numeric, so every index yields default(Number).
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// Null passes through the cast, and a non-SystemGift[] throws
					// InvalidCastException.
					SystemGifts = (SystemGift[])value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		// Every call is ignored.
		switch(index) {
		}
		}

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
			_inventories = repository;
            // With a null array only the stored reference remains.
            if(SystemGifts != null)
				SystemGifts.SetRepository(repository);
		}

		/// <summary>
		/// Returns the repository stored by the MasterRepository SetRepository, or null before that
		/// call.
		/// </summary>
		private MasterRepository MasterRepository
		{
			get { return _masters; }
		}

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
			_masters = repository;
            // The repository is stored first, so _masters is set even when no array is present.
            if(SystemGifts != null)
				SystemGifts.SetRepository(repository);
		}

		}
}
