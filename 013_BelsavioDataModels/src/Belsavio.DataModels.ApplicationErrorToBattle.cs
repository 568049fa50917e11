/*
 * Defines serializable data records for application errors, asset meta values, battle voices,
 * portable-account authentication, badges and battle reports. Each type's static constructor
 * registers a field schema with TypeRepository: field type, wire name, index and a flag that is
 * true exactly for the fields the number accessors handle. A serializer can then read and write
 * any field by that index, either boxed through IRecordAccessor or as a Number through
 * IRecordNumberAccessor. AssetMetaData is an abstract base whose two subclasses are chosen by a
 * discriminator. BattleAssistedUser forwards the repositories it receives to the nested objects it
 * holds.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.Inventories;


namespace Belsavio.DataModels {
	/// <summary>
	/// Describes an error that is occured while application processes.
	/// </summary>
	public class ApplicationError : IRecordAccessor, IRecordNumberAccessor {

		/// <summary>
		/// Application error type.
		/// </summary>
		public ApplicationErrorType Type { get; set; }
		/// <summary>
		/// Error message.
		/// </summary>
		public string Message { get; set; }
		/// <summary>
		/// Message code which points message label in LABEL_DB.
		/// </summary>
		public int? MessageCode { get; set; }

		/// <summary>
		/// The parameterless constructor is what the factory lambda in the registration below
		/// calls, so a deserializer can create an empty instance and fill it through Set.
		/// </summary>
		public ApplicationError() { }
		public ApplicationError(ApplicationErrorType type, string message, int? messageCode) {
			this.Type = type;
			this.Message = message;
			this.MessageCode = messageCode;
		}

		/// <summary>
		/// Runs once before the type is first used. The indices given here (0 type, 1 message, 2
		/// message_code) must match the case labels in all four accessors; renumbering one side
		/// alone would route values into the wrong property.
		/// </summary>
		static ApplicationError() {
			TypeRepository.Register(typeof(ApplicationError), new ComplexTypeInfo(
				typeof(ApplicationError),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(ApplicationErrorType), "type", 0, true),
					new RecordFieldInfo(typeof(string), "message", 1, false),
					new RecordFieldInfo(typeof(int?), "message_code", 2, true),
				},
				1396607198,
				() => new ApplicationError(),
				null
			));
		}

		/// <summary>
		/// Returns the property boxed. An index outside 0–2 yields null, as does index 2 when
		/// MessageCode has no value, so a null result does not by itself show that the index was
		/// invalid.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			
			switch(index) {
				case 0: return this.Type;
				case 1: return this.Message;
				case 2: return this.MessageCode;
				default: return null;
			}
		}

		/// <summary>
		/// Only index 0 and index 2 have a numeric form, and the enum goes through int first. The
		/// string at index 1 and any unknown index fall through to default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) {
			
			switch(index) {
				case 0: return (Number)(int)this.Type;
				case 2: return (Number)this.MessageCode;
			}

			return default(Number);
		}

		/// <summary>
		/// Each cast throws if the value has the wrong type. An index outside 0–2 is silently
		/// ignored, leaving the object unchanged.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			
			switch(index) {
				case 0: this.Type = (ApplicationErrorType)value; break;
				case 1: this.Message = (string)value; break;
				case 2: this.MessageCode = (int?)value; break;
			}
		}

		/// <summary>
		/// The enum is rebuilt from the number's int value. Index 1 is skipped because Message has
		/// no numeric form.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			
			switch(index) {
				case 0: this.Type = (ApplicationErrorType)(int)value; break;
				case 2: this.MessageCode = (int?)value; break;
			}
		}
	}

	/// <summary>
	/// Describes miscellaneous meta value about an asset bundled in an asset bundle.
	/// </summary>
	public abstract class AssetMetaData : IRecordAccessor, IRecordNumberAccessor {

		/// <summary>
		/// Determines a type of a meta value.
		/// </summary>
		public virtual AssetMetaDataType Discriminator { get => 0; }
		
		/// <summary>
		/// Maps a discriminator to a fresh, empty subclass. Any value other than Padding or
		/// Dithering also produces an AssetMetaDataPadding, so an unrecognised discriminator still
		/// yields a usable object rather than null.
		/// </summary>
		public static AssetMetaData New(AssetMetaDataType disc) { switch(disc) {
			case AssetMetaDataType.Padding: return new AssetMetaDataPadding();
			case AssetMetaDataType.Dithering: return new AssetMetaDataDithering();
			default: return new AssetMetaDataPadding();
		}}

		/// <summary>
		/// The base registers no fields of its own, only the list of concrete subclasses. Each
		/// subclass registers itself separately with MergedChildTypeInfo, passing 1 for padding and
		/// 2 for dithering.
		/// </summary>
		static AssetMetaData() {
			TypeRepository.Register(typeof(AssetMetaData), new MergedBaseTypeInfo(
				typeof(AssetMetaData),
				new RecordFieldInfo[] {
					
				},
				-1302822775,
				new Type[] { 
					typeof(AssetMetaDataPadding),
					typeof(AssetMetaDataDithering),
				},
				null
			));
		}

		/// <summary>
		/// With no base fields, every index falls to the default and returns null. The `index - 0`
		/// offset leaves room for base fields, which would occupy the lowest indices.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			switch(index - 0) {
				
				default: return null;
			}
		}

		/// <summary>
		/// Always returns default(Number), because the switch has no cases.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index - 0) {
				
			}

			return default(Number);
		}

		/// <summary>
		/// Has no effect for any index, because the base has no fields to assign.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch(index - 0) {
				
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index - 0) {
				
			}
		}
	}

	/// <summary>
	/// Describes meta value about dithering option status on an asset.
	/// </summary>
	public class AssetMetaDataDithering : AssetMetaData, IRecordAccessor, IRecordNumberAccessor {

		/// <summary>
		/// Must agree with the case in AssetMetaData.New, so that a value built from its
		/// discriminator reports the same discriminator back.
		/// </summary>
		public override AssetMetaDataType Discriminator { get => AssetMetaDataType.Dithering; }

		public bool IsEnabled { get; set; }

		public AssetMetaDataDithering() { }
		public AssetMetaDataDithering(bool isEnabled) {
			this.IsEnabled = isEnabled;
		}

		/// <summary>
		/// Registers is_enabled at index 0 of the subclass's own field list, separate from the
		/// empty base list.
		/// </summary>
		static AssetMetaDataDithering() {
			TypeRepository.Register(typeof(AssetMetaDataDithering), new MergedChildTypeInfo(
				typeof(AssetMetaDataDithering),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(bool), "is_enabled", 0, true),
				},
				1502431460,
				() => new AssetMetaDataDithering(),
				2,
				null
			));
		}

		/// <summary>
		/// The subclass lists the interfaces again, so interface calls on an instance reach these
		/// implementations, not the empty ones in the base.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.IsEnabled;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				// The bool is converted through Number's own conversion from bool.
				case 0: return (Number)this.IsEnabled;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.IsEnabled = (bool)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
				// Reads the bool back through Number's explicit conversion, mirroring GetNumber.
				case 0: this.IsEnabled = (bool)value; break;
			}
		}
	}

	/// <summary>
	/// Describes meta value with an index of video padding options applied in the editor to an asset(sprite).
	/// </summary>
	public class AssetMetaDataPadding : AssetMetaData, IRecordAccessor, IRecordNumberAccessor {

		/// <summary>
		/// Must agree with the Padding case in AssetMetaData.New; that case is also the fallback
		/// for unknown discriminators.
		/// </summary>
		public override AssetMetaDataType Discriminator { get => AssetMetaDataType.Padding; }

		public int Padding { get; set; }

		public AssetMetaDataPadding() { }
		public AssetMetaDataPadding(int padding) {
			this.Padding = padding;
		}

		/// <summary>
		/// Registers padding at index 0, following the same layout as the dithering subclass.
		/// </summary>
		static AssetMetaDataPadding() {
			TypeRepository.Register(typeof(AssetMetaDataPadding), new MergedChildTypeInfo(
				typeof(AssetMetaDataPadding),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "padding", 0, true),
				},
				-237652085,
				() => new AssetMetaDataPadding(),
				1,
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.Padding;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				case 0: return (Number)this.Padding;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.Padding = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
				case 0: this.Padding = (int)value; break;
			}
		}
	}

	/// <summary>
	/// Pairs a victory flag with a list of voice entries. Only the flag has a numeric form, so the
	/// number accessors handle index 0 alone.
	/// </summary>
	public class AttackCityVoice : IRecordAccessor, IRecordNumberAccessor {

		public bool IsVictory { get; set; }
		public FriendshipVoiceLevelRangeMaster[] Voices { get; set; }

		public AttackCityVoice() { }
		public AttackCityVoice(bool isVictory, FriendshipVoiceLevelRangeMaster[] voices) {
			this.IsVictory = isVictory;
			this.Voices = voices;
		}

		/// <summary>
		/// Voices is flagged false because the array is reached only through Get and Set.
		/// </summary>
		static AttackCityVoice() {
			TypeRepository.Register(typeof(AttackCityVoice), new ComplexTypeInfo(
				typeof(AttackCityVoice),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(bool), "is_victory", 0, true),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "voices", 1, false),
				},
				-165304165,
				() => new AttackCityVoice(),
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.IsVictory;
				// Returns the array itself, so changes made to its elements affect this object.
				case 1: return this.Voices;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				case 0: return (Number)this.IsVictory;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.IsVictory = (bool)value; break;
				case 1: this.Voices = (FriendshipVoiceLevelRangeMaster[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
				case 0: this.IsVictory = (bool)value; break;
			}
		}
	}

	/// <summary>
	/// Like AttackCityVoice, but the voices are keyed by an attack effect enum instead of a victory
	/// flag.
	/// </summary>
	public class AttackFieldBossVoice : IRecordAccessor, IRecordNumberAccessor {

		public FieldBossAttackEffect EffectType { get; set; }
		public FriendshipVoiceLevelRangeMaster[] Voices { get; set; }

		public AttackFieldBossVoice() { }
		public AttackFieldBossVoice(FieldBossAttackEffect effectType, FriendshipVoiceLevelRangeMaster[] voices) {
			this.EffectType = effectType;
			this.Voices = voices;
		}

		static AttackFieldBossVoice() {
			TypeRepository.Register(typeof(AttackFieldBossVoice), new ComplexTypeInfo(
				typeof(AttackFieldBossVoice),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(FieldBossAttackEffect), "effect_type", 0, true),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "voices", 1, false),
				},
				-1796333642,
				() => new AttackFieldBossVoice(),
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.EffectType;
				case 1: return this.Voices;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				// The enum travels as its int value; SetNumber below converts it back the same
				// way.
				case 0: return (Number)(int)this.EffectType;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.EffectType = (FieldBossAttackEffect)value; break;
				case 1: this.Voices = (FriendshipVoiceLevelRangeMaster[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
				case 0: this.EffectType = (FieldBossAttackEffect)(int)value; break;
			}
		}
	}

	/// <summary>
	/// This is a struct, so the factory returns default(...) with Account null. Calling Set through
	/// the interface boxes the struct, and the change lands on that boxed copy, not on a caller's
	/// local variable.
	/// </summary>
	public struct AuthenticatePortableAccountRequest : IRecordAccessor, IRecordNumberAccessor {

		public PortableAccount Account { get; set; }

		public AuthenticatePortableAccountRequest(PortableAccount account) {
			this.Account = account;
		}

		static AuthenticatePortableAccountRequest() {
			TypeRepository.Register(typeof(AuthenticatePortableAccountRequest), new ComplexTypeInfo(
				typeof(AuthenticatePortableAccountRequest),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(PortableAccount), "account", 0, false),
				},
				1025277801,
				() => default(AuthenticatePortableAccountRequest),
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.Account;
				default: return null;
			}
		}

		/// <summary>
		/// There are no numeric fields, so this always returns default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.Account = (PortableAccount)value; break;
			}
		}

		/// <summary>
		/// Does nothing for any index, because Account is not numeric.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
			}
		}
	}

	/// <summary>
	/// Also a struct, so what holds for Set on the request struct applies here too. The factory's
	/// default value reads as not authenticated.
	/// </summary>
	public struct AuthenticatePortableAccountResponse : IRecordAccessor, IRecordNumberAccessor {

		public bool IsAuthenticated { get; set; }

		public AuthenticatePortableAccountResponse(bool isAuthenticated) {
			this.IsAuthenticated = isAuthenticated;
		}

		static AuthenticatePortableAccountResponse() {
			TypeRepository.Register(typeof(AuthenticatePortableAccountResponse), new ComplexTypeInfo(
				typeof(AuthenticatePortableAccountResponse),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(bool), "is_authenticated", 0, true),
				},
				530586711,
				() => default(AuthenticatePortableAccountResponse),
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.IsAuthenticated;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				case 0: return (Number)this.IsAuthenticated;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.IsAuthenticated = (bool)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
				case 0: this.IsAuthenticated = (bool)value; break;
			}
		}
	}

	/// <summary>
	/// Counts badges of one type. Its identity for IIdentifiable comes from Type alone.
	/// </summary>
	public class Badge : IRecordAccessor, IRecordNumberAccessor, IIdentifiable {

		/// <summary>
		/// Badge type.
		/// </summary>
		public BadgeType Type { get; set; }
		/// <summary>
		/// Amount of badges.
		/// </summary>
		public int Count { get; set; }

		public Badge() { }
		public Badge(BadgeType type, int count) {
			this.Type = type;
			this.Count = count;
		}

		static Badge() {
			TypeRepository.Register(typeof(Badge), new ComplexTypeInfo(
				typeof(Badge),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(BadgeType), "type", 0, true),
					new RecordFieldInfo(typeof(int), "count", 1, true),
				},
				-50981847,
				() => new Badge(),
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			
			switch(index) {
				case 0: return this.Type;
				case 1: return this.Count;
				default: return null;
			}
		}

		/// <summary>
		/// Both fields are numeric, so indices 0 and 1 each have a Number form.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) {
			
			switch(index) {
				case 0: return (Number)(int)this.Type;
				case 1: return (Number)this.Count;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			
			switch(index) {
				case 0: this.Type = (BadgeType)value; break;
				case 1: this.Count = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			
			switch(index) {
				case 0: this.Type = (BadgeType)(int)value; break;
				case 1: this.Count = (int)value; break;
			}
		}

		/// <summary>
		/// Count plays no part in the identity, so two badges of the same type with different
		/// counts share one Id.
		/// </summary>
		Identity IIdentifiable.Id { get => this.Type.ToIdentity(); }
	}

	/// <summary>
	/// Describes one assistant in a battle, either a player (User) or an NPC (NpcUser), with
	/// soldier figures. It keeps the repositories it is given and passes them on to its children.
	/// </summary>
	public class BattleAssistedUser : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
		
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		/// <summary>
		/// A user assisted the battle.
		/// </summary>
		public UserOutline User { get; set; }
		/// <summary>
		/// An NPC(or NPC guild member) assisted the battle.
		/// </summary>
		public NpcUser NpcUser { get; set; }
		/// <summary>
		/// Decimated soldiers.
		/// </summary>
		public int DecimatedSoldiers { get; set; }
		/// <summary>
		/// Per-soldier breakdown. It is flagged false in the schema and has no numeric form.
		/// </summary>
		public BattleReportSoldierDetail[] Soldiers { get; set; }

		public BattleAssistedUser() { }
		public BattleAssistedUser(UserOutline user, NpcUser npcUser, int decimatedSoldiers, BattleReportSoldierDetail[] soldiers) {
			this.User = user;
			this.NpcUser = npcUser;
			this.DecimatedSoldiers = decimatedSoldiers;
			this.Soldiers = soldiers;
		}

		/// <summary>
		/// Only decimated_soldiers is numeric. The other three fields are objects or arrays and
		/// move through Get and Set only.
		/// </summary>
		static BattleAssistedUser() {
			TypeRepository.Register(typeof(BattleAssistedUser), new ComplexTypeInfo(
				typeof(BattleAssistedUser),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(UserOutline), "user", 0, false),
					new RecordFieldInfo(typeof(NpcUser), "npc_user", 1, false),
					new RecordFieldInfo(typeof(int), "decimated_soldiers", 2, true),
					new RecordFieldInfo(typeof(BattleReportSoldierDetail[]), "soldiers", 3, false),
				},
				2009593298,
				() => new BattleAssistedUser(),
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.User;
				case 1: return this.NpcUser;
				case 2: return this.DecimatedSoldiers;
				case 3: return this.Soldiers;
				default: return null;
			}
		}

		/// <summary>
		/// Index 2 is the only numeric case. Every other index returns default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				case 2: return (Number)this.DecimatedSoldiers;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.User = (UserOutline)value; break;
				case 1: this.NpcUser = (NpcUser)value; break;
				case 2: this.DecimatedSoldiers = (int)value; break;
				case 3: this.Soldiers = (BattleReportSoldierDetail[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
				case 2: this.DecimatedSoldiers = (int)value; break;
			}
		}

		/// <summary>
		/// Forwards the sync repository only to User; NpcUser and Soldiers do not receive it. Only
		/// children that are already set at call time are reached, so a User assigned afterwards is
		/// left without it.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			
			_inventories = repository;
			if(this.User != null) this.User.SetRepository(repository);
		}

		private MasterRepository MasterRepository { get => _masters; }

		/// <summary>
		/// Forwards the master repository to User, NpcUser and the Soldiers array, skipping any
		/// that are null. This has the same ordering requirement as the sync overload: assign the
		/// children before calling this.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			
			_masters = repository;
			if(this.User != null) this.User.SetRepository(repository);
			if(this.NpcUser != null) this.NpcUser.SetRepository(repository);
			if(this.Soldiers != null) this.Soldiers.SetRepository(repository);
		}
	}

	/// <summary>
	/// Holds a life value as a maximum together with the value before and after a change. All three
	/// are ints and can be read and written by index.
	/// </summary>
	public class BattleLifeInfo : IRecordAccessor, IRecordNumberAccessor {

		public int Max { get; set; }
		public int Previous { get; set; }
		public int Current { get; set; }

		public BattleLifeInfo() { }
		public BattleLifeInfo(int max, int previous, int current) {
			this.Max = max;
			this.Previous = previous;
			this.Current = current;
		}

		static BattleLifeInfo() {
			TypeRepository.Register(typeof(BattleLifeInfo), new ComplexTypeInfo(
				typeof(BattleLifeInfo),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "max", 0, true),
					new RecordFieldInfo(typeof(int), "previous", 1, true),
					new RecordFieldInfo(typeof(int), "current", 2, true),
				},
				473025544,
				() => new BattleLifeInfo(),
				null
			));
		}

		object IRecordAccessor.Get(int index) {
			switch(index) {
				case 0: return this.Max;
				case 1: return this.Previous;
				case 2: return this.Current;
				default: return null;
			}
		}

		/// <summary>
		/// Unlike the other types, the fallback to default(Number) sits inside the switch, but
		/// unknown indices give the same result.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				case 0: return (Number)this.Max;
				case 1: return (Number)this.Previous;
				case 2: return (Number)this.Current;
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value) {
			switch(index) {
				case 0: this.Max = (int)value; break;
				case 1: this.Previous = (int)value; break;
				case 2: this.Current = (int)value; break;
			}
		}

		/// <summary>
		/// Values are not checked against each other, so Current may be set above Max or below
		/// zero.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch(index) {
				case 0: this.Max = (int)value; break;
				case 1: this.Previous = (int)value; break;
				case 2: this.Current = (int)value; break;
			}
		}
	}
}
