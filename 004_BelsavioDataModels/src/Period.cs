/*
 * A start/end pair of DateTimeOffset values, read and written by position through IRecordAccessor
 * and registered with TypeRepository under the column names start and end. Nothing here checks
 * that Start comes before End.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 期間
	/// </summary>
	public class Period : global::GeneratedCommon.Reflection.IRecordAccessor
	{
		public System.DateTimeOffset Start { get; set; }
		public System.DateTimeOffset End { get; set; }

		/// <summary>
		/// Leaves both ends at default(DateTimeOffset) until they are set.
		/// </summary>
		public Period()
		{
		}

		public Period(System.DateTimeOffset start, System.DateTimeOffset end)
		{
			Start = start;
			End = end;
		}

		public Period(Period x)
			: this(x.Start, x.End)
		{
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:return Start;
				case 1:return End;
				default:return null;
			}
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// A null or non-DateTimeOffset value throws, because the value type is unboxed by
				// a direct cast.
				case 0:Start = (System.DateTimeOffset)value;
					break;
				case 1:End = (System.DateTimeOffset)value;
					break;
			}
		}

		static Period()
		{
			TypeRepository.Register(typeof(Period), new ComplexTypeInfo(
				typeof(Period),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(System.DateTimeOffset), "start", 0),
					new RecordFieldInfo(typeof(System.DateTimeOffset), "end", 1),
				},
				762332170,
				New,
				null
			));
		}

		static object New()
		{
			return new Period();
		}
	}
}
