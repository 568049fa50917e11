/*
 * Carries an array of VipRankMaster records as field 0 of a record type registered with
 * TypeRepository, so the serialization layer can create it and fill it by index. The static
 * constructor registers the field table and a factory. Get and Set map index 0 to Masters, and the
 * number accessors cover no field. SetRepository hands a MasterRepository on to that array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetVipRankMastersResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>
	{
		#region Properties

		public Belsavio.DataModels.VipRankMaster[] Masters { get; set; }

		#endregion

		#region Constructors

		public GetVipRankMastersResponse(
			Belsavio.DataModels.VipRankMaster[] masters)
		{
			this.Masters = masters;
		}

		#endregion

		static GetVipRankMastersResponse()
		{
			// Runs once before the type's first use. Its factory returns the default struct, with
			// Masters null until Set or the constructor fills it.
			TypeRepository.Register(typeof(GetVipRankMastersResponse), new ComplexTypeInfo(typeof(GetVipRankMastersResponse), new[]
			{
				new RecordFieldInfo(typeof(Belsavio.DataModels.VipRankMaster[]), "masters", 0, false),
			}, -956501653, () => new GetVipRankMastersResponse(), null));
		}

		#region IRecordPropertyAccessor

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
			case 0: this.Masters = (Belsavio.DataModels.VipRankMaster[])value; break;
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
		/// Skipped when Masters is null, so assign the array before this call or the repository
		/// never reaches it.
		/// </summary>
		void IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
		{
			if (this.Masters != null) this.Masters.SetRepository((repository));
		}

		#endregion
	}
}
