/*
 * Defines the request and response records for changing an equipment suite symbol, a hero, a
 * portable account id or password, and a skin. Each struct's static constructor registers a field
 * table with TypeRepository, giving each field a snake_case name and an index. The explicit
 * IRecordAccessor and IRecordNumberAccessor methods read and write fields by those same indices,
 * as boxed objects or as Number values. Responses that carry SyncDifference data also pass
 * repositories down to it and list it through ISyncDifferenceResponse.Items.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Two indexed fields: Suite at 0 and the optional EquipmentSuiteSymbolMasterId at 1. The same
	/// index appears in the registered table and in all four accessor switches, so adding or moving
	/// a field means changing all five places together.
	/// </summary>
	public struct ChangeEquipmentSuiteSymbolRequest
		: IRecordAccessor
			, IRecordNumberAccessor
	{
		/// <summary>
		/// The runtime runs this registration once, when it initializes the type, for example on
		/// the first call to the parameterized constructor. A value made with default(...) does not
		/// trigger it on its own.
		/// </summary>
		static ChangeEquipmentSuiteSymbolRequest()
		{
			// The third argument is the index the accessors switch on. The fourth is true exactly
			// for the fields that GetNumber and SetNumber handle, and here that is both fields.
			// The factory yields default, so Suite starts at 0 with no master id.
			TypeRepository.Register(typeof(ChangeEquipmentSuiteSymbolRequest), new ComplexTypeInfo(typeof(ChangeEquipmentSuiteSymbolRequest), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(Int32), "suite", 0, true),
				new RecordFieldInfo(typeof(Nullable<Int32>), "equipment_suite_symbol_master_id", 1, true)
			}, 1359233666, () => default(ChangeEquipmentSuiteSymbolRequest), null));
		}

		public ChangeEquipmentSuiteSymbolRequest(
			Int32 suite
			, Nullable<Int32> equipmentSuiteSymbolMasterId)
		{
			Suite = suite;
			EquipmentSuiteSymbolMasterId = equipmentSuiteSymbolMasterId;
		}

		public Int32 Suite { get; set; }
		public Nullable<Int32> EquipmentSuiteSymbolMasterId { get; set; }
		
		/// <summary>
		/// Boxes the field at the given index. A Nullable&lt;Int32&gt; with no value boxes to null,
		/// so Get(1) returns null both for an empty master id and for any index other than 0 or 1.
		/// </summary>
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return Suite;
				case 1: return EquipmentSuiteSymbolMasterId;
			}
			return null;
		}
		/// <summary>
		/// Indices outside 0 and 1 return default(Number) rather than throwing.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)Suite;
				case 1: return (GeneratedCommon.Serialization.Number)EquipmentSuiteSymbolMasterId;
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// On a struct, a call through this interface runs on a boxed copy, so the change lands in
		/// the box and not in the caller's variable. Case 0 unboxes to Int32, which throws on null
		/// or on a boxed Int64. Case 1 accepts null as no value, and other indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: Suite = (Int32)value; break;
				case 1: EquipmentSuiteSymbolMasterId = (Nullable<Int32>)value; break;
			}
		}
		/// <summary>
		/// Converts back to each field's type through Number's explicit conversions. Unknown
		/// indices change nothing.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: Suite = (Int32)value; break;
				case 1: EquipmentSuiteSymbolMasterId = (Nullable<Int32>)value; break;
			}
		}
	}
	/// <summary>
	/// The one registered field is flagged false, so both number accessors are empty switches.
	/// GetNumber always returns default(Number) and SetNumber never changes anything.
	/// </summary>
	public struct ChangeEquipmentSuiteSymbolResponse
		: IRecordAccessor
			, IRecordNumberAccessor
			, IDependent<SyncRepository>
			, IDependent<MasterRepository>
			, ISyncDifferenceResponse
	{
		static ChangeEquipmentSuiteSymbolResponse()
		{
			TypeRepository.Register(typeof(ChangeEquipmentSuiteSymbolResponse), new ComplexTypeInfo(typeof(ChangeEquipmentSuiteSymbolResponse), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(SyncDifference<EquipmentSuite>), "equipment_suites", 0, false)
			}, 1655224893, () => default(ChangeEquipmentSuiteSymbolResponse), null));
		}

		public ChangeEquipmentSuiteSymbolResponse(
			SyncDifference<EquipmentSuite> equipmentSuites)
		{
			EquipmentSuites = equipmentSuites;
		}

		public SyncDifference<EquipmentSuite> EquipmentSuites { get; set; }
		
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return EquipmentSuites;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: EquipmentSuites = (SyncDifference<EquipmentSuite>)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
		/// <summary>
		/// Both repository overloads forward to EquipmentSuites only when it is set, so on a
		/// default response they do nothing.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (EquipmentSuites != null) EquipmentSuites.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (EquipmentSuites != null) EquipmentSuites.SetRepository(repository);
		}
		/// <summary>
		/// The getter is an iterator, so the null check runs only when the sequence is enumerated.
		/// It checks a copy of the struct taken when the getter is called, so a later assignment to
		/// EquipmentSuites is not seen. It yields one item named after the property, or nothing
		/// when the field is null.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (EquipmentSuites != null) yield return new SyncDifferenceItem("EquipmentSuites", EquipmentSuites);
			}
		}
	}
	/// <summary>
	/// A single numeric field, HeroTemplateId, sits at index 0. It is flagged true, so both
	/// accessor pairs handle it.
	/// </summary>
	public struct ChangeHeroRequest
		: IRecordAccessor
			, IRecordNumberAccessor
	{
		static ChangeHeroRequest()
		{
			TypeRepository.Register(typeof(ChangeHeroRequest), new ComplexTypeInfo(typeof(ChangeHeroRequest), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(Int32), "hero_template_id", 0, true)
			}, 1639314722, () => default(ChangeHeroRequest), null));
		}

		public ChangeHeroRequest(
			Int32 heroTemplateId)
		{
			HeroTemplateId = heroTemplateId;
		}

		public Int32 HeroTemplateId { get; set; }
		
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return HeroTemplateId;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)HeroTemplateId;
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// The unboxing cast throws on null or on a boxed value that is not exactly Int32. Other
		/// indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: HeroTemplateId = (Int32)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: HeroTemplateId = (Int32)value; break;
			}
		}
	}
	/// <summary>
	/// The field is registered as an array of differences rather than a single SyncDifference.
	/// Apart from that, the shape matches ChangeEquipmentSuiteSymbolResponse.
	/// </summary>
	public struct ChangeHeroResponse
		: IRecordAccessor
			, IRecordNumberAccessor
			, IDependent<SyncRepository>
			, IDependent<MasterRepository>
			, ISyncDifferenceResponse
	{
		static ChangeHeroResponse()
		{
			TypeRepository.Register(typeof(ChangeHeroResponse), new ComplexTypeInfo(typeof(ChangeHeroResponse), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(SyncDifference<Valiant>[]), "valiants", 0, false)
			}, 820758002, () => default(ChangeHeroResponse), null));
		}

		public ChangeHeroResponse(
			SyncDifference<Valiant>[] valiants)
		{
			Valiants = valiants;
		}

		public SyncDifference<Valiant>[] Valiants { get; set; }
		
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return Valiants;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: Valiants = (SyncDifference<Valiant>[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
		/// <summary>
		/// Passes the repository to the whole array through one SetRepository call, skipping a null
		/// array.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (Valiants != null) Valiants.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (Valiants != null) Valiants.SetRepository(repository);
		}
		/// <summary>
		/// Yields the entire array as one item labelled Valiants, not one item per element. An
		/// empty array still produces that item, while null produces nothing.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Valiants != null) yield return new SyncDifferenceItem("Valiants", Valiants);
			}
		}
	}
	/// <summary>
	/// A single string field is flagged false, so the number accessors are empty. Get returns null
	/// both for a null Id and for an unknown index.
	/// </summary>
	public struct ChangePortableAccountIdRequest
		: IRecordAccessor
			, IRecordNumberAccessor
	{
		static ChangePortableAccountIdRequest()
		{
			TypeRepository.Register(typeof(ChangePortableAccountIdRequest), new ComplexTypeInfo(typeof(ChangePortableAccountIdRequest), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(String), "id", 0, false)
			}, 783219902, () => default(ChangePortableAccountIdRequest), null));
		}

		public ChangePortableAccountIdRequest(
			String id)
		{
			Id = id;
		}

		public String Id { get; set; }
		
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return Id;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				// A non-string value throws InvalidCastException, while null is stored as is.
				case 0: Id = (String)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
	/// <summary>
	/// Has the same single login_token layout as ChangePortableAccountPasswordResponse but
	/// registers its own distinct constant. Its Number accessors never read or write LoginToken.
	/// </summary>
	public struct ChangePortableAccountIdResponse
		: IRecordAccessor
			, IRecordNumberAccessor
	{
		static ChangePortableAccountIdResponse()
		{
			TypeRepository.Register(typeof(ChangePortableAccountIdResponse), new ComplexTypeInfo(typeof(ChangePortableAccountIdResponse), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(String), "login_token", 0, false)
			}, 1677333399, () => default(ChangePortableAccountIdResponse), null));
		}

		public ChangePortableAccountIdResponse(
			String loginToken)
		{
			LoginToken = loginToken;
		}

		public String LoginToken { get; set; }
		
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return LoginToken;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: LoginToken = (String)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
	/// <summary>
	/// One string field, password, is registered with its flag false. It is reachable only through
	/// Get and Set, and GetNumber always returns default(Number).
	/// </summary>
	public struct ChangePortableAccountPasswordRequest
		: IRecordAccessor
			, IRecordNumberAccessor
	{
		static ChangePortableAccountPasswordRequest()
		{
			TypeRepository.Register(typeof(ChangePortableAccountPasswordRequest), new ComplexTypeInfo(typeof(ChangePortableAccountPasswordRequest), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(String), "password", 0, false)
			}, -278608054, () => default(ChangePortableAccountPasswordRequest), null));
		}

		public ChangePortableAccountPasswordRequest(
			String password)
		{
			Password = password;
		}

		public String Password { get; set; }
		
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return Password;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: Password = (String)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
	/// <summary>
	/// Mirrors ChangePortableAccountIdResponse field for field. Code that handles either response
	/// reads LoginToken at index 0.
	/// </summary>
	public struct ChangePortableAccountPasswordResponse
		: IRecordAccessor
			, IRecordNumberAccessor
	{
		static ChangePortableAccountPasswordResponse()
		{
			TypeRepository.Register(typeof(ChangePortableAccountPasswordResponse), new ComplexTypeInfo(typeof(ChangePortableAccountPasswordResponse), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(String), "login_token", 0, false)
			}, -1360391275, () => default(ChangePortableAccountPasswordResponse), null));
		}

		public ChangePortableAccountPasswordResponse(
			String loginToken)
		{
			LoginToken = loginToken;
		}

		public String LoginToken { get; set; }
		
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return LoginToken;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: LoginToken = (String)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
	/// <summary>
	/// Laid out like ChangeEquipmentSuiteSymbolRequest: a required Int32 at index 0 and an optional
	/// Int32 at index 1, both flagged true and handled by all four accessors.
	/// </summary>
	public struct ChangeSkinRequest
		: IRecordAccessor
			, IRecordNumberAccessor
	{
		static ChangeSkinRequest()
		{
			TypeRepository.Register(typeof(ChangeSkinRequest), new ComplexTypeInfo(typeof(ChangeSkinRequest), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(Int32), "template_id", 0, true),
				new RecordFieldInfo(typeof(Nullable<Int32>), "skin_template_id", 1, true)
			}, -728941447, () => default(ChangeSkinRequest), null));
		}

		public ChangeSkinRequest(
			Int32 templateId
			, Nullable<Int32> skinTemplateId)
		{
			TemplateId = templateId;
			SkinTemplateId = skinTemplateId;
		}

		public Int32 TemplateId { get; set; }
		public Nullable<Int32> SkinTemplateId { get; set; }
		
		/// <summary>
		/// Boxes the field at the index. An empty SkinTemplateId and an out-of-range index both
		/// come back as null.
		/// </summary>
		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return TemplateId;
				case 1: return SkinTemplateId;
			}
			return null;
		}
		/// <summary>
		/// Out-of-range indices return default(Number).
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)TemplateId;
				// Relies on Number's explicit conversion from Nullable<Int32>, so what an empty
				// skin id turns into depends on that conversion.
				case 1: return (GeneratedCommon.Serialization.Number)SkinTemplateId;
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// Case 0 throws on null or on a non-Int32 box, while case 1 stores null as no value.
		/// Unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: TemplateId = (Int32)value; break;
				case 1: SkinTemplateId = (Nullable<Int32>)value; break;
			}
		}
		/// <summary>
		/// Each case casts the Number back through its explicit conversion to the field's type.
		/// Unknown indices leave the struct unchanged.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(Int32 index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: TemplateId = (Int32)value; break;
				case 1: SkinTemplateId = (Nullable<Int32>)value; break;
			}
		}
	}
}
