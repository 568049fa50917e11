/*
 * Holds an expedition settings record: an id, five int values that are ids of other masters or a
 * preparation time in seconds, and an array of AbilityCodeGroup entries. The static constructor
 * registers the seven fields in index order 0 to 6 with a factory, and the accessor methods map
 * those same indices onto the properties. SetRepository stores the repository. The four lookup
 * properties at the end resolve the stored ids through MasterRepository on every read, so they
 * return whatever the repository holds for the current id.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterExpedition : SmallMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override SmallMasterType Discriminator => SmallMasterType.Expedition;

		public int InitialDestinationId { get; set; } = default!;

		public int ExpeditionPreparationSeconds { get; set; } = default!;

		public int ReceiveReportDramaMasterId { get; set; } = default!;

		public int GreateSuccessDramaMasterId { get; set; } = default!;

		public int CompleteRewardDramaMasterId { get; set; } = default!;

		public AbilityCodeGroup[] AbilityCodeGroups { get; set; } = default!;

		public SmallMasterExpedition() { }

		public SmallMasterExpedition(int id, int initialDestinationId, int expeditionPreparationSeconds, int receiveReportDramaMasterId, int greateSuccessDramaMasterId, int completeRewardDramaMasterId, AbilityCodeGroup[] abilityCodeGroups)
		{
			Id = id;
			InitialDestinationId = initialDestinationId;
			ExpeditionPreparationSeconds = expeditionPreparationSeconds;
			ReceiveReportDramaMasterId = receiveReportDramaMasterId;
			GreateSuccessDramaMasterId = greateSuccessDramaMasterId;
			CompleteRewardDramaMasterId = completeRewardDramaMasterId;
			AbilityCodeGroups = abilityCodeGroups;
		}

		static SmallMasterExpedition()
		{
			// Indices 0 to 5 are ints flagged true, and index 6 is the array, unflagged. The
			// Number accessors cover exactly 0 to 5, so a new int field needs a flagged entry here
			// and a case in all four accessors.
			TypeRepository.Register(typeof(SmallMasterExpedition), new MergedChildTypeInfo(typeof(SmallMasterExpedition), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "initial_destination_id", 1, true),
				new RecordFieldInfo(typeof(int), "expedition_preparation_seconds", 2, true),
				new RecordFieldInfo(typeof(int), "receive_report_drama_master_id", 3, true),
				new RecordFieldInfo(typeof(int), "greate_success_drama_master_id", 4, true),
				new RecordFieldInfo(typeof(int), "complete_reward_drama_master_id", 5, true),
				new RecordFieldInfo(typeof(AbilityCodeGroup[]), "ability_code_groups", 6)
			}, -1511571682, () => new SmallMasterExpedition(), 27, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.InitialDestinationId;
				case 2:
					return this.ExpeditionPreparationSeconds;
				case 3:
					return this.ReceiveReportDramaMasterId;
				case 4:
					return this.GreateSuccessDramaMasterId;
				case 5:
					return this.CompleteRewardDramaMasterId;
				case 6:
					return this.AbilityCodeGroups;
				default:
					return null;
			}
		}

		/// <summary>
		/// Each int case casts the property to Number. Index 6 and out-of-range indices return
		/// default instead of throwing.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return (Number)this.Id;
				case 1:
					return (Number)this.InitialDestinationId;
				case 2:
					return (Number)this.ExpeditionPreparationSeconds;
				case 3:
					return (Number)this.ReceiveReportDramaMasterId;
				case 4:
					return (Number)this.GreateSuccessDramaMasterId;
				case 5:
					return (Number)this.CompleteRewardDramaMasterId;
				default:
					return default;
			}
		}

		/// <summary>
		/// Each int case unboxes, so value must be a boxed int. For example, Set(2, 30) sets
		/// ExpeditionPreparationSeconds to 30, while Set(2, 30L) throws InvalidCastException.
		/// Unknown indices, such as 7, change nothing.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 1:
					this.InitialDestinationId = (int)value;
					break;
				case 2:
					this.ExpeditionPreparationSeconds = (int)value;
					break;
				case 3:
					this.ReceiveReportDramaMasterId = (int)value;
					break;
				case 4:
					this.GreateSuccessDramaMasterId = (int)value;
					break;
				case 5:
					this.CompleteRewardDramaMasterId = (int)value;
					break;
				case 6:
					this.AbilityCodeGroups = (AbilityCodeGroup[])value;
					break;
			}
		}

		/// <summary>
		/// Mirrors Set for indices 0 to 5 through the explicit Number-to-int conversion; index 6 is
		/// not a number field and is ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 1:
					this.InitialDestinationId = (int)value;
					break;
				case 2:
					this.ExpeditionPreparationSeconds = (int)value;
					break;
				case 3:
					this.ReceiveReportDramaMasterId = (int)value;
					break;
				case 4:
					this.GreateSuccessDramaMasterId = (int)value;
					break;
				case 5:
					this.CompleteRewardDramaMasterId = (int)value;
					break;
			}
		}

		/// <summary>
		/// Only stores the repository in _masters; the AbilityCodeGroups array is not passed it
		/// here.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
		}

		/// <summary> 初期派遣地を返します </summary>
		public ExpeditionDestinationMaster ExpeditionDestinationMaster => this.MasterRepository.GetExpeditionDestination(this.InitialDestinationId);

		/// <summary> 派遣報告ドラマを返します </summary>
		public DramaMaster ReceiveReportDramaMaster => this.MasterRepository.GetDrama(this.ReceiveReportDramaMasterId);

		/// <summary> 大成功時のドラマを返します </summary>
		public DramaMaster GreateSuccessDramaMaster => this.MasterRepository.GetDrama(this.GreateSuccessDramaMasterId);

		/// <summary> 成功時のドラマを返します </summary>
		public DramaMaster CompleteRewardDramaMaster => this.MasterRepository.GetDrama(this.CompleteRewardDramaMasterId);
	}
}
