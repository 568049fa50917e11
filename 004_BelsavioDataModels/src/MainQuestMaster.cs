/*
 * Plain record of three optional settings: DramaId, TutorialType and HasCompletedDrama. It is
 * registered with TypeRepository for index-based access through IRecordAccessor and holds no
 * repositories.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
	public class MainQuestMaster : IRecordAccessor
{
	public MainQuestMaster()
	{
	}

	public MainQuestMaster(int? dramaId, TutorialType tutorialType, bool? hasCompletedDrama)
	{
		this.DramaId = dramaId;
		this.TutorialType = tutorialType;
		this.HasCompletedDrama = hasCompletedDrama;
	}

	public MainQuestMaster(MainQuestMaster x) : this(x.DramaId, x.TutorialType, x.HasCompletedDrama)
	{
	}

	static MainQuestMaster()
	{
		TypeRepository.Register(typeof(MainQuestMaster), new ComplexTypeInfo(typeof(MainQuestMaster), new RecordFieldInfo[]
		{
			new RecordFieldInfo(typeof(int?), "drama_id", 0),
			new RecordFieldInfo(typeof(TutorialType), "tutorial_type", 1),
			new RecordFieldInfo(typeof(bool?), "has_completed_drama", 2),
		}, 1268458283, New, null));
	}

	private static MainQuestMaster New() => new MainQuestMaster();

	object IRecordAccessor.Get(int index)
	{
		switch(index)
		{
			case 0:
				// A DramaId with no value boxes to null, so Get(0) then returns the same null as
				// an out-of-range index.
				return this.DramaId;
			case 1:
				return this.TutorialType;
			case 2:
				return this.HasCompletedDrama;
		}
		return null;
	}

	void IRecordAccessor.Set(int index, object value)
	{
		switch(index)
		{
			case 0:
				// Casting null to int? yields a DramaId with no value, so a missing value can be
				// written back. Case 2 behaves the same way for HasCompletedDrama.
				this.DramaId = (int?)value;
				break;
			case 1:
				this.TutorialType = (TutorialType)value;
				break;
			case 2:
				this.HasCompletedDrama = (bool?)value;
				break;
		}
	}

		public int? DramaId { get; set; }

		public TutorialType TutorialType { get; set; }

		public bool? HasCompletedDrama { get; set; }

	}
}
