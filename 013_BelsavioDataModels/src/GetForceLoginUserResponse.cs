/*
 * Wraps an array of User as a serializable record and hands that array the two repositories it
 * depends on. Index 0 is the only field, reached through Get and Set. The number accessors have no
 * cases, so GetNumber always returns default(Number) and SetNumber does nothing. Each
 * SetRepository call stores its repository and forwards it to Users.
 */
using System;

using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class GetForceLoginUserResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		
		public User[] Users { get; set; }
		
		public GetForceLoginUserResponse( ) {}
		public GetForceLoginUserResponse( User[] users )
		{
			this.Users = users;
		}
		
		static GetForceLoginUserResponse()
		{
			TypeRepository.Register( typeof( GetForceLoginUserResponse ), new ComplexTypeInfo( typeof( GetForceLoginUserResponse ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( User[] ), "users", 0, false ) }, 1079007063, () => new GetForceLoginUserResponse(), null ) );
		}
		
		object IRecordAccessor.Get( Int32 index )
		{
			switch( index ) {
				case 0: return Users;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber( Int32 index )
		{
			switch( index ) {
			}
			return default( Number );
		}
		
		void IRecordAccessor.Set( Int32 index, Object value )
		{
			switch( index ) {
				case 0: Users = (User[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber( Int32 index, Number value )
		{
			switch( index ) {
			}
		}
		
		void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
		{
			this._inventories = repository;
			// The repository is forwarded only if Users is already set. Assigning Users afterwards
			// does not pass the stored repository on, so set the repositories after the array is
			// filled.
			if( this.Users != null ) this.Users.SetRepository( repository );
		}
		private MasterRepository MasterRepository
		{
            get { return this._masters; }
        }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// The same rule as for the sync repository applies here: a null Users array receives
			// nothing.
			if( this.Users != null ) this.Users.SetRepository( repository );
		}
	}
}
