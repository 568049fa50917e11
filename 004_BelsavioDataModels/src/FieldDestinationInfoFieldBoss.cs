/*
 * Destination details for a field boss target. Only the boss master id is serialized; the display
 * name and level are looked up from the master repository each time they are read.
 */
namespace Belsavio.DataModels
{
	using System.Runtime.Serialization;

	using GeneratedCommon;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;

	[DataContract, GeneratedCommon.Record]
	public class FieldDestinationInfoFieldBoss : FieldDestinationInfo, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		/// <summary>
		/// Both properties go through FieldBossMaster, so they fail until the master repository has
		/// been set.
		/// </summary>
		public string Name { get { return this.FieldBossMaster.Name; } }
		public int Level { get { return this.FieldBossMaster.Level; } }

		public override FieldDestinationInfoType Discriminator { get { return FieldDestinationInfoType.FieldBoss; } }
		/// <summary>
		/// The only serialized field. Its index 0 must match the field table and the Get/Set
		/// switches.
		/// </summary>
		[DataMember(Order = 0), GeneratedCommon.RecordField(0)]
		public int MasterId { get; set; }

		public FieldDestinationInfoFieldBoss()
		{
		}

		public FieldDestinationInfoFieldBoss(int masterId)
		{
			this.MasterId = masterId;
		}

		public FieldDestinationInfoFieldBoss(FieldDestinationInfoFieldBoss x)
			: this(x.MasterId)
		{
		}

		static FieldDestinationInfoFieldBoss()
		{
			var fields = new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "master_id", 0),
			};

			// Registers the one-field table and the New factory with TypeRepository on first use.
			TypeRepository.Register(typeof(FieldDestinationInfoFieldBoss), new MergedChildTypeInfo(typeof(FieldDestinationInfoFieldBoss), fields, -502133231, New, 2, null));
		}

		static FieldDestinationInfoFieldBoss New()
		{
			return new FieldDestinationInfoFieldBoss();
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.MasterId;
				default: return null;
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.MasterId = (int)value; break;
			}
		}

		/// <summary>
		/// Must be called before Name, Level or FieldBossMaster are read.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
		}

		public FieldBossMaster FieldBossMaster { get { return this._masters.GetFieldBoss(this.MasterId); } }

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
		}
	}
}
