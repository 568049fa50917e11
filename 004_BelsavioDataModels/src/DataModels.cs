/*
 * Defines request and response records for fetching lists of master data and field boss details.
 * Each record exposes its fields by position through IRecordAccessor.Get/Set. Its static
 * constructor registers the same positions, with snake_case field names, in TypeRepository.
 * Constructors that take values deep-clone reference-type arguments, so a new record never shares
 * them with the caller. Responses carrying master arrays also implement IDependent and push each
 * repository they receive into the array they currently hold.
 */
using GeneratedCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Request carrying one GetMastersOption; field position 0 in both the accessor switches and
	/// the registered metadata.
	/// </summary>
	public class GetEffectiveTitleMastersRequest: IRecordAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetEffectiveTitleMastersRequest() { }
		/// <summary>
		/// A null option leaves Option null rather than creating a default; a non-null option is
		/// stored as a deep clone, so later changes to the argument do not reach this request.
		/// </summary>
		public GetEffectiveTitleMastersRequest(GetMastersOption option)
		{
			if (option != null) Option = option.DeepClone();
		}

		/// <summary>
		/// Copies through the option constructor, so the copy gets its own clone of Option; passing
		/// a null x throws NullReferenceException when x.Option is read.
		/// </summary>
		public GetEffectiveTitleMastersRequest(GetEffectiveTitleMastersRequest x)
			: this(x.Option)
		{ }

		
		/// <summary>
		/// Position-based read used in place of property names; the case numbers must stay equal to
		/// the indexes registered in the static constructor.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Option;

			}
			// Any position other than 0 reads as null instead of throwing, so a null can mean
			// either an unset Option or an unknown index.
			return null;
		}

		/// <summary>
		/// Position-based write that stores value by reference, with no deep clone, unlike the
		/// option constructor.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 // A non-null value of another type throws InvalidCastException; null is accepted and
			 // clears Option. Writes to unknown positions are ignored.
			 case 0: this.Option = (GetMastersOption)value; break;

			}
		}
			/// <summary>
			/// Runs once, before the type is first instantiated or a static member is used, so the
			/// metadata is in TypeRepository before any instance exists; the RecordFieldInfo
			/// entries list type, name and position for each field.
			/// </summary>
			static GetEffectiveTitleMastersRequest() {
				TypeRepository.Register(
					typeof(GetEffectiveTitleMastersRequest),
					new ComplexTypeInfo(
						typeof(GetEffectiveTitleMastersRequest),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(GetMastersOption),
								"option",
								0
							),

						},
						988334224,
						New
											,null
					)
				);
			}
			/// <summary>
			/// Factory handed to ComplexTypeInfo; it yields a record with every field unset.
			/// </summary>
			private static GetEffectiveTitleMastersRequest New() => new GetEffectiveTitleMastersRequest();
	}

	/// <summary>
	/// Response holding the effective title masters as an array; unlike the other master responses
	/// it implements no IDependent interface, so it receives no repository.
	/// </summary>
	public class GetEffectiveTitleMastersResponse: IRecordAccessor
	{
		public EffectiveTitleMaster[] Masters { get; set; }

		public GetEffectiveTitleMastersResponse() { }
		public GetEffectiveTitleMastersResponse(IEnumerable<EffectiveTitleMaster> masters)
		{
			// Select clones each element lazily and ToArray forces the clones, so Masters is a new
			// array of new objects; a null sequence leaves Masters null, and an empty one gives an
			// empty array.
			if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
		}

		public GetEffectiveTitleMastersResponse(GetEffectiveTitleMastersResponse x)
			: this(x.Masters)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 // Returns the array itself, so edits made through the returned array change this
			 // response.
			 case 0: return this.Masters;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 // The cast needs an EffectiveTitleMaster[] (or null); a List or other sequence throws
			 // InvalidCastException.
			 case 0: this.Masters = (EffectiveTitleMaster[])value; break;

			}
		}
			static GetEffectiveTitleMastersResponse() {
				TypeRepository.Register(
					typeof(GetEffectiveTitleMastersResponse),
					new ComplexTypeInfo(
						typeof(GetEffectiveTitleMastersResponse),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(EffectiveTitleMaster[]),
								"masters",
								0
							),

						},
						1934791706,
						New
											,null
					)
				);
			}
			private static GetEffectiveTitleMastersResponse New() => new GetEffectiveTitleMastersResponse();
	}

	/// <summary>
	/// Same shape as the title masters request, for enhancer masters: one option at position 0,
	/// deep-cloned on construction.
	/// </summary>
	public class GetEnhancerMastersRequest: IRecordAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetEnhancerMastersRequest() { }
		public GetEnhancerMastersRequest(GetMastersOption option)
		{
			if (option != null) Option = option.DeepClone();
		}

		public GetEnhancerMastersRequest(GetEnhancerMastersRequest x)
			: this(x.Option)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Option;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Option = (GetMastersOption)value; break;

			}
		}
			static GetEnhancerMastersRequest() {
				TypeRepository.Register(
					typeof(GetEnhancerMastersRequest),
					new ComplexTypeInfo(
						typeof(GetEnhancerMastersRequest),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(GetMastersOption),
								"option",
								0
							),

						},
						695915499,
						New
											,null
					)
				);
			}
			private static GetEnhancerMastersRequest New() => new GetEnhancerMastersRequest();
	}

	/// <summary>
	/// Enhancer master response that accepts two repositories, one through each IDependent
	/// interface; each is kept in its own field and passed on to the held array.
	/// </summary>
	public class GetEnhancerMastersResponse: IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		/// <summary>
		/// Set only by the MasterRepository SetRepository call; null until then.
		/// </summary>
		protected MasterRepository _masters;
		/// <summary>
		/// Set only by the SyncRepository SetRepository call; kept separately from the master
		/// repository.
		/// </summary>
		protected SyncRepository _inventories;
		public EnhancerMaster[] Masters { get; set; }

		public GetEnhancerMastersResponse() { }
		public GetEnhancerMastersResponse(IEnumerable<EnhancerMaster> masters)
		{
			if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
		}

		public GetEnhancerMastersResponse(GetEnhancerMastersResponse x)
			: this(x.Masters)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Masters;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Masters = (EnhancerMaster[])value; break;

			}
		}

		/// <summary>
		/// Stores the repository before forwarding it, so the field is set even when there is no
		/// array to forward to.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// Forwarding reaches only the array present at call time: if Masters is null now, or
			// replaced afterwards through the setter or accessor Set, the new elements do not get
			// this repository. Populate Masters before calling this.
			if(this.Masters != null) this.Masters.SetRepository(repository);

		}
		/// <summary>
		/// Handled apart from the MasterRepository call; the two may come in either order, and each
		/// forwards only its own repository to the current array.
		/// </summary>
		void IDependent<SyncRepository>.  SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			// Same rule as the master repository: a null Masters skips forwarding, and the
			// repository is only stored in the field.
			if(this.Masters != null) this.Masters.SetRepository(repository);

		}
			/// <summary>
			/// Registers one field, masters, at position 0; the two repository fields are not
			/// registered, so they are not part of the indexed record.
			/// </summary>
			static GetEnhancerMastersResponse() {
				TypeRepository.Register(
					typeof(GetEnhancerMastersResponse),
					new ComplexTypeInfo(
						typeof(GetEnhancerMastersResponse),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(EnhancerMaster[]),
								"masters",
								0
							),

						},
						1276920345,
						New
											,null
					)
				);
			}
			private static GetEnhancerMastersResponse New() => new GetEnhancerMastersResponse();
	}

	/// <summary>
	/// Request for equipment masters; same single option at position 0 as the other master
	/// requests.
	/// </summary>
	public class GetEquipmentMastersRequest: IRecordAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetEquipmentMastersRequest() { }
		public GetEquipmentMastersRequest(GetMastersOption option)
		{
			if (option != null) Option = option.DeepClone();
		}

		public GetEquipmentMastersRequest(GetEquipmentMastersRequest x)
			: this(x.Option)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Option;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Option = (GetMastersOption)value; break;

			}
		}
			static GetEquipmentMastersRequest() {
				TypeRepository.Register(
					typeof(GetEquipmentMastersRequest),
					new ComplexTypeInfo(
						typeof(GetEquipmentMastersRequest),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(GetMastersOption),
								"option",
								0
							),

						},
						739886404,
						New
											,null
					)
				);
			}
			private static GetEquipmentMastersRequest New() => new GetEquipmentMastersRequest();
	}

	/// <summary>
	/// Equipment master response; takes only a MasterRepository and passes it to the held array.
	/// </summary>
	public class GetEquipmentMastersResponse: IRecordAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;
		public EquipmentMaster[] Masters { get; set; }

		public GetEquipmentMastersResponse() { }
		public GetEquipmentMastersResponse(IEnumerable<EquipmentMaster> masters)
		{
			if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
		}

		public GetEquipmentMastersResponse(GetEquipmentMastersResponse x)
			: this(x.Masters)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Masters;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Masters = (EquipmentMaster[])value; break;

			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// Forwarding happens only when Masters is set at call time; an array assigned later
			// does not receive the repository.
			if(this.Masters != null) this.Masters.SetRepository(repository);

		}
			static GetEquipmentMastersResponse() {
				TypeRepository.Register(
					typeof(GetEquipmentMastersResponse),
					new ComplexTypeInfo(
						typeof(GetEquipmentMastersResponse),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(EquipmentMaster[]),
								"masters",
								0
							),

						},
						1580036186,
						New
											,null
					)
				);
			}
			private static GetEquipmentMastersResponse New() => new GetEquipmentMastersResponse();
	}

	/// <summary>
	/// Request for equipment recipe masters, holding one deep-cloned option at position 0.
	/// </summary>
	public class GetEquipmentRecipeMastersRequest: IRecordAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetEquipmentRecipeMastersRequest() { }
		public GetEquipmentRecipeMastersRequest(GetMastersOption option)
		{
			if (option != null) Option = option.DeepClone();
		}

		public GetEquipmentRecipeMastersRequest(GetEquipmentRecipeMastersRequest x)
			: this(x.Option)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Option;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Option = (GetMastersOption)value; break;

			}
		}
			static GetEquipmentRecipeMastersRequest() {
				TypeRepository.Register(
					typeof(GetEquipmentRecipeMastersRequest),
					new ComplexTypeInfo(
						typeof(GetEquipmentRecipeMastersRequest),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(GetMastersOption),
								"option",
								0
							),

						},
						2011152489,
						New
											,null
					)
				);
			}
			private static GetEquipmentRecipeMastersRequest New() => new GetEquipmentRecipeMastersRequest();
	}

	/// <summary>
	/// Equipment recipe master response; its IDependent handling matches the equipment response.
	/// </summary>
	public class GetEquipmentRecipeMastersResponse: IRecordAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;
		public EquipmentRecipeMaster[] Masters { get; set; }

		public GetEquipmentRecipeMastersResponse() { }
		public GetEquipmentRecipeMastersResponse(IEnumerable<EquipmentRecipeMaster> masters)
		{
			if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
		}

		public GetEquipmentRecipeMastersResponse(GetEquipmentRecipeMastersResponse x)
			: this(x.Masters)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Masters;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Masters = (EquipmentRecipeMaster[])value; break;

			}
		}

		/// <summary>
		/// Store first, then forward to the current array if there is one; call after Masters is
		/// filled.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if(this.Masters != null) this.Masters.SetRepository(repository);

		}
			static GetEquipmentRecipeMastersResponse() {
				TypeRepository.Register(
					typeof(GetEquipmentRecipeMastersResponse),
					new ComplexTypeInfo(
						typeof(GetEquipmentRecipeMastersResponse),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(EquipmentRecipeMaster[]),
								"masters",
								0
							),

						},
						-2139697834,
						New
											,null
					)
				);
			}
			private static GetEquipmentRecipeMastersResponse New() => new GetEquipmentRecipeMastersResponse();
	}

	/// <summary>
	/// Request for equipment series masters, holding one deep-cloned option at position 0.
	/// </summary>
	public class GetEquipmentSeriesMastersRequest: IRecordAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetEquipmentSeriesMastersRequest() { }
		public GetEquipmentSeriesMastersRequest(GetMastersOption option)
		{
			if (option != null) Option = option.DeepClone();
		}

		public GetEquipmentSeriesMastersRequest(GetEquipmentSeriesMastersRequest x)
			: this(x.Option)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Option;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Option = (GetMastersOption)value; break;

			}
		}
			static GetEquipmentSeriesMastersRequest() {
				TypeRepository.Register(
					typeof(GetEquipmentSeriesMastersRequest),
					new ComplexTypeInfo(
						typeof(GetEquipmentSeriesMastersRequest),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(GetMastersOption),
								"option",
								0
							),

						},
						-1201463765,
						New
											,null
					)
				);
			}
			private static GetEquipmentSeriesMastersRequest New() => new GetEquipmentSeriesMastersRequest();
	}

	/// <summary>
	/// Equipment series master response, with the same copy, accessor and repository-forwarding
	/// rules as the other master responses.
	/// </summary>
	public class GetEquipmentSeriesMastersResponse: IRecordAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;
		public EquipmentSeriesMaster[] Masters { get; set; }

		public GetEquipmentSeriesMastersResponse() { }
		public GetEquipmentSeriesMastersResponse(IEnumerable<EquipmentSeriesMaster> masters)
		{
			if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
		}

		public GetEquipmentSeriesMastersResponse(GetEquipmentSeriesMastersResponse x)
			: this(x.Masters)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 case 0: return this.Masters;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 case 0: this.Masters = (EquipmentSeriesMaster[])value; break;

			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// Only the elements present now receive the repository; replacing Masters later drops
			// that link for the new array.
			if(this.Masters != null) this.Masters.SetRepository(repository);

		}
			static GetEquipmentSeriesMastersResponse() {
				TypeRepository.Register(
					typeof(GetEquipmentSeriesMastersResponse),
					new ComplexTypeInfo(
						typeof(GetEquipmentSeriesMastersResponse),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(EquipmentSeriesMaster[]),
								"masters",
								0
							),

						},
						-796728022,
						New
											,null
					)
				);
			}
			private static GetEquipmentSeriesMastersResponse New() => new GetEquipmentSeriesMastersResponse();
	}

	/// <summary>
	/// Request carrying a single int at position 0, registered under the name id.
	/// </summary>
	public class GetFieldBossAdditionalInfoRequest: IRecordAccessor
	{
		public int Id { get; set; }

		public GetFieldBossAdditionalInfoRequest() { }
		public GetFieldBossAdditionalInfoRequest(int id)
		{
			// Value type, so it is copied directly; no null check or clone is involved.
			this.Id = id;
		}

		public GetFieldBossAdditionalInfoRequest(GetFieldBossAdditionalInfoRequest x)
			: this(x.Id)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 // Boxes the int, so Get never returns null for position 0; an unset Id reads as boxed
			 // 0.
			 case 0: return this.Id;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 // Unboxing needs a boxed int exactly: null throws NullReferenceException, and a boxed
			 // long such as 5L throws InvalidCastException.
			 case 0: this.Id = (int)value; break;

			}
		}
			static GetFieldBossAdditionalInfoRequest() {
				TypeRepository.Register(
					typeof(GetFieldBossAdditionalInfoRequest),
					new ComplexTypeInfo(
						typeof(GetFieldBossAdditionalInfoRequest),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(int),
								"id",
								0
							),

						},
						-1579974156,
						New
											,null
					)
				);
			}
			private static GetFieldBossAdditionalInfoRequest New() => new GetFieldBossAdditionalInfoRequest();
	}

	/// <summary>
	/// Response with three independent parts at positions 0 to 2; any of them may be null.
	/// </summary>
	public class GetFieldBossAdditionalInfoResponse: IRecordAccessor
	{
		public FieldBossComboBonus ComboBonus { get; set; }
		public FieldBossSummonInfo SummonInfo { get; set; }
		public FieldBossTimeAttackInfo TimeAttackInfo { get; set; }

		public GetFieldBossAdditionalInfoResponse() { }
		/// <summary>
		/// Each argument is checked on its own, so passing (bonus, null, info) clones the first and
		/// third and leaves SummonInfo null.
		/// </summary>
		public GetFieldBossAdditionalInfoResponse(FieldBossComboBonus comboBonus, FieldBossSummonInfo summonInfo, FieldBossTimeAttackInfo timeAttackInfo)
		{
			if (comboBonus != null) ComboBonus = comboBonus.DeepClone();
			if (summonInfo != null) SummonInfo = summonInfo.DeepClone();
			if (timeAttackInfo != null) TimeAttackInfo = timeAttackInfo.DeepClone();
		}

		public GetFieldBossAdditionalInfoResponse(GetFieldBossAdditionalInfoResponse x)
			: this(x.ComboBonus, x.SummonInfo, x.TimeAttackInfo)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 // Positions follow the registration order: 0 combo_bonus, 1 summon_info, 2
			 // time_attack_info; reordering one side without the other swaps fields.
			 case 0: return this.ComboBonus;
			 case 1: return this.SummonInfo;
			 case 2: return this.TimeAttackInfo;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 // Each case casts to its own type, so putting a FieldBossSummonInfo at position 0
			 // throws InvalidCastException.
			 case 0: this.ComboBonus = (FieldBossComboBonus)value; break;
			 case 1: this.SummonInfo = (FieldBossSummonInfo)value; break;
			 case 2: this.TimeAttackInfo = (FieldBossTimeAttackInfo)value; break;

			}
		}
			/// <summary>
			/// The three RecordFieldInfo entries give the names and positions used by Get/Set
			/// above; a new field needs an entry here plus matching switch cases.
			/// </summary>
			static GetFieldBossAdditionalInfoResponse() {
				TypeRepository.Register(
					typeof(GetFieldBossAdditionalInfoResponse),
					new ComplexTypeInfo(
						typeof(GetFieldBossAdditionalInfoResponse),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(FieldBossComboBonus),
								"combo_bonus",
								0
							),
							new RecordFieldInfo(
								typeof(FieldBossSummonInfo),
								"summon_info",
								1
							),
							new RecordFieldInfo(
								typeof(FieldBossTimeAttackInfo),
								"time_attack_info",
								2
							),

						},
						945778773,
						New
											,null
					)
				);
			}
			private static GetFieldBossAdditionalInfoResponse New() => new GetFieldBossAdditionalInfoResponse();
	}

	/// <summary>
	/// Request mixing a nullable world id, an int id and a RankingType, all value types, so copying
	/// never clones.
	/// </summary>
	public class GetFieldBossAttackRankingsRequest: IRecordAccessor
	{
		/// <summary>
		/// Only this field can be null; the registration lists it as Nullable&lt;int&gt; at
		/// position 0.
		/// </summary>
		public Nullable<int> WorldId { get; set; }
		public int Id { get; set; }
		public RankingType Type { get; set; }

		public GetFieldBossAttackRankingsRequest() { }
		public GetFieldBossAttackRankingsRequest(Nullable<int> worldId, int id, RankingType type)
		{
			// Assigned directly, so a null world id stays null.
			this.WorldId = worldId;
			this.Id = id;
			this.Type = type;
		}

		public GetFieldBossAttackRankingsRequest(GetFieldBossAttackRankingsRequest x)
			: this(x.WorldId, x.Id, x.Type)
		{ }

		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			 // A null WorldId boxes to a null reference, so Get(0) returns null both for an unset
			 // world id and, as for any index, for an out-of-range position.
			 case 0: return this.WorldId;
			 case 1: return this.Id;
			 case 2: return this.Type;

			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			 // Unboxing null to Nullable<int> gives a null WorldId instead of throwing, unlike the
			 // int cast for Id one line below.
			 case 0: this.WorldId = (Nullable<int>)value; break;
			 case 1: this.Id = (int)value; break;
			 case 2: this.Type = (RankingType)value; break;

			}
		}
			/// <summary>
			/// Registers world_id, id and type at positions 0, 1 and 2, which must match the switch
			/// cases in Get and Set.
			/// </summary>
			static GetFieldBossAttackRankingsRequest() {
				TypeRepository.Register(
					typeof(GetFieldBossAttackRankingsRequest),
					new ComplexTypeInfo(
						typeof(GetFieldBossAttackRankingsRequest),
						new RecordFieldInfo[]{ 
							new RecordFieldInfo(
								typeof(Nullable<int>),
								"world_id",
								0
							),
							new RecordFieldInfo(
								typeof(int),
								"id",
								1
							),
							new RecordFieldInfo(
								typeof(RankingType),
								"type",
								2
							),

						},
						-1440179577,
						New
											,null
					)
				);
			}
			/// <summary>
			/// Factory for the registration; a fresh request has WorldId null, Id 0 and Type at its
			/// default enum value.
			/// </summary>
			private static GetFieldBossAttackRankingsRequest New() => new GetFieldBossAttackRankingsRequest();
	}

}
