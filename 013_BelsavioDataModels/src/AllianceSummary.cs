/*
 * Carries an alliance's name, tag and icon image id as a positional record with no repository
 * dependency. The static constructor registers four fields at indices 0 to 3, and the accessor
 * switches use the same indices. Only the int fields, id and icon_image_id, take part in the
 * Number accessors.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class AllianceSummary
		: IRecordAccessor, IRecordNumberAccessor, IIdentifiable
	{
		#region Properties
		public int Id { get; set; }
		public string Name { get; set; }
		public string Tag { get; set; }
		public int IconImageId { get; set; }
		#endregion
		
		#region Constructors
		public AllianceSummary()
		{
		}
		public AllianceSummary(int id, string name, string tag, int iconImageId)
		{
			Id = id;
			Name = name;
			Tag = tag;
			IconImageId = iconImageId;
		}
		#endregion

		#region Static Constructors
		static AllianceSummary()
		{
			// These indices must stay in step with the switches below. A new field needs a case in
			// Get and Set, and also in GetNumber and SetNumber if it is an int.
			TypeRepository.Register(typeof(AllianceSummary), new ComplexTypeInfo(typeof(AllianceSummary), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "name", 1, false),
				new RecordFieldInfo(typeof(string), "tag", 2, false),
				new RecordFieldInfo(typeof(int), "icon_image_id", 3, true)
			}, 2022837824, () => new AllianceSummary(), null));
		}
		#endregion

		#region IRecordAccessor Implementation
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;
				case 1:
					return Name;
				case 2:
					return Tag;
				case 3:
					return IconImageId;
				default:
					return null;
			}
		}
		/// <summary>
		/// Name and Tag, at indices 1 and 2, fall through to default(Number). For example,
		/// GetNumber(2) yields default(Number) even when Tag holds digits.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return Id;
				case 3:
					return IconImageId;
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// Set(3, 17) sets IconImageId to 17. Set(3, null) throws on unboxing, while Set(1, null)
		/// just clears Name.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					Name = (string)value;
					break;
				case 2:
					Tag = (string)value;
					break;
				case 3:
					IconImageId = (int)value;
					break;
				default:
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
				case 3:
					IconImageId = (int)value;
					break;
				default:
					break;
			}
		}
		#endregion

		#region IIdentifiable Implementation
		Identity IIdentifiable.Id
		{
			get
			{
				return Id.ToIdentity();
			}
		}
		#endregion
	}
}
