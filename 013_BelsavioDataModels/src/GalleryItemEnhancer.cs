/*
 * Enhancer variant of GalleryItem, adding an array of acquired grades at index 1. It re-implements
 * the record accessors so that interface calls see both fields. Only master_id is numeric. Its
 * IDependent implementation replaces the base one for this type.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class GalleryItemEnhancer : GalleryItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override GalleryItemType Discriminator { get { return GalleryItemType.Enhancer; } }

		public int[] AcquiredGrades { get; set; }

		public GalleryItemEnhancer()
		{
		}

		public GalleryItemEnhancer(int masterId, int[] acquiredGrades)
		{
			MasterId = masterId;
			AcquiredGrades = acquiredGrades;
		}

		static GalleryItemEnhancer()
		{
			TypeRepository.Register(typeof(GalleryItemEnhancer), new MergedChildTypeInfo(typeof(GalleryItemEnhancer), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "master_id", 0, true),
				new RecordFieldInfo(typeof(int[]), "acquired_grades", 1, false),
			}, 1955724774, () => new GalleryItemEnhancer(), 3, null));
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

		/// <summary>
		/// This replaces the base implementation, so it must set _masters itself; otherwise
		/// GalleryMaster would read a null repository.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}
	}
}
