/*
 * Abstract root of the mission completion conditions, with one subclass for each
 * AllianceMissionCompletionType value handled in New. The static factory New(disc) maps a
 * discriminator to a new subclass instance. The static constructor registers this type with
 * TypeRepository as a merged base that lists the same eleven child types, and each child registers
 * itself with its discriminator. The base has no record fields, so its Get always returns null and
 * its Set does nothing. Adding a condition means adding a subclass, a case in New and an entry in
 * childTypes.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>アライアンスミッション完了条件抽象クラス</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///</remarks>
	public abstract class AllianceMissionCompletion : IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public virtual AllianceMissionCompletionType Discriminator {
			get {
				return default(AllianceMissionCompletionType);
			}
		}
		#region Constructors
		public AllianceMissionCompletion() {
		}
		public AllianceMissionCompletion(AllianceMissionCompletion x) :
			this() {
		}
		/// <summary>
		/// Any value without a case falls through to default and returns a BuildingGradeUp
		/// instance.
		/// </summary>
		public static AllianceMissionCompletion New(AllianceMissionCompletionType disc) {
			switch (disc) {
				case AllianceMissionCompletionType.BuildingGradeUp: return new AllianceMissionCompletionBuildingGradeUp();
				case AllianceMissionCompletionType.UpgradeResearch: return new AllianceMissionCompletionUpgradeResearch();
				case AllianceMissionCompletionType.CreateSoldier: return new AllianceMissionCompletionCreateSoldier();
				case AllianceMissionCompletionType.DefeatFieldBoss: return new AllianceMissionCompletionDefeatFieldBoss();
				case AllianceMissionCompletionType.Collection: return new AllianceMissionCompletionCollection();
				case AllianceMissionCompletionType.CraftEquipment: return new AllianceMissionCompletionCraftEquipment();
				case AllianceMissionCompletionType.AllianceHelp: return new AllianceMissionCompletionAllianceHelp();
				case AllianceMissionCompletionType.UseConsumable: return new AllianceMissionCompletionUseConsumable();
				case AllianceMissionCompletionType.LootedResource: return new AllianceMissionCompletionLootedResource();
				case AllianceMissionCompletionType.BuildingPower: return new AllianceMissionCompletionBuildingPower();
				case AllianceMissionCompletionType.ResearchPower: return new AllianceMissionCompletionResearchPower();
				default: return new AllianceMissionCompletionBuildingGradeUp();
			}
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletion() {
			var baseType = typeof(AllianceMissionCompletion);
			// Membership should match the cases in New(disc), so that every listed child can be
			// produced from its discriminator.
			var childTypes = new Type[] {
				typeof(AllianceMissionCompletionBuildingGradeUp),
				typeof(AllianceMissionCompletionUpgradeResearch),
				typeof(AllianceMissionCompletionCreateSoldier),
				typeof(AllianceMissionCompletionDefeatFieldBoss),
				typeof(AllianceMissionCompletionCollection),
				typeof(AllianceMissionCompletionCraftEquipment),
				typeof(AllianceMissionCompletionAllianceHelp),
				typeof(AllianceMissionCompletionUseConsumable),
				typeof(AllianceMissionCompletionLootedResource),
				typeof(AllianceMissionCompletionBuildingPower),
				typeof(AllianceMissionCompletionResearchPower),
			};
			// Registered with an empty field list and with the child type list instead of a
			// factory delegate.
			TypeRepository.Register(baseType,
				new MergedBaseTypeInfo(typeof(AllianceMissionCompletion), new RecordFieldInfo[] {
				}, -432464010, childTypes));
		}
		static AllianceMissionCompletion New() { return null; }
		/// <summary>
		/// Subclasses re-implement IRecordAccessor, so an interface call on a subclass instance
		/// reaches the subclass version, not this one.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			switch (index) {
				default: break;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
			}
		}
		#endregion
	}
}
