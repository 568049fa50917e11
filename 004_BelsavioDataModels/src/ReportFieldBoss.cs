/*
 * Holds the data of a field boss report and exposes it to an index-based record system.
 * Construction deep-clones each non-null reference input. The IRecordAccessor Get and Set map the
 * indices registered in the static constructor onto properties, and Set stores values as given
 * without cloning. The two SetRepository methods store a master or sync repository and pass it
 * down to whichever child objects are present at that moment. They should therefore run after the
 * fields are filled, because objects assigned later are not reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class ReportFieldBoss : Report, IPositionalReport, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		public override ReportType Discriminator => ReportType.FieldBoss;

		public GlobalPosition            Position                 { get; set; }
		public bool                      IsVictory                { get; set; }
		public ParameterIndexedValue[]   Resources                { get; set; }
		public RewardPlan[]              Items                    { get; set; }
		public int?                      AllianceExp              { get; set; }
		public BattleReportValiantItem[] BattleReportValiantItems { get; set; }
		public FieldBoss                 Boss                     { get; set; }
		public FieldBossComboBonus       ComboBonus               { get; set; }

		public ReportFieldBoss()
		{
		}

		/// <summary>
		/// Each non-null reference argument is deep-cloned, and arrays are copied element by
		/// element into new arrays, so the report shares none of those objects with the caller. A
		/// null argument leaves the matching property null rather than an empty array.
		/// </summary>
		public ReportFieldBoss(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, GlobalPosition position, bool isVictory, IEnumerable<ParameterIndexedValue> resources, IEnumerable<RewardPlan> items, int? allianceExp, IEnumerable<BattleReportValiantItem> battleReportValiantItems, FieldBoss boss, FieldBossComboBonus comboBonus)
		{
			if (reportId != null) ReportId = reportId.DeepClone();
			UserId      = userId;
			Title       = title;
			SubTitle    = subTitle;
			Body        = body;
			BannerId    = bannerId;
			Date        = date;
			IsRead      = isRead;
			IsProtected = isProtected;
			IsReplied   = isReplied;
			if (position != null) Position = position.DeepClone();
			IsVictory   = isVictory;
			if (resources != null) Resources = resources.Select(a => a.DeepClone()).ToArray();
			if (items != null) Items = items.Select(a => a.DeepClone()).ToArray();
			AllianceExp = allianceExp;
			if (battleReportValiantItems != null) BattleReportValiantItems = battleReportValiantItems.Select(a => a.DeepClone()).ToArray();
			if (boss != null) Boss = boss.DeepClone();
			if (comboBonus != null) ComboBonus = comboBonus.DeepClone();
		}

		/// <summary>
		/// Copies by routing through the main constructor, so the copy gets the same deep cloning;
		/// x itself must not be null, since its properties are read before anything else runs.
		/// </summary>
		public ReportFieldBoss(ReportFieldBoss x)
			: this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.Position, x.IsVictory, x.Resources, x.Items, x.AllianceExp, x.BattleReportValiantItems, x.Boss, x.ComboBonus)
		{
		}

		static ReportFieldBoss()
		{
			// The index order here must match the switch cases in Get and Set, because records are
			// read and written by these indices. Changing one list without the others sends values
			// to the wrong properties.
			var fields = new[]
			{
				new RecordFieldInfo(typeof(ReportId),                  "report_id",                   0),
				new RecordFieldInfo(typeof(int),                       "user_id",                     1),
				new RecordFieldInfo(typeof(string),                    "title",                       2),
				new RecordFieldInfo(typeof(string),                    "sub_title",                   3),
				new RecordFieldInfo(typeof(string),                    "body",                        4),
				new RecordFieldInfo(typeof(int?),                      "banner_id",                   5),
				new RecordFieldInfo(typeof(DateTimeOffset),            "date",                        6),
				new RecordFieldInfo(typeof(bool?),                     "is_read",                     7),
				new RecordFieldInfo(typeof(bool?),                     "is_protected",                8),
				new RecordFieldInfo(typeof(bool?),                     "is_replied",                  9),
				new RecordFieldInfo(typeof(GlobalPosition),            "position",                    10),
				new RecordFieldInfo(typeof(bool),                      "is_victory",                  11),
				new RecordFieldInfo(typeof(ParameterIndexedValue[]),   "resources",                   12),
				new RecordFieldInfo(typeof(RewardPlan[]),              "items",                       13),
				new RecordFieldInfo(typeof(int?),                      "alliance_exp",                14),
				new RecordFieldInfo(typeof(BattleReportValiantItem[]), "battle_report_valiant_items", 15),
				new RecordFieldInfo(typeof(FieldBoss),                 "boss",                        16),
				new RecordFieldInfo(typeof(FieldBossComboBonus),       "combo_bonus",                 17),
			};
			// Registers the field list together with the New factory, so instances can be created
			// and then filled by index.
			TypeRepository.Register(typeof(ReportFieldBoss), new MergedChildTypeInfo(typeof(ReportFieldBoss), fields, -937017159, New, 5, null));
		}

		/// <summary>
		/// Parameterless factory handed to the registration, producing an empty report whose fields
		/// are then set through Set.
		/// </summary>
		private static ReportFieldBoss New() => new ReportFieldBoss();

		/// <summary>
		/// Returns the property for a registered index, boxing value types. Any index outside 0 to
		/// 17 returns null, which cannot be told apart from a property that is null.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:  return ReportId;
				case 1:  return UserId;
				case 2:  return Title;
				case 3:  return SubTitle;
				case 4:  return Body;
				case 5:  return BannerId;
				case 6:  return Date;
				case 7:  return IsRead;
				case 8:  return IsProtected;
				case 9:  return IsReplied;
				case 10: return Position;
				case 11: return IsVictory;
				case 12: return Resources;
				case 13: return Items;
				case 14: return AllianceExp;
				case 15: return BattleReportValiantItems;
				case 16: return Boss;
				case 17: return ComboBonus;
				default: return null;
			}
		}

		/// <summary>
		/// Each value is cast to the property's type, so a value of the wrong type throws
		/// InvalidCastException, and a null for UserId, Date or IsVictory throws
		/// NullReferenceException on unboxing. Unknown indices are ignored.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:  ReportId                 = (ReportId)value; break;
				case 1:  UserId                   = (int)value; break;
				case 2:  Title                    = (string)value; break;
				case 3:  SubTitle                 = (string)value; break;
				case 4:  Body                     = (string)value; break;
				case 5:  BannerId                 = (int?)value; break;
				case 6:  Date                     = (DateTimeOffset)value; break;
				case 7:  IsRead                   = (bool?)value; break;
				case 8:  IsProtected              = (bool?)value; break;
				case 9:  IsReplied                = (bool?)value; break;
				case 10: Position                 = (GlobalPosition)value; break;
				case 11: IsVictory                = (bool)value; break;
				case 12: Resources                = (ParameterIndexedValue[])value; break;
				case 13: Items                    = (RewardPlan[])value; break;
				case 14: AllianceExp              = (int?)value; break;
				case 15: BattleReportValiantItems = (BattleReportValiantItem[])value; break;
				case 16: Boss                     = (FieldBoss)value; break;
				case 17: ComboBonus               = (FieldBossComboBonus)value; break;
			}
		}

		/// <summary>
		/// Only Items, the valiant items and the boss receive the master repository; Resources and
		/// ComboBonus are not passed it.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Items != null) DependentExtensions.SetRepository(Items, repository);
			if (BattleReportValiantItems != null) DependentExtensions.SetRepository(BattleReportValiantItems, repository);
			if (Boss != null) DependentExtensions.SetRepository(Boss, repository);
		}

		/// <summary>
		/// The sync repository reaches only the valiant items and the boss; Items does not receive
		/// it.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (BattleReportValiantItems != null) DependentExtensions.SetRepository(BattleReportValiantItems, repository);
			if (Boss != null) DependentExtensions.SetRepository(Boss, repository);
		}
	}
}
