/*
 * Expedition variant of GalleryMaster. It appends an integer MasterId at index 4 to the four
 * shared base fields, and that field is also numeric. The variant re-implements all record
 * accessors so that interface calls see index 4. It resolves the linked expedition destination
 * through the injected repository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GalleryMasterExpedition : GalleryMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override GalleryMasterType Discriminator { get { return GalleryMasterType.Expedition; } }

		public int MasterId { get; set; }

		public GalleryMasterExpedition()
		{
		}

		public GalleryMasterExpedition(int id, int number, string hint, bool? hideIfNotAquired, int masterId)
		{
			Id = id;
			Number = number;
			Hint = hint;
			HideIfNotAquired = hideIfNotAquired;
			MasterId = masterId;
		}

		static GalleryMasterExpedition()
		{
			// Indexes 0–3 must keep matching GalleryMaster's registration, with the subclass field
			// appended after them.
			TypeRepository.Register(typeof(GalleryMasterExpedition), new MergedChildTypeInfo(typeof(GalleryMasterExpedition), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "number", 1, true),
				new RecordFieldInfo(typeof(string), "hint", 2, false),
				new RecordFieldInfo(typeof(bool?), "hide_if_not_aquired", 3, true),
				new RecordFieldInfo(typeof(int), "master_id", 4, true),
			}, -477348169, () => new GalleryMasterExpedition(), 4, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return Id;
			case 1: return Number;
			case 2: return Hint;
			case 3: return HideIfNotAquired;
			case 4: return MasterId;
			default: return null;
			}
		}

		/// <summary>
		/// Index 4 joins the base numeric set, so for example GetNumber(4) returns MasterId while
		/// GetNumber(2) gives default.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return (GeneratedCommon.Serialization.Number)Id;
			case 1: return (GeneratedCommon.Serialization.Number)Number;
			case 3: return (GeneratedCommon.Serialization.Number)HideIfNotAquired;
			case 4: return (GeneratedCommon.Serialization.Number)MasterId;
			default: return default(GeneratedCommon.Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: Id = (int)value; break;
			case 1: Number = (int)value; break;
			case 2: Hint = (string)value; break;
			case 3: HideIfNotAquired = (bool?)value; break;
			case 4: MasterId = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
			case 0: Id = (int)value; break;
			case 1: Number = (int)value; break;
			case 3: HideIfNotAquired = (bool?)value; break;
			case 4: MasterId = (int)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// The base setter is hidden by this re-implementation, so the field is assigned here
			// directly.
			_masters = repository;
		}

		#region プロパティ

		/// <summary>
		/// Resolved on each access and throws NullReferenceException if no repository has been set
		/// yet.
		/// </summary>
		public ExpeditionDestinationMaster ExpeditionDestinationMaster { get { return MasterRepository.GetExpeditionDestination(MasterId); } }

		#endregion
	}
}
