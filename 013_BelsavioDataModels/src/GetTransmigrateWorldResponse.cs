/*
 * Response record wrapping one World, "world" at index 0, that the serializer reads and writes by
 * index. Injected SyncRepository and MasterRepository instances are forwarded to the World if one
 * is present and are not stored.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetTransmigrateWorldResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
        {
		
                public World World { get; set; }
		
        public GetTransmigrateWorldResponse(World world)
        {
            World = world;
		}

        static GetTransmigrateWorldResponse()
        {
            // The single field is given as an explicit RecordFieldInfo array rather than as a
            // separate argument; its index 0 matches Get and Set.
            TypeRepository.Register(typeof(GetTransmigrateWorldResponse),
			new ComplexTypeInfo(typeof(GetTransmigrateWorldResponse), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(World), "world", 0, false)		  
			}, -710771172, () => new GetTransmigrateWorldResponse(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return World;
		}
			// Unknown indices return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					default:
			// World has no numeric form, so every index yields default(Number).
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// The cast throws when the value is not a World.
					World = (World)value; 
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
            // With no World the repository is dropped, so a World assigned later does not receive
            // it.
            if(World != null)
				World.SetRepository(repository);
		}

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Follows the same rule as the SyncRepository path: forwarding happens only when a
            // World is present.
            if(World != null)
				World.SetRepository(repository);
		}

		}
}
