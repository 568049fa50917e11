/*
 * Response record carrying one FieldBossComboBonus, registered with TypeRepository as the
 * "combo_bonus" field so generic code can create it through New and reach it as field 0 via
 * IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public	class	GetFieldBossComboBonusResponse : IRecordAccessor
	{
		public	FieldBossComboBonus	ComboBonus { get; set; }
		public	GetFieldBossComboBonusResponse()
		{
		}
		/// <summary>
		/// Null is accepted and leaves ComboBonus null; a non-null bonus is stored as a deep clone.
		/// </summary>
		public	GetFieldBossComboBonusResponse(FieldBossComboBonus comboBonus)
		{
			if (comboBonus != null) this.ComboBonus = comboBonus.DeepClone();
		}
		/// <summary>
		/// Copy constructor; a null ComboBonus on the source copies as null.
		/// </summary>
		public	GetFieldBossComboBonusResponse(GetFieldBossComboBonusResponse x) : this(x.ComboBonus)
		{
		}
		static	GetFieldBossComboBonusResponse()
		{
			TypeRepository.Register(
				typeof(GetFieldBossComboBonusResponse),
				new ComplexTypeInfo(typeof(GetFieldBossComboBonusResponse), new RecordFieldInfo[]
				{
					new RecordFieldInfo(
						typeof(FieldBossComboBonus),
						"combo_bonus",
						RecordFieldFlags.None)
				}, 555216795, New, null));
		}
		private	static	GetFieldBossComboBonusResponse	New()
		{
			return new GetFieldBossComboBonusResponse();
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return ComboBonus;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				ComboBonus = (FieldBossComboBonus)value;
				return;
			}
		}
	}
}
