/*
 * Holds two int arrays, rotation banner ids and announcement ids, as a two-field record with no
 * repository dependency. The static constructor registers them at indices 0 and 1, and Get and Set
 * use the same numbering. Because neither field is a single number, GetNumber and SetNumber have
 * only a default case.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class AnnouncementInfo
		: IRecordAccessor, IRecordNumberAccessor
	{
		#region Properties
		public int[] RotationBannerIds { get; set; }
		public int[] AnnouncementIds { get; set; }
		#endregion
		
		#region Constructors
		public AnnouncementInfo()
		{
		}
		public AnnouncementInfo(int[] rotationBannerIds, int[] announcementIds)
		{
			RotationBannerIds = rotationBannerIds;
			AnnouncementIds = announcementIds;
		}
		#endregion

		#region Static Constructors
		static AnnouncementInfo()
		{
			// The array fields are flagged false, like every non-int field in these records.
			TypeRepository.Register(typeof(AnnouncementInfo), new ComplexTypeInfo(typeof(AnnouncementInfo), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int[]), "rotation_banner_ids", 0, false),
				new RecordFieldInfo(typeof(int[]), "announcement_ids", 1, false)
			}, 1957975444, () => new AnnouncementInfo(), null));
		}
		#endregion

		#region IRecordAccessor Implementation
		/// <summary>
		/// Returns the array reference itself, so changes made to its elements through the result
		/// show up in this object.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return RotationBannerIds;
				case 1:
					return AnnouncementIds;
				default:
					return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// A cast from object to int[] accepts null. Any index other than 0 or 1 is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					RotationBannerIds = (int[])value;
					break;
				case 1:
					AnnouncementIds = (int[])value;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Accepts and drops any value at every index.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				default:
					break;
			}
		}
		#endregion
	}
}
