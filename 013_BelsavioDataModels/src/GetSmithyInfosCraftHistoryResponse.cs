/*
 * Holds the SmithyInfo records of a craft-history response and lets the GeneratedCommon serializer
 * read and write them by field index. The static constructor registers one field, "smithy_infos"
 * at index 0, with TypeRepository, and the explicit IRecordAccessor methods read and write that
 * slot. SyncRepository and MasterRepository instances given through IDependent are stored in
 * fields and forwarded to the array. The array should therefore be assigned before the
 * repositories are injected, or it never receives them.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public class GetSmithyInfosCraftHistoryResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
        {
                /// <summary>
                /// Set only by the SyncRepository SetRepository, even when SmithyInfos is null.
                /// </summary>
                protected SyncRepository _inventories;
                protected MasterRepository _masters;
		
                public SmithyInfo[] SmithyInfos { get; set; }
		
        public GetSmithyInfosCraftHistoryResponse()
        {
		}

        public GetSmithyInfosCraftHistoryResponse(SmithyInfo[] smithyInfos)
        {
            SmithyInfos = smithyInfos;
		}

        static GetSmithyInfosCraftHistoryResponse()
        {
            // Runs once per type under C# static-constructor rules. The index 0 given here is the
            // one that Get and Set switch on.
            TypeRepository.Register(typeof(GetSmithyInfosCraftHistoryResponse),
			new ComplexTypeInfo(typeof(GetSmithyInfosCraftHistoryResponse),
				new RecordFieldInfo(typeof(SmithyInfo[]), "smithy_infos", 0, false)		  
			, -436943201, () => new GetSmithyInfosCraftHistoryResponse(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return SmithyInfos;
		}
			return null;
		}

		/// <summary>
		/// No field has a numeric form, so every index yields default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					default:
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					SmithyInfos = (SmithyInfo[])value; 
					break;
		}
		}

		/// <summary>
		/// No numeric fields exist, so every call is ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		switch(index) {
		}
		}

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
			_inventories = repository;
            // With a null array only the stored reference is kept; an array assigned later does
            // not receive this repository.
            if(SmithyInfos != null)
				SmithyInfos.SetRepository(repository);
		}

		/// <summary>
		/// Reads back whatever the MasterRepository SetRepository last stored, or null before that.
		/// </summary>
		private MasterRepository MasterRepository
		{
			get { return _masters; }
		}

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
			_masters = repository;
            if(SmithyInfos != null)
				SmithyInfos.SetRepository(repository);
		}

		}
}
