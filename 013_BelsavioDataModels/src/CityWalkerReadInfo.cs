/*
 * Records one speech bubble from the city walk list as already read by storing the bubble's master
 * id, which is also this record's identity. The single int field sits at index 0 in both the
 * object and the Number accessors.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	/// <summary>
	/// 街歩きの代表吹き出し一覧から、すでに読んだものを表すクラス
	/// </summary>
	public class CityWalkerReadInfo : IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
	{
		/// <summary>
		/// 既読の吹き出しのマスターデータのID
		/// </summary>
		public int Id { get; set; }

		static CityWalkerReadInfo()
		{
			// The true flag on id lets index 0 also be read and written as a Number.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(CityWalkerReadInfo), new ComplexTypeInfo(typeof(CityWalkerReadInfo),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true) },
				-377625608, () => new CityWalkerReadInfo(), null));
		}

		public CityWalkerReadInfo()
		{
		}

		public CityWalkerReadInfo(int id)
		{
			Id = id;
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;

				default:
					return null;
			}
		}

		Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return Id;

				default:
					return default(Number);
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					// A null or a non-int boxed value throws on unboxing, and unknown indices are
					// ignored.
					Id = (int)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
			}
		}

		/// <summary>
		/// Converts the master id to an Identity, so lookups by identity key on the bubble's master
		/// id.
		/// </summary>
		Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }
	}
}
