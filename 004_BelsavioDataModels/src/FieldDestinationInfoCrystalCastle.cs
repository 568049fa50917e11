/*
 * Destination details for a crystal castle target on the field. It holds a name and an alliance
 * tag, serialized as fields 0 and 1, and gives access to the present world through the sync
 * repository.
 */
namespace Belsavio.DataModels
{
	using System.Runtime.Serialization;

	using GeneratedCommon;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;

	[DataContract, GeneratedCommon.Record]
	public class FieldDestinationInfoCrystalCastle : FieldDestinationInfo, IAllianceTagHolder, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
	{
		protected SyncRepository _inventories;

		/// <summary>
		/// Reads the world from _inventories, so SetRepository must run first.
		/// </summary>
		public World PresentWorld { get { return _inventories.World.Item; } }
		public override FieldDestinationInfoType Discriminator { get { return FieldDestinationInfoType.CrystalCastle; } }
		/// <summary>
		/// Name is field 0 and AllianceTag is field 1 here, the reverse of
		/// FieldDestinationInfoUser. The table in the static constructor and the Get/Set switches
		/// must keep the same order.
		/// </summary>
		[DataMember(Order = 0), GeneratedCommon.RecordField(0)]
		public string Name { get; set; }
		[DataMember(Order = 1), GeneratedCommon.RecordField(1)]
		public string AllianceTag { get; set; }

		public FieldDestinationInfoCrystalCastle()
		{
		}

		public FieldDestinationInfoCrystalCastle(string name, string allianceTag)
		{
			this.Name = name;
			this.AllianceTag = allianceTag;
		}

		public FieldDestinationInfoCrystalCastle(FieldDestinationInfoCrystalCastle x)
			: this(x.Name, x.AllianceTag)
		{
		}

		static FieldDestinationInfoCrystalCastle()
		{
			var fields = new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(string), "name", 0),
				new RecordFieldInfo(typeof(string), "alliance_tag", 1),
			};

			// Registers the field table and the New factory with TypeRepository on first use of
			// the type.
			TypeRepository.Register(typeof(FieldDestinationInfoCrystalCastle), new MergedChildTypeInfo(typeof(FieldDestinationInfoCrystalCastle), fields, 2054201745, New, 4, null));
		}

		static FieldDestinationInfoCrystalCastle New()
		{
			return new FieldDestinationInfoCrystalCastle();
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Name;
				case 1: return this.AllianceTag;
				default: return null;
			}
		}

		/// <summary>
		/// Unknown indexes are ignored. A non-string value throws on the cast.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Name = (string)value; break;
				case 1: this.AllianceTag = (string)value; break;
			}
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
		}
	}
}
