/*
 * A report record for a finished expedition, adding the destination id, a deadline, a
 * great-success flag, rewards and abilities to the common report fields. The static constructor
 * registers fifteen fields at indices 0 to 14, and Get and Set use those same indices, so adding a
 * field means updating the registration and every switch together. The number accessors cover only
 * the integer and nullable boolean fields; the others go through Get and Set alone. Injecting the
 * MasterRepository passes it on to the reward and ability arrays and enables the
 * ExpeditionDestinationMaster lookup.
 */
using System;
using WelneLio;

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	///<summary>   
	///    探索
	///</summary>
	public class ReportExpedition : Report, IExpeditionResult, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Dereferences _inventories, so reading this throws a NullReferenceException until that
		/// field holds a repository.
		/// </summary>
		public CityAbility CityAbility => _inventories.CityAbility;
		///<summary>   
		///    探索拠点マスタID
		///</summary>
		public Int32 DestinationMasterId { get; set; }
		///<summary>   
		///    獲得期限
		///</summary>
		public DateTimeOffset EndDate { get; set; }
		///<summary>   
		///    探索大成功かどうか
		///</summary>
		public bool? IsGreatSuccess { get; set; }
		///<summary>   
		///    報酬
		///</summary>
		public RewardPlan[] Rewards { get; set; }
		///<summary>   
		///    能力
		///</summary>
		public ExpeditionAbility[] Abilities { get; set; }
		/// <summary>
		/// Fixes the report kind to Expedition, which tells this subtype apart from other reports.
		/// </summary>
		public override ReportType Discriminator => ReportType.Expedition;
		public ReportExpedition() {}
		public ReportExpedition(
			ReportId reportId,
			Int32 userId,
			String title,
			String subTitle,
			String body,
			Int32? bannerId,
			DateTimeOffset date,
			bool? isRead,
			bool? isProtected,
			bool? isReplied,
			Int32 destinationMasterId,
			DateTimeOffset endDate,
			bool? isGreatSuccess,
			RewardPlan[] rewards,
			ExpeditionAbility[] abilities) 
		{
			// Assigns every registered field, including the base report fields; no repository is
			// injected here.
			this.ReportId = reportId;
			this.UserId = userId;
			this.Title = title;
			this.SubTitle = subTitle;
			this.Body = body;
			this.BannerId = bannerId;
			this.Date = date;
			this.IsRead = isRead;
			this.IsProtected = isProtected;
			this.IsReplied = isReplied;
			this.DestinationMasterId = destinationMasterId;
			this.EndDate = endDate;
			this.IsGreatSuccess = isGreatSuccess;
			this.Rewards = rewards;
			this.Abilities = abilities;
		}
		static ReportExpedition()
		{
			TypeRepository.Register(typeof(ReportExpedition), new MergedChildTypeInfo(typeof(ReportExpedition), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
				new RecordFieldInfo(typeof(Int32), "user_id", 1, true),
				new RecordFieldInfo(typeof(String), "title", 2, false),
				new RecordFieldInfo(typeof(String), "sub_title", 3, false),
				new RecordFieldInfo(typeof(String), "body", 4, false),
				new RecordFieldInfo(typeof(Int32?), "banner_id", 5, true),
				new RecordFieldInfo(typeof(DateTimeOffset), "date", 6, false),
				new RecordFieldInfo(typeof(bool?), "is_read", 7, true),
				new RecordFieldInfo(typeof(bool?), "is_protected", 8, true),
				new RecordFieldInfo(typeof(bool?), "is_replied", 9, true),
				new RecordFieldInfo(typeof(Int32), "destination_master_id", 10, true),
				new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 11, false),
				new RecordFieldInfo(typeof(bool?), "is_great_success", 12, true),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 13, false),
				new RecordFieldInfo(typeof(ExpeditionAbility[]), "abilities", 14, false),
			}, -315754409, () => new ReportExpedition(), (int?)12, null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				// Every registered index is handled here, and any other index returns null.
				case 0: return this.ReportId;
				case 1: return this.UserId;
				case 2: return this.Title;
				case 3: return this.SubTitle;
				case 4: return this.Body;
				case 5: return this.BannerId;
				case 6: return this.Date;
				case 7: return this.IsRead;
				case 8: return this.IsProtected;
				case 9: return this.IsReplied;
				case 10: return this.DestinationMasterId;
				case 11: return this.EndDate;
				case 12: return this.IsGreatSuccess;
				case 13: return this.Rewards;
				case 14: return this.Abilities;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				// Only numeric fields appear here. The report id, strings, dates and arrays at
				// indices 0, 2, 3, 4, 6, 11, 13 and 14 fall through to a default Number.
				case 1: return this.UserId;
				case 5: return this.BannerId;
				case 7: return this.IsRead;
				case 8: return this.IsProtected;
				case 9: return this.IsReplied;
				case 10: return this.DestinationMasterId;
				case 12: return this.IsGreatSuccess;
			}

			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Each branch is a cast that throws if value is not of the registered type.
					// Indices outside 0 to 14 are ignored.
					this.ReportId = (ReportId)value;
					break;
				case 1:
					this.UserId = (Int32)value;
					break;
				case 2:
					this.Title = (String)value;
					break;
				case 3:
					this.SubTitle = (String)value;
					break;
				case 4:
					this.Body = (String)value;
					break;
				case 5:
					this.BannerId = (Int32?)value;
					break;
				case 6:
					this.Date = (DateTimeOffset)value;
					break;
				case 7:
					this.IsRead = (bool?)value;
					break;
				case 8:
					this.IsProtected = (bool?)value;
					break;
				case 9:
					this.IsReplied = (bool?)value;
					break;
				case 10:
					this.DestinationMasterId = (Int32)value;
					break;
				case 11:
					this.EndDate = (DateTimeOffset)value;
					break;
				case 12:
					this.IsGreatSuccess = (bool?)value;
					break;
				case 13:
					this.Rewards = (RewardPlan[])value;
					break;
				case 14:
					this.Abilities = (ExpeditionAbility[])value;
					break;
			}
		}
		/// <summary>
		/// Mirrors GetNumber: non-numeric indices are ignored, so those fields can only be written
		/// through Set.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 1:
					this.UserId = (Int32)value;
					break;
				case 5:
					this.BannerId = (Int32?)value;
					break;
				case 7:
					this.IsRead = (bool?)value;
					break;
				case 8:
					this.IsProtected = (bool?)value;
					break;
				case 9:
					this.IsReplied = (bool?)value;
					break;
				case 10:
					this.DestinationMasterId = (Int32)value;
					break;
				case 12:
					this.IsGreatSuccess = (bool?)value;
					break;
			}
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Rewards and Abilities receive the repository only if they are already assigned.
			// Arrays set after this call do not get it, so the record fields should be filled
			// before injection.
			this._masters = repository;
			if (this.Rewards != null) this.Rewards.SetRepository(repository);
			if (this.Abilities != null) this.Abilities.SetRepository(repository);
		}
		///<summary>   
		///    探索拠点マスタを取得します
		///</summary>
		public ExpeditionDestinationMaster ExpeditionDestinationMaster =>
			this.MasterRepository.GetExpeditionDestination(this.DestinationMasterId);
	}
}
