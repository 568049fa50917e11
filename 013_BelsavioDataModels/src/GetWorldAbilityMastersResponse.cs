/*
 * Carries an array of WorldAbilityMaster records as field 0 of a record type registered with
 * TypeRepository. Get and Set map index 0 to Masters, and the number accessors cover no field.
 * SetRepository passes a MasterRepository on to the array through the array's own SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetWorldAbilityMastersResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>
	{
		#region Properties

		public Belsavio.DataModels.WorldAbilityMaster[] Masters { get; set; }

		#endregion

		#region Constructors

		public GetWorldAbilityMastersResponse(
			Belsavio.DataModels.WorldAbilityMaster[] masters)
		{
			this.Masters = masters;
		}

		#endregion

		static GetWorldAbilityMastersResponse()
		{
			TypeRepository.Register(typeof(GetWorldAbilityMastersResponse), new ComplexTypeInfo(typeof(GetWorldAbilityMastersResponse), new[]
			{
				new RecordFieldInfo(typeof(Belsavio.DataModels.WorldAbilityMaster[]), "masters", 0, false),
			}, -1523222213, () => new GetWorldAbilityMastersResponse(), null));
		}

		#region IRecordPropertyAccessor

		/// <summary>
		/// Any index other than 0 yields null rather than throwing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Masters;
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
			case 0: this.Masters = (Belsavio.DataModels.WorldAbilityMaster[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}

		#endregion

		#region IDependent

		/// <summary>
		/// Skipped when Masters is null, so the array must be assigned before this call for the
		/// repository to reach it.
		/// </summary>
		void IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
		{
			if (this.Masters != null) this.Masters.SetRepository((repository));
		}

		#endregion
	}
}
