/*
 * Equipment variant of GalleryItem, with the same shape as the enhancer variant: master_id at
 * index 0 and an acquired-grades int array at index 1. Its own registration and accessors replace
 * the base ones for interface calls, and only index 0 has a Number path.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class GalleryItemEquipment : GalleryItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override GalleryItemType Discriminator { get { return GalleryItemType.Equipment; } }

		public int[] AcquiredGrades { get; set; }

		public GalleryItemEquipment()
		{
		}

		public GalleryItemEquipment(int masterId, int[] acquiredGrades)
		{
			MasterId = masterId;
			AcquiredGrades = acquiredGrades;
		}

		static GalleryItemEquipment()
		{
			// Index 0 repeats the base master_id entry; both lists must keep the same name and
			// position for the shared field.
			TypeRepository.Register(typeof(GalleryItemEquipment), new MergedChildTypeInfo(typeof(GalleryItemEquipment), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "master_id", 0, true),
				new RecordFieldInfo(typeof(int[]), "acquired_grades", 1, false),
			}, 841894720, () => new GalleryItemEquipment(), 2, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return MasterId;
			case 1: return AcquiredGrades;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if(index == 0)
				return (Number)MasterId;
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: MasterId = (int)value; break;
			case 1: AcquiredGrades = (int[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if(index != 0)
				return;
			MasterId = (int)value;
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Needed because the re-implemented interface hides the base setter; without it
			// GalleryMaster would find _masters null.
			_masters = repository;
		}
	}
}
