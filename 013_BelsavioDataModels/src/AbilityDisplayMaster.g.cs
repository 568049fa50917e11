using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// アビリティ表示用情報のマスター
	/// </summary>
	public class AbilityDisplayMaster : IRecordAccessor
	{
		public AbilityCode Code { get; set; }
		public string Name { get; set; }
		/// <summary>値の書式(string.Format)</summary>
		public string ValueFormat { get; set; }
		public AbilityDisplayCategory Category { get; set; }
		public int? Order { get; set; }
		public bool? IsHidden { get; set; }

		public AbilityDisplayMaster() { }

		static AbilityDisplayMaster()
		{
			TypeRepository.Register(typeof(AbilityDisplayMaster), new ComplexTypeInfo(typeof(AbilityDisplayMaster), new [] {
				new RecordFieldInfo(typeof(AbilityCode), "code", 0),
				new RecordFieldInfo(typeof(string), "name", 1),
				new RecordFieldInfo(typeof(string), "value_format", 2),
				new RecordFieldInfo(typeof(AbilityDisplayCategory), "category", 3),
				new RecordFieldInfo(typeof(int?), "order", 4),
				new RecordFieldInfo(typeof(bool?), "is_hidden", 5)
			}, 1519370651, () => new AbilityDisplayMaster()));
		}

		public string Format(int value) => string.IsNullOrEmpty(ValueFormat) ? value.ToString() : string.Format(ValueFormat, value);

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:			return Code;
				case 1:			return Name;
				case 2:			return ValueFormat;
				case 3:			return Category;
				case 4:			return Order;
				case 5:			return IsHidden;
				default:		return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:			Code = (AbilityCode)value; break;
				case 1:			Name = (string)value; break;
				case 2:			ValueFormat = (string)value; break;
				case 3:			Category = (AbilityDisplayCategory)value; break;
				case 4:			Order = (int?)value; break;
				case 5:			IsHidden = (bool?)value; break;
			}
		}

		public string Format(long value) => string.IsNullOrEmpty(ValueFormat) ? value.ToString() : string.Format(ValueFormat, value);

		public AbilityDisplayFormatType FormatType { get; set; }
	}
}
