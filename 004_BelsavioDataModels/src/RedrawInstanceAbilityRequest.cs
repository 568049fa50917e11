/*
 * Carries one integer, EquipmentId, registered with TypeRepository as field 0. It is reachable
 * through the typed property or through the index-based Get and Set. The copy constructor reuses
 * the single-value constructor.
 */
namespace Belsavio.DataModels
{
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;
	using GeneratedCommon;
	using GeneratedCommon.Repository;
	
	public class RedrawInstanceAbilityRequest : IRecordAccessor
	{
		static RedrawInstanceAbilityRequest()
		{
			TypeRepository.Register(typeof(RedrawInstanceAbilityRequest), new ComplexTypeInfo(
				typeof(RedrawInstanceAbilityRequest),
				new []
				{
					new RecordFieldInfo(typeof(int), "equipment_id", 0),
				},
				-251094297,
				New));
		}

		private static RedrawInstanceAbilityRequest New() => new RedrawInstanceAbilityRequest();

		public int EquipmentId { get; set; }
		
		public RedrawInstanceAbilityRequest()
		{
		}
		
		public RedrawInstanceAbilityRequest(int equipmentId)
		{
			this.EquipmentId = equipmentId;
		}
		
		public RedrawInstanceAbilityRequest(RedrawInstanceAbilityRequest x) : this(
			x.EquipmentId)
		{
		}

		object IRecordAccessor.Get(int index)
		{
			// Only index 0 is mapped, and any other index returns null.
			switch(index)
			{
				case 0: return this.EquipmentId;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			// Throws if value is null or not a boxed int; other indices change nothing.
			switch(index)
			{
				case 0: this.EquipmentId = (int)value; break;
			}
		}
	}
}
