using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class AbilityCodeGroup
	: IRecordAccessor
		, IRecordNumberAccessor
	
	{
		/// <summary>ラベル</summary>
		
		public string Label
		{
			get;
			set;
		}
		/// <summary>能力コード一覧</summary>
		
		public long[] AbilityCodes
		{
			get;
			set;
		}
		public AbilityCodeGroup() { }

		public AbilityCodeGroup(string label, long[] abilityCodes)
		{
			this.Label = label;
			this.AbilityCodes = abilityCodes;
		}
		static AbilityCodeGroup()
		{
			TypeRepository.Register(typeof(AbilityCodeGroup), new ComplexTypeInfo(typeof(AbilityCodeGroup), new [] {
				new RecordFieldInfo(typeof(string), "label", 0, false),
				new RecordFieldInfo(typeof(long[]), "ability_codes", 1, false)
			}, -1877023840, () => new AbilityCodeGroup()));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:			return Label;
				case 1:			return AbilityCodes;
				default:		return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:		return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:			Label = (string)value; break;
				case 1:			AbilityCodes = (long[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}

	}
}
