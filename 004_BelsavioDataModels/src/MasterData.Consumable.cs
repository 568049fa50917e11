/*
 * Describes one consumable item master: id, code, item info, group, rarity, display grade and two
 * optional flags, serialized at record indices 0–7. Match filters on parts of the code. Derived
 * properties turn raw fields into typed views: GroupId becomes a ConsumableGroupType, the nullable
 * VIP flag becomes a plain bool, and Id serves as the sort order. ValueMaster reads the master
 * repository, so SetRepository must run before it.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;


namespace Belsavio.DataModels {
	/// <summary>
	/// 消費アイテムマスターデータ
	/// </summary>
	public class ConsumableMaster : IItemMaster, IRecordAccessor, IDependent<MasterRepository>, IIdentifiable {
		protected MasterRepository _masters;
	
		/// <summary>
		/// Each filter left null is skipped, and every supplied one must equal the matching part of
		/// Code. Match(type: t) accepts any parameter code and variation, and Match() with no
		/// arguments always returns true.
		/// </summary>
		public bool Match(
			ConsumableType? type = null, ParameterCode? pCode = null, int? variation = null) {
			var code = this.Code;
			if (type != null && type.Value != code.Type) return false;
			if (pCode != null && pCode.Value != code.ParameterCode) return false;
			if (variation != null && variation.Value != code.Variation) return false;
			return true;
		}
		internal MasterRepository Masters { get { return this._masters; } }

		public ItemMasterType ItemType { get { return ItemMasterType.Consumable; } }
		/// <summary>
		/// This is a plain cast, so a GroupId without a matching enum member still converts, to an
		/// unnamed value.
		/// </summary>
		public ConsumableGroupType GroupType { get { return (ConsumableGroupType)this.GroupId; } }
		/// <summary>
		/// Value data is keyed by the code's type and variation only, so entries that differ only
		/// in parameter code share one value master.
		/// </summary>
		public ConsumableValueMaster ValueMaster { get { return _masters.GetConsumableValue(this.Code.Type, this.Code.Variation); } }
		/// <summary>
		/// A missing is_vip_only value counts as not VIP-only.
		/// </summary>
		public bool IsVipOnly { get { return IsVipOnlyInternal ?? false; } }
		public long Order { get { return Id; } }

		public int Id {
			get;
			set;
		}
		public ConsumableCode Code {
			get;
			set;
		}
		public ItemInfo Info {
			get;
			set;
		}
		public int GroupId {
			get;
			set;
		}
		public int Rarity {
			get;
			set;
		}
		public int DisplayGrade {
			get;
			set;
		}
		public bool? CanUseMultiple {
			get;
			set;
		}
		/// <summary>
		/// Kept internal as the raw nullable record value; code outside the assembly sees it only
		/// through IsVipOnly.
		/// </summary>
		internal bool? IsVipOnlyInternal {
			get;
			set;
		}
		public ConsumableMaster() { }
		public ConsumableMaster(int id, ConsumableCode code, ItemInfo info, int groupId, int rarity, int displayGrade, bool? canUseMultiple, bool? isVipOnlyInternal) {
			Id = id;
			Code = code;
			if (info != null) Info = info.DeepClone();
			GroupId = groupId;
			Rarity = rarity;
			DisplayGrade = displayGrade;
			CanUseMultiple = canUseMultiple;
			IsVipOnlyInternal = isVipOnlyInternal;
		}
		public ConsumableMaster(ConsumableMaster x) : this(x.Id, x.Code, x.Info, x.GroupId, x.Rarity, x.DisplayGrade, x.CanUseMultiple, x.IsVipOnlyInternal) {
		}
		static ConsumableMaster() {
			TypeRepository.Register(typeof(ConsumableMaster), new ComplexTypeInfo(typeof(ConsumableMaster), new[]{new RecordFieldInfo(typeof(int), "id", 0),new RecordFieldInfo(typeof(ConsumableCode), "code", 1),new RecordFieldInfo(typeof(ItemInfo), "info", 2),new RecordFieldInfo(typeof(int), "group_id", 3),new RecordFieldInfo(typeof(int), "rarity", 4),new RecordFieldInfo(typeof(int), "display_grade", 5),new RecordFieldInfo(typeof(bool?), "can_use_multiple", 6),new RecordFieldInfo(typeof(bool?), "is_vip_only", 7)}, -1168327830, New, null));
		}

		private static ConsumableMaster New() {
			return new ConsumableMaster();
		}

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Id;
				case 1: return this.Code;
				case 2: return this.Info;
				case 3: return this.GroupId;
				case 4: return this.Rarity;
				case 5: return this.DisplayGrade;
				case 6: return this.CanUseMultiple;
				case 7: return this.IsVipOnlyInternal;
			} 
			return null;
		}
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Id = (int)value; break;
				case 1: this.Code = (ConsumableCode)value; break;
				case 2: this.Info = (ItemInfo)value; break;
				case 3: this.GroupId = (int)value; break;
				case 4: this.Rarity = (int)value; break;
				case 5: this.DisplayGrade = (int)value; break;
				case 6: this.CanUseMultiple = (bool?)value; break;
				case 7: this.IsVipOnlyInternal = (bool?)value; break;
			} 
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
		}

		/// <summary>
		/// IIdentifiable sees the same Id, converted to Identity.
		/// </summary>
		Identity IIdentifiable.Id { get { return (Identity)this.Id; } }
	}

}
