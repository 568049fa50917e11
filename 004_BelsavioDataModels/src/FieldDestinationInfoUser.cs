/*
 * Destination details for a user target. It holds the alliance tag and name, serialized as fields
 * 0 and 1, with the index-based accessors that record reflection uses.
 */
namespace Belsavio.DataModels
{
	using System.Runtime.Serialization;

	using GeneratedCommon.Reflection;

	[DataContract, GeneratedCommon.Record]
	public class FieldDestinationInfoUser : FieldDestinationInfo, IAllianceTagHolder, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
	{
		public override FieldDestinationInfoType Discriminator { get { return FieldDestinationInfoType.User; } }
		/// <summary>
		/// AllianceTag comes first here, the reverse of the crystal castle destination. Keep this
		/// order in step with the static field table and both switches.
		/// </summary>
		[DataMember(Order = 0), GeneratedCommon.RecordField(0)]
		public string AllianceTag { get; set; }
		[DataMember(Order = 1), GeneratedCommon.RecordField(1)]
		public string Name { get; set; }

		public FieldDestinationInfoUser()
		{
		}

		public FieldDestinationInfoUser(string allianceTag, string name)
		{
			this.AllianceTag = allianceTag;
			this.Name = name;
		}

		public FieldDestinationInfoUser(FieldDestinationInfoUser x)
			: this(x.AllianceTag, x.Name)
		{
		}

		static FieldDestinationInfoUser()
		{
			var fields = new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(string), "alliance_tag", 0),
				new RecordFieldInfo(typeof(string), "name", 1),
			};

			// Registers the field table and the New factory with TypeRepository on first use of
			// the type.
			TypeRepository.Register(typeof(FieldDestinationInfoUser), new MergedChildTypeInfo(typeof(FieldDestinationInfoUser), fields, -1979002842, New, 1, null));
		}

		static FieldDestinationInfoUser New()
		{
			return new FieldDestinationInfoUser();
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.AllianceTag;
				case 1: return this.Name;
				default: return null;
			}
		}

		/// <summary>
		/// An unknown index is ignored. A non-string value throws on the cast.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.AllianceTag = (string)value; break;
				case 1: this.Name = (string)value; break;
			}
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
		}
	}
}
