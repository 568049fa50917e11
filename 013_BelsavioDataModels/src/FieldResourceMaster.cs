/*
 * Master record for a field resource: its object id, name, image, description, level, resource
 * type, boss flag and the id of a lottery reward display master. It is registered as a complex
 * type with eight fields. Get and Set cover indices 0 to 7, while the number accessors skip the
 * two strings at indices 1 and 3. The identity packs ObjectId and Level into a single int. Once
 * SetRepository has supplied a MasterRepository, LotteryRewardDisplayMaster resolves the
 * referenced display master on every read.
 */
using System;
using GeneratedCommon;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldResourceMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		/// <summary>
		/// Left unset until IDependent&lt;MasterRepository&gt;.SetRepository runs;
		/// LotteryRewardDisplayMaster reads through it.
		/// </summary>
		protected MasterRepository _masters;

		public int ObjectId {
			get;
			set;
		}

		public string Name {
			get;
			set;
		}

		public int ImageId {
			get;
			set;
		}

		public string Description {
			get;
			set;
		}

		public int Level {
			get;
			set;
		}

		public ParameterCode ResourceType {
			get;
			set;
		}

		public bool IsBossResource {
			get;
			set;
		}

		public int LotteryRewardDisplayMasterId {
			get;
			set;
		}

		public FieldResourceMaster()
		{
		}

		public FieldResourceMaster(
			int objectId,
			string name,
			int imageId,
			string description,
			int level,
			ParameterCode resourceType,
			bool isBossResource,
			int lotteryRewardDisplayMasterId)
		{
			ObjectId = objectId;
			Name = name;
			ImageId = imageId;
			Description = description;
			Level = level;
			ResourceType = resourceType;
			IsBossResource = isBossResource;
			LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
		}

		static FieldResourceMaster()
		{
			Type recordType = typeof(FieldResourceMaster);
			TypeRepository.Register(recordType, new ComplexTypeInfo(typeof(FieldResourceMaster), new[]{new RecordFieldInfo(typeof(int), "object_id", 0, true),new RecordFieldInfo(typeof(string), "name", 1, false),new RecordFieldInfo(typeof(int), "image_id", 2, true),new RecordFieldInfo(typeof(string), "description", 3, false),new RecordFieldInfo(typeof(int), "level", 4, true),new RecordFieldInfo(typeof(ParameterCode), "resource_type", 5, true),new RecordFieldInfo(typeof(bool), "is_boss_resource", 6, true),new RecordFieldInfo(typeof(int), "lottery_reward_display_master_id", 7, true)}, 1068938383, () => new FieldResourceMaster(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return ObjectId;
			case 1:
				return Name;
			case 2:
				return ImageId;
			case 3:
				return Description;
			case 4:
				return Level;
			case 5:
				return ResourceType;
			case 6:
				return IsBossResource;
			case 7:
				return LotteryRewardDisplayMasterId;
			default:
				return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 0:
				return (int)(ObjectId);
			case 2:
				return (int)(ImageId);
			case 4:
				return (int)(Level);
			case 5:
				// ResourceType is the one field carried as a 16-bit short, not an int; SetNumber
				// reads it back through short before casting to ParameterCode.
				return (short)(ResourceType);
			case 6:
				// The bool goes into the Number as it is, and SetNumber casts it back to bool.
				return IsBossResource;
			case 7:
				return (int)(LotteryRewardDisplayMasterId);
			default:
				return new Serialization.Number();
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				ObjectId = (int)(value);
				break;
			case 1:
				Name = (string)(value);
				break;
			case 2:
				ImageId = (int)(value);
				break;
			case 3:
				Description = (string)(value);
				break;
			case 4:
				Level = (int)(value);
				break;
			case 5:
				ResourceType = (ParameterCode)(value);
				break;
			case 6:
				IsBossResource = (bool)(value);
				break;
			case 7:
				LotteryRewardDisplayMasterId = (int)(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			case 0:
				ObjectId = (int)(value);
				break;
			case 2:
				ImageId = (int)(value);
				break;
			case 4:
				Level = (int)(value);
				break;
			case 5:
				ResourceType = (ParameterCode)(short)(value);
				break;
			case 6:
				IsBossResource = (bool)(value);
				break;
			case 7:
				LotteryRewardDisplayMasterId = (int)(value);
				break;
			}
		}

		Identity IIdentifiable.Id
		{
			get
			{
				// The identity includes Level, so different levels of the same object get distinct
				// identities.
				return ToIdentity(ObjectId, Level);
			}
		}

		public static Identity ToIdentity(int objectId, int level)
		{
			// ObjectId fills the bits above the lowest four and Level keeps only its low 4 bits.
			// Example: objectId 5, level 3 gives (5 << 4) = 80, and 80 | 3 = 83. Only levels 0 to
			// 15 stay distinct, so level 16 packs the same as level 0. The top four bits of
			// objectId are shifted out.
			return ((objectId << 4) & unchecked((int)0xfffffff0) | level & unchecked((int)0x0f)).ToIdentity();
		}

		private MasterRepository MasterRepository
		{
			get
			{
				return _masters;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		public LotteryRewardDisplayMaster LotteryRewardDisplayMaster
		{
			get
			{
				// Looks up the master again on each access, with no caching, and depends on
				// SetRepository having supplied the repository first.
				return MasterRepository.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId);
			}
		}
	}
}
