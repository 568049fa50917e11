/*
 * Holds an alliance's remaining help count and total help count as two ints. The static
 * constructor registers both with TypeRepository, and the explicit accessors expose them by index
 * as objects or as Serialization.Number values. No check ties Count to MaxCount, so a Count above
 * MaxCount is kept as given.
 */
using GraphTool;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
	///<summary>
	///同盟ヘルプ情報
	///</summary>
	public class AllianceHelpInfo : IRecordAccessor, IRecordNumberAccessor
	{
		///<summary>
		///同盟ヘルプ残数を取得または設定
		///</summary>
		public int Count { get; set; }
		///<summary>
		///同盟ヘルプ合計数を取得または設定
		///</summary>
		public int MaxCount { get; set; }

		///<summary>同盟ヘルプ情報 を初期化する</summary>
		public AllianceHelpInfo()
		{
		}

		///<summary>同盟ヘルプ情報 を初期化する</summary>
		///<param name="count">同盟ヘルプ残数</param>
		///<param name="maxCount">同盟ヘルプ合計数</param>
		public AllianceHelpInfo(int count, int maxCount)
		{
			this.Count = count;
			this.MaxCount = maxCount;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceHelpInfo()
		{
			// count is index 0 and max_count index 1, both marked true and both handled on the
			// numeric path.
			TypeRepository.Register(typeof(AllianceHelpInfo), new ComplexTypeInfo(typeof(AllianceHelpInfo), new[]{new RecordFieldInfo(typeof(int), "count",0,true),new RecordFieldInfo(typeof(int), "max_count",1,true)} , -1118326736, () => new AllianceHelpInfo()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Count;
			case 1: return this.MaxCount;
			default: return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			// Both ints convert implicitly to Number; any other index gives default(Number).
			case 0: return this.Count;
			case 1: return this.MaxCount;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			// Unboxing needs a boxed int. Null throws NullReferenceException and any other boxed
			// numeric type throws InvalidCastException.
			case 0: this.Count = (int)value;
			break;
			case 1: this.MaxCount = (int)value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			// An index other than 0 or 1 is ignored, leaving both counts unchanged.
			case 0: this.Count = (int)value;
			break;
			case 1: this.MaxCount = (int)value;
			break;
			}
		}
	}
}
