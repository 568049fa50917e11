/*
 * Plain report variant that adds only a page button to the common Report fields. The static
 * constructor registers eleven indexed fields through MergedChildTypeInfo, with indexes 0 to 9 as
 * the shared report fields and 10 as the page button. The explicit accessors map the same indexes
 * onto properties, and this type has no repository injection.
 */
#pragma warning disable 1591
#region

using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

#endregion

namespace Belsavio.DataModels {
public class ReportGeneral: Report, IRecordAccessor, IRecordNumberAccessor {
	/// <summary>
	/// Constant override of the base Report member for this variant.
	/// </summary>
	public override ReportType Discriminator { get { return ReportType.General; } }
	public DocumentItemPageButton PageButton { get; set; }
	public ReportGeneral() {
	}
	/// <summary>
	/// Parameter order follows the registration indexes 0 to 10.
	/// </summary>
	public ReportGeneral(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, DocumentItemPageButton pageButton) {
		ReportId = reportId;
		UserId = userId;
		Title = title;
		SubTitle = subTitle;
		Body = body;
		BannerId = bannerId;
		Date = date;
		IsRead = isRead;
		IsProtected = isProtected;
		IsReplied = isReplied;
		PageButton = pageButton;
	}
	
	/// <summary>
	/// Indexes 0 to 9 must keep the same layout as the other Report subclass here,
	/// ReportAttackNpcRankingReward. The factory relies on the parameterless constructor.
	/// </summary>
	static ReportGeneral() {
		TypeRepository.Register(typeof(ReportGeneral), new MergedChildTypeInfo(typeof(ReportGeneral), new [] {
			new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
			new RecordFieldInfo(typeof(int), "user_id", 1, true),
			new RecordFieldInfo(typeof(string), "title", 2, false),
			new RecordFieldInfo(typeof(string), "sub_title", 3, false),
			new RecordFieldInfo(typeof(string), "body", 4, false),
			new RecordFieldInfo(typeof(int?), "banner_id", 5, true),
			new RecordFieldInfo(typeof(DateTimeOffset), "date", 6, false),
			new RecordFieldInfo(typeof(bool?), "is_read", 7, true),
			new RecordFieldInfo(typeof(bool?), "is_protected", 8, true),
			new RecordFieldInfo(typeof(bool?), "is_replied", 9, true),
			new RecordFieldInfo(typeof(DocumentItemPageButton), "page_button", 10, false),
		}, 2042037769, () => new ReportGeneral(), 11));
	}
	
	/// <summary>
	/// Index 10 returns the PageButton reference itself, and indexes outside 0 to 10 return null.
	/// </summary>
	object IRecordAccessor.Get(int index) {
		switch (index) {
		case 0:return ReportId;
		case 1:return UserId;
		case 2:return Title;
		case 3:return SubTitle;
		case 4:return Body;
		case 5:return BannerId;
		case 6:return Date;
		case 7:return IsRead;
		case 8:return IsProtected;
		case 9:return IsReplied;
		case 10:return PageButton;
		}
		return null;
	}
	
	/// <summary>
	/// Uses the same numeric set as the shared report fields, namely 1, 5, 7, 8 and 9. PageButton,
	/// the strings and the date are not on this path and return default.
	/// </summary>
	Number IRecordNumberAccessor.GetNumber(int index) {
		switch (index) {
		case 1:return UserId;
		case 5:return BannerId;
		case 7:return IsRead;
		case 8:return IsProtected;
		case 9:return IsReplied;
		}
		return default;
	}
	/// <summary>
	/// Set(10, null) clears PageButton, while Set(1, null) throws because an int cannot be unboxed
	/// from null.
	/// </summary>
	void IRecordAccessor.Set(int index, object value) {
		switch (index) {
		case 0: ReportId = (ReportId)value; break;
		case 1: UserId = (int)value; break;
		case 2: Title = (string)value; break;
		case 3: SubTitle = (string)value; break;
		case 4: Body = (string)value; break;
		case 5: BannerId = (int?)value; break;
		case 6: Date = (DateTimeOffset)value; break;
		case 7: IsRead = (bool?)value; break;
		case 8: IsProtected = (bool?)value; break;
		case 9: IsReplied = (bool?)value; break;
		case 10: PageButton = (DocumentItemPageButton)value; break;
		}
	}
	void IRecordNumberAccessor.SetNumber(int index, Number value) {
		switch (index) {
		case 1: UserId = (int)value; break;
		case 5: BannerId = (int?)value; break;
		case 7: IsRead = (bool?)value; break;
		case 8: IsProtected = (bool?)value; break;
		case 9: IsReplied = (bool?)value; break;
		}
	}
}
}

#pragma warning restore 1591
