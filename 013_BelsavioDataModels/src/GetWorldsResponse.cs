/*
 * Carries an array of World records as field 0 of a record type registered with TypeRepository.
 * Get and Set map index 0 to Worlds, and the number accessors cover no field. The struct accepts
 * both a SyncRepository and a MasterRepository and forwards each unchanged to the array, keeping
 * neither itself. The array must therefore be assigned before either call.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public struct GetWorldsResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<Belsavio.DataModels.SyncRepository>, GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>
	{
		#region Properties

		public Belsavio.DataModels.World[] Worlds { get; set; }

		#endregion

		#region Constructors

		public GetWorldsResponse(
			Belsavio.DataModels.World[] worlds)
		{
			this.Worlds = worlds;
		}

		#endregion

		static GetWorldsResponse()
		{
			// The factory produces a struct whose Worlds stays null until Set or the constructor
			// fills it.
			TypeRepository.Register(typeof(GetWorldsResponse), new ComplexTypeInfo(typeof(GetWorldsResponse), new[]
			{
				new RecordFieldInfo(typeof(Belsavio.DataModels.World[]), "worlds", 0, false),
			}, -1949208911, () => new GetWorldsResponse(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Worlds;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Worlds = (Belsavio.DataModels.World[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}

		/// <summary>
		/// Stores nothing itself, and a null Worlds makes the call a no-op.
		/// </summary>
		void IDependent<Belsavio.DataModels.SyncRepository>.SetRepository(Belsavio.DataModels.SyncRepository repository)
		{
			if(this.Worlds != null) this.Worlds.SetRepository((repository));
		}
		void IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
		{
			if(this.Worlds != null) this.Worlds.SetRepository((repository));
		}
		#endregion
	}
}
