/*
 * Identifies a valiant in an expedition by owner user id, master id, template id and an optional
 * skin template id. All four fields are numeric and flagged as such, so every index is served by
 * both accessor pairs. The ValiantMaster property turns MasterId into its master record through
 * the repository given to SetRepository.
 */
using WelneLio;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class ExpeditionValiantInfo : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public int OwnerUserId { get; set; }

		public int MasterId { get; set; }

		public int TemplateId { get; set; }

		/// <summary>
		/// Null means no skin template. Get returns null in that case, the same result it gives for
		/// an unknown index.
		/// </summary>
		public int? SkinTemplateId { get; set; }

		public ExpeditionValiantInfo()
		{
		}
		public ExpeditionValiantInfo(int ownerUserId, int masterId, int templateId, int? skinTemplateId)
		{
			OwnerUserId = ownerUserId;
			MasterId = masterId;
			TemplateId = templateId;
			SkinTemplateId = skinTemplateId;
		}

		static ExpeditionValiantInfo()
		{
			TypeRepository.Register(typeof(ExpeditionValiantInfo), new ComplexTypeInfo(typeof(ExpeditionValiantInfo), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "owner_user_id", 0, true), new RecordFieldInfo(typeof(int), "master_id", 1, true), new RecordFieldInfo(typeof(int), "template_id", 2, true), new RecordFieldInfo(typeof(int?), "skin_template_id", 3, true) }, -224423237, () => new ExpeditionValiantInfo()));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return OwnerUserId;
				case 1:
					return MasterId;
				case 2:
					return TemplateId;
				case 3:
					return SkinTemplateId;
			}

			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return OwnerUserId;
				case 1:
					return MasterId;
				case 2:
					return TemplateId;
				// Relies on an implicit conversion from int? to Number, which decides how a
				// missing value is represented.
				case 3:
					return SkinTemplateId;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					OwnerUserId = (int)value;
					break;
				case 1:
					MasterId = (int)value;
					break;
				case 2:
					TemplateId = (int)value;
					break;
				case 3:
					// The cast to int? accepts either null or a boxed int; a boxed long throws
					// InvalidCastException.
					SkinTemplateId = (int?)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					OwnerUserId = value;
					break;
				case 1:
					MasterId = value;
					break;
				case 2:
					TemplateId = value;
					break;
				case 3:
					SkinTemplateId = value;
					break;
			}
		}

		private MasterRepository MasterRepository
		{
			get { return _masters; }
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Resolved from MasterId only; TemplateId and SkinTemplateId play no part in the lookup.
		/// Throws NullReferenceException if SetRepository has not run.
		/// </summary>
		public ValiantMaster ValiantMaster
		{
			get { return MasterRepository.GetValiant(MasterId); }
		}
	}
}
