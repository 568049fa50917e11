/*
 * Request record carrying one int Id, registered with TypeRepository as a single "id" field so
 * generic code can create it through New and read or write Id as field 0.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public	class	GetFieldBossComboBonusRequest : IRecordAccessor
	{
		public	int	Id { get; set; }
		public	GetFieldBossComboBonusRequest()
		{
		}
		public	GetFieldBossComboBonusRequest(int id)
		{
			this.Id = id;
		}
		public	GetFieldBossComboBonusRequest(GetFieldBossComboBonusRequest x) : this(x.Id)
		{
		}
		static	GetFieldBossComboBonusRequest()
		{
			TypeRepository.Register(
				typeof(GetFieldBossComboBonusRequest),
				new ComplexTypeInfo(typeof(GetFieldBossComboBonusRequest), new RecordFieldInfo[]
				{
					new RecordFieldInfo(
						typeof(int),
						"id",
						RecordFieldFlags.None)
				}, -1368897942, New, null));
		}
		private	static	GetFieldBossComboBonusRequest	New()
		{
			return new GetFieldBossComboBonusRequest();
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return Id;
			}
			return null;
		}
		/// <summary>
		/// Unboxes the value directly, so it must be a boxed int; a null or differently typed value
		/// throws.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				Id = (int)value;
				return;
			}
		}
	}
}
