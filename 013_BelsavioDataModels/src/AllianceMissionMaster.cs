/*
 * Holds one alliance mission definition as a record whose six fields can be read and written by
 * position as well as by property. The static constructor registers the field names, types and
 * indices with TypeRepository, with a factory that uses the parameterless constructor. The index
 * switches in Get, Set, GetNumber and SetNumber must keep that same numbering. SetRepository
 * stores the repository and passes it on to the completion type and the reward plans.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class AllianceMissionMaster
		: IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		#region Properties
		public int Id { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public MissionCompletion CompletionType { get; set; }
		public int Rarity { get; set; }
		public RewardPlan[] Rewards { get; set; }

		#region Dependency
		/// <summary>
		/// Null until SetRepository assigns it.
		/// </summary>
		protected MasterRepository _masters;
		#endregion
		#endregion
		
		#region Constructors
		public AllianceMissionMaster()
		{
		}
		public AllianceMissionMaster(int id, string title, string description, MissionCompletion completionType, int rarity, RewardPlan[] rewards)
		{
			Id = id;
			Title = title;
			Description = description;
			CompletionType = completionType;
			Rarity = rarity;
			Rewards = rewards;
		}
		#endregion
		
		#region Static Constructors
		static AllianceMissionMaster()
		{
			// Runs once, before the first instance is created or a static member is used. Indices
			// 0 to 5 must match the Get and Set cases. The two fields flagged true, id and rarity,
			// are exactly the indices that GetNumber and SetNumber handle.
			TypeRepository.Register(typeof(AllianceMissionMaster), new ComplexTypeInfo(typeof(AllianceMissionMaster), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "title", 1, false),
				new RecordFieldInfo(typeof(string), "description", 2, false),
				new RecordFieldInfo(typeof(MissionCompletion), "completion_type", 3, false),
				new RecordFieldInfo(typeof(int), "rarity", 4, true),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5, false)
			}, -979298499, () => new AllianceMissionMaster(), null));
		}
		#endregion

		#region IRecordAccessor Implementation
		/// <summary>
		/// An index outside 0 to 5 returns null rather than throwing, and the int fields come back
		/// boxed.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;
				case 1:
					return Title;
				case 2:
					return Description;
				case 3:
					return CompletionType;
				case 4:
					return Rarity;
				case 5:
					return Rewards;
				default:
					return null;
			}
		}
		/// <summary>
		/// Only indices 0 and 4 are numeric. Every other index, including the string and array
		/// fields, yields default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return Id;
				case 4:
					return Rarity;
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// Casts the object to the field's type, so a null or wrongly typed value for index 0 or 4
		/// throws when unboxed. Unknown indices are silently ignored. For example, Set(4, 3) stores
		/// Rarity 3.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					Title = (string)value;
					break;
				case 2:
					Description = (string)value;
					break;
				case 3:
					CompletionType = (MissionCompletion)value;
					break;
				case 4:
					Rarity = (int)value;
					break;
				case 5:
					Rewards = (RewardPlan[])value;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// The Number is cast explicitly to int. Indices other than 0 and 4 do nothing.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
				case 4:
					Rarity = (int)value;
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
		
		#region Properties
		private MasterRepository MasterRepository => _masters;
		#endregion
		
		#region IDependent<MasterRepository> Implementation
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Stores the repository before forwarding it. The null checks skip children that were
			// never set, such as a record filled without rewards.
			_masters = repository;
			if(CompletionType != null)
				CompletionType.SetRepository(repository);
			if(Rewards != null)
				Rewards.SetRepository(repository);
		}
		#endregion
	}
}
