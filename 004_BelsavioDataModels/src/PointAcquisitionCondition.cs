/*
 * Describes one way to earn points: a description text and the point amount. Generic record code
 * reads and writes both by position through IRecordAccessor. The static constructor registers the
 * field table and a blank-instance factory with TypeRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// PtIDの獲得条件：獲得条件情報
	/// </summary>
	public class PointAcquisitionCondition : global::GeneratedCommon.Reflection.IRecordAccessor
	{
		public string Description { get; set; }
		public int Point { get; set; }

		public PointAcquisitionCondition()
		{
		}

		public PointAcquisitionCondition(string description, int point)
		{
			Description = description;
			Point = point;
		}

		public PointAcquisitionCondition(PointAcquisitionCondition x)
			: this(x.Description, x.Point)
		{
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			// Position 0 may legitimately hold null, so a null result alone does not mean the
			// index was out of range.
			switch (index)
			{
				case 0:return Description;
				case 1:return Point;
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
				case 0:Description = (string)value;
					break;
				// A null value throws here when unboxed to int, whereas a null Description at
				// position 0 is accepted.
				case 1:Point = (int)value;
					break;
			}
		}

		static PointAcquisitionCondition()
		{
			TypeRepository.Register(typeof(PointAcquisitionCondition), new ComplexTypeInfo(
				typeof(PointAcquisitionCondition),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(string), "description", 0),
					new RecordFieldInfo(typeof(int), "point", 1),
				},
				-2119693460,
				New,
				null
			));
		}

		static object New()
		{
			return new PointAcquisitionCondition();
		}
	}
}
