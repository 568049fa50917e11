/*
 * Master record for a place in the city, keyed by an int id and holding an optional inside or
 * outside flag, exposed at indices 0 and 1 to the reflection serializer. Both fields are flagged
 * numeric, so the nullable bool also travels through the Number accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	/// <summary>
	/// 街の中での場所を表すマスターデータクラス
	/// </summary>
	public class CityPlaceMaster : IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
	{
		public int Id { get; set; }
        // 屋内／屋外
		public bool? IsInside { get; set; }

		static CityPlaceMaster()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(CityPlaceMaster), new ComplexTypeInfo(typeof(CityPlaceMaster),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_inside", 1, true) },
				-558966639, () => new CityPlaceMaster(), null));
		}

		public CityPlaceMaster()
		{
		}

		public CityPlaceMaster(int id, bool? isInside)
		{
			Id = id;
			IsInside = isInside;
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;

				case 1:
					// A null IsInside boxes to null, which keeps an unset flag apart from false.
					return IsInside;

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

				case 1:
					// The nullable bool is converted to Number here and cast back with (bool?) in
					// SetNumber, so its value round-trips through both accessors.
					return IsInside;

				default:
					return default(Number);
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;

				case 1:
					IsInside = (bool?)value;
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

				case 1:
					IsInside = (bool?)value;
					break;
			}
		}

		/// <summary>
		/// The identity for lookups comes from the int Id through ToIdentity.
		/// </summary>
		Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }
	}
}
