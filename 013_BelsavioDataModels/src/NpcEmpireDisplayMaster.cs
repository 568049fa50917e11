/*
 * Holds one row of display data for an NPC empire entry and links it to a valiant template through
 * the master repository. The static constructor registers nine fields whose indexes 0 to 8 line up
 * with the switch cases in every accessor; the six fields flagged true are the ones GetNumber and
 * SetNumber handle, while the three strings travel only through Get and Set. Once a repository
 * arrives through SetRepository, ValiantTemplateMaster resolves ValiantTemplateId against it, and
 * IIdentifiable exposes the same Id as an Identity.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class NpcEmpireDisplayMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		/// <summary>
		/// Assigned only by SetRepository and null until then; every master lookup in this class
		/// reads it.
		/// </summary>
		protected MasterRepository _masters;

		public int Id { get; set; }
		public string Memo { get; set; }
		public int NpcEmpireDisplayGroupId { get; set; }
		public string Name { get; set; }
		public int ImageId { get; set; }
		public string Comment { get; set; }
		public int ValiantTemplateId { get; set; }
		/// <summary>
		/// Nullable, unlike ValiantTemplateId, so an entry may have no skin; the registration
		/// declares it as int? to match.
		/// </summary>
		public int? ValiantSkinTemplateId { get; set; }
		public int Weight { get; set; }

		public NpcEmpireDisplayMaster() { }

		public NpcEmpireDisplayMaster(int id, string memo, int npcEmpireDisplayGroupId, string name, int imageId, string comment, int valiantTemplateId, int? valiantSkinTemplateId, int weight)
		{
			Id = id;
			Memo = memo;
			NpcEmpireDisplayGroupId = npcEmpireDisplayGroupId;
			Name = name;
			ImageId = imageId;
			Comment = comment;
			ValiantTemplateId = valiantTemplateId;
			ValiantSkinTemplateId = valiantSkinTemplateId;
			Weight = weight;
		}

		static NpcEmpireDisplayMaster()
		{
			TypeRepository.Register(
				typeof(NpcEmpireDisplayMaster),
				new ComplexTypeInfo(
					typeof(NpcEmpireDisplayMaster),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(int), "id", 0, true),
						new RecordFieldInfo(typeof(string), "memo", 1, false),
						new RecordFieldInfo(typeof(int), "npc_empire_display_group_id", 2, true),
						new RecordFieldInfo(typeof(string), "name", 3, false),
						new RecordFieldInfo(typeof(int), "image_id", 4, true),
						new RecordFieldInfo(typeof(string), "comment", 5, false),
						new RecordFieldInfo(typeof(int), "valiant_template_id", 6, true),
						new RecordFieldInfo(typeof(int?), "valiant_skin_template_id", 7, true),
						new RecordFieldInfo(typeof(int), "weight", 8, true),
					},
				994957667, () => new NpcEmpireDisplayMaster(), null));
		}

		/// <summary>
		/// An index outside 0 to 8 returns null, and index 7 with no skin also returns null,
		/// because boxing an empty int? gives null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Memo;
				case 2: return NpcEmpireDisplayGroupId;
				case 3: return Name;
				case 4: return ImageId;
				case 5: return Comment;
				case 6: return ValiantTemplateId;
				case 7: return ValiantSkinTemplateId;
				case 8: return Weight;
				default: return null;
			}
		}

		/// <summary>
		/// The strings at indexes 1, 3 and 5 have no numeric form and fall through to the default
		/// Number, the same as an unknown index.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 2: return NpcEmpireDisplayGroupId;
				case 4: return ImageId;
				case 6: return ValiantTemplateId;
				case 7: return ValiantSkinTemplateId;
				case 8: return Weight;
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Memo = (string)value; break;
				case 2: NpcEmpireDisplayGroupId = (int)value; break;
				case 3: Name = (string)value; break;
				case 4: ImageId = (int)value; break;
				case 5: Comment = (string)value; break;
				case 6: ValiantTemplateId = (int)value; break;
				// The int? cast accepts either a boxed int or null, so a cleared skin id survives
				// a round trip through Set.
				case 7: ValiantSkinTemplateId = (int?)value; break;
				case 8: Weight = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = value; break;
				case 2: NpcEmpireDisplayGroupId = value; break;
				case 4: ImageId = value; break;
				case 6: ValiantTemplateId = value; break;
				case 7: ValiantSkinTemplateId = value; break;
				case 8: Weight = value; break;
			}
		}

		/// <summary>
		/// Converts the plain integer id into the Identity form that the IIdentifiable contract
		/// uses.
		/// </summary>
		Identity IIdentifiable.Id => Id.ToIdentity();
		private MasterRepository MasterRepository => _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Reads through the injected repository on each access, so SetRepository must have run
		/// first.
		/// </summary>
		public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(ValiantTemplateId);
	}
}
