using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using FileId = System.UInt64;
namespace Belsavio.DataModels
{
    public class ReportFieldBoss : Report, IPositionalReport, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public override ReportType Discriminator
        {
            get
            {
                return ReportType.FieldBoss;
            }
        }

        public GlobalPosition Position { get; set; }
        public bool IsVictory { get; set; }
        public ParameterIndexedValue[] Resources { get; set; }
        public RewardPlan[] Items { get; set; }
        public int? AllianceExp { get; set; }
        public BattleReportValiantItem[] BattleReportValiantItems { get; set; }
        public FieldBoss Boss { get; set; }
        public FieldBossComboBonus ComboBonus { get; set; }

        public ReportFieldBoss()
        {
        }

        public ReportFieldBoss(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, System.DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, GlobalPosition position, bool isVictory, ParameterIndexedValue[] resources, RewardPlan[] items, int? allianceExp, BattleReportValiantItem[] battleReportValiantItems, FieldBoss boss, FieldBossComboBonus comboBonus)
        {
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
            this.Position = position;
            this.IsVictory = isVictory;
            this.Resources = resources;
            this.Items = items;
            this.AllianceExp = allianceExp;
            this.BattleReportValiantItems = battleReportValiantItems;
            this.Boss = boss;
            this.ComboBonus = comboBonus;
        }

        static ReportFieldBoss()
        {
            TypeRepository.Register(typeof(ReportFieldBoss), new MergedChildTypeInfo(typeof(ReportFieldBoss), new RecordFieldInfo[]{new RecordFieldInfo(typeof(ReportId), "report_id", 0, false), new RecordFieldInfo(typeof(int), "user_id", 1, true), new RecordFieldInfo(typeof(string), "title", 2, false), new RecordFieldInfo(typeof(string), "sub_title", 3, false), new RecordFieldInfo(typeof(string), "body", 4, false), new RecordFieldInfo(typeof(int?), "banner_id", 5, true), new RecordFieldInfo(typeof(System.DateTimeOffset), "date", 6, false), new RecordFieldInfo(typeof(bool?), "is_read", 7, true), new RecordFieldInfo(typeof(bool?), "is_protected", 8, true), new RecordFieldInfo(typeof(bool?), "is_replied", 9, true), new RecordFieldInfo(typeof(GlobalPosition), "position", 10, false), new RecordFieldInfo(typeof(bool), "is_victory", 11, true), new RecordFieldInfo(typeof(ParameterIndexedValue[]), "resources", 12, false), new RecordFieldInfo(typeof(RewardPlan[]), "items", 13, false), new RecordFieldInfo(typeof(int?), "alliance_exp", 14, true), new RecordFieldInfo(typeof(BattleReportValiantItem[]), "battle_report_valiant_items", 15, false), new RecordFieldInfo(typeof(FieldBoss), "boss", 16, false), new RecordFieldInfo(typeof(FieldBossComboBonus), "combo_bonus", 17, false)}, 371144373, () => new ReportFieldBoss(), 5));
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
            {
                return ReportId;
            }
            case 1:
            {
                return UserId;
            }
            case 2:
            {
                return Title;
            }
            case 3:
            {
                return SubTitle;
            }
            case 4:
            {
                return Body;
            }
            case 5:
            {
                return BannerId;
            }
            case 6:
            {
                return Date;
            }
            case 7:
            {
                return IsRead;
            }
            case 8:
            {
                return IsProtected;
            }
            case 9:
            {
                return IsReplied;
            }
            case 10:
            {
                return Position;
            }
            case 11:
            {
                return IsVictory;
            }
            case 12:
            {
                return Resources;
            }
            case 13:
            {
                return Items;
            }
            case 14:
            {
                return AllianceExp;
            }
            case 15:
            {
                return BattleReportValiantItems;
            }
            case 16:
            {
                return Boss;
            }
            case 17:
            {
                return ComboBonus;
            }
            default:
            {
                return null;
            }
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 1:
            {
                return UserId;
            }
            case 5:
            {
                return BannerId;
            }
            case 7:
            {
                return IsRead;
            }
            case 8:
            {
                return IsProtected;
            }
            case 9:
            {
                return IsReplied;
            }
            case 11:
            {
                return IsVictory;
            }
            case 14:
            {
                return AllianceExp;
            }
            case 2:
            case 3:
            case 4:
            case 6:
            case 10:
            default:
            {
                return default(Number);
            }
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
            {
                ReportId = ((ReportId)value);
                break;
            }
            case 1:
            {
                UserId = ((int)value);
                break;
            }
            case 2:
            {
                Title = ((string)value);
                break;
            }
            case 3:
            {
                SubTitle = ((string)value);
                break;
            }
            case 4:
            {
                Body = ((string)value);
                break;
            }
            case 5:
            {
                BannerId = ((int?)value);
                break;
            }
            case 6:
            {
                Date = ((System.DateTimeOffset)value);
                break;
            }
            case 7:
            {
                IsRead = ((bool?)value);
                break;
            }
            case 8:
            {
                IsProtected = ((bool?)value);
                break;
            }
            case 9:
            {
                IsReplied = ((bool?)value);
                break;
            }
            case 10:
            {
                Position = ((GlobalPosition)value);
                break;
            }
            case 11:
            {
                IsVictory = ((bool)value);
                break;
            }
            case 12:
            {
                Resources = ((ParameterIndexedValue[])value);
                break;
            }
            case 13:
            {
                Items = ((RewardPlan[])value);
                break;
            }
            case 14:
            {
                AllianceExp = ((int?)value);
                break;
            }
            case 15:
            {
                BattleReportValiantItems = ((BattleReportValiantItem[])value);
                break;
            }
            case 16:
            {
                Boss = ((FieldBoss)value);
                break;
            }
            case 17:
            {
                ComboBonus = ((FieldBossComboBonus)value);
                break;
            }
            default:
            {
                break;
            }
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number
            value)
        {
            switch(index)
            {
            case 1:
            {
                UserId = ((int)value);
                break;
            }
            case 5:
            {
                BannerId = ((int?)value);
                break;
            }
            case 7:
            {
                IsRead = ((bool?)value);
                break;
            }
            case 8:
            {
                IsProtected = ((bool?)value);
                break;
            }
            case 9:
            {
                IsReplied = ((bool?)value);
                break;
            }
            case 11:
            {
                IsVictory = ((bool)value);
                break;
            }
            case 14:
            {
                AllianceExp = ((int?)value);
                break;
            }
            case 2:
            case 3:
            case 4:
            case 6:
            case 10:
            default:
            {
                break;
            }
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if(BattleReportValiantItems != null)
            {
                BattleReportValiantItems.SetRepository(repository);
            }
            if(Boss != null)
            {
                Boss.SetRepository(repository);
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if(Items != null)
            {
                Items.SetRepository(repository);
            }
            if(BattleReportValiantItems != null)
            {
                BattleReportValiantItems.SetRepository(repository);
            }
            if(Boss != null)
            {
                Boss.SetRepository(repository);
            }
        }
    }
}
namespace Belsavio.DataModels
{
    public class ReportMail : Report, IReportMail, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public AllianceOutline AllianceOutline { get { return null; } }
        public override ReportType Discriminator
        {
            get
            {
                return ReportType.Mail;
            }
        }

        public UserOutline SendUserOutline { get; set; }
        public UserOutline[] ReceiveUserOutlines { get; set; }
        public string LanguageCode { get; set; }

        public ReportMail()
        {
        }

        public ReportMail(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, System.DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, UserOutline sendUserOutline, UserOutline[] receiveUserOutlines, string languageCode)
        {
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
            this.SendUserOutline = sendUserOutline;
            this.ReceiveUserOutlines = receiveUserOutlines;
            this.LanguageCode = languageCode;
        }

        static ReportMail()
        {
            TypeRepository.Register(typeof(ReportMail), new MergedChildTypeInfo(typeof(ReportMail), new RecordFieldInfo[]{new RecordFieldInfo(typeof(ReportId), "report_id", 0, false), new RecordFieldInfo(typeof(int), "user_id", 1, true), new RecordFieldInfo(typeof(string), "title", 2, false), new RecordFieldInfo(typeof(string), "sub_title", 3, false), new RecordFieldInfo(typeof(string), "body", 4, false), new RecordFieldInfo(typeof(int?), "banner_id", 5, true), new RecordFieldInfo(typeof(System.DateTimeOffset), "date", 6, false), new RecordFieldInfo(typeof(bool?), "is_read", 7, true), new RecordFieldInfo(typeof(bool?), "is_protected", 8, true), new RecordFieldInfo(typeof(bool?), "is_replied", 9, true), new RecordFieldInfo(typeof(UserOutline), "send_user_outline", 10, false), new RecordFieldInfo(typeof(UserOutline[]), "receive_user_outlines", 11, false), new RecordFieldInfo(typeof(string), "language_code", 12, false)}, 1491319428, () => new ReportMail(), 6));
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
            {
                return ReportId;
            }
            case 1:
            {
                return UserId;
            }
            case 2:
            {
                return Title;
            }
            case 3:
            {
                return SubTitle;
            }
            case 4:
            {
                return Body;
            }
            case 5:
            {
                return BannerId;
            }
            case 6:
            {
                return Date;
            }
            case 7:
            {
                return IsRead;
            }
            case 8:
            {
                return IsProtected;
            }
            case 9:
            {
                return IsReplied;
            }
            case 10:
            {
                return SendUserOutline;
            }
            case 11:
            {
                return ReceiveUserOutlines;
            }
            case 12:
            {
                return LanguageCode;
            }
            default:
            {
                return null;
            }
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 1:
            {
                return UserId;
            }
            case 5:
            {
                return BannerId;
            }
            case 7:
            {
                return IsRead;
            }
            case 8:
            {
                return IsProtected;
            }
            case 9:
            {
                return IsReplied;
            }
            default:
            {
                return default(Number);
            }
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
            {
                ReportId = ((ReportId)value);
                break;
            }
            case 1:
            {
                UserId = ((int)value);
                break;
            }
            case 2:
            {
                Title = ((string)value);
                break;
            }
            case 3:
            {
                SubTitle = ((string)value);
                break;
            }
            case 4:
            {
                Body = ((string)value);
                break;
            }
            case 5:
            {
                BannerId = ((int?)value);
                break;
            }
            case 6:
            {
                Date = ((System.DateTimeOffset)value);
                break;
            }
            case 7:
            {
                IsRead = ((bool?)value);
                break;
            }
            case 8:
            {
                IsProtected = ((bool?)value);
                break;
            }
            case 9:
            {
                IsReplied = ((bool?)value);
                break;
            }
            case 10:
            {
                SendUserOutline = ((UserOutline)value);
                break;
            }
            case 11:
            {
                ReceiveUserOutlines = ((UserOutline[])value);
                break;
            }
            case 12:
            {
                LanguageCode = ((string)value);
                break;
            }
            default:
            {
                break;
            }
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number
            value)
        {
            switch(index)
            {
            case 1:
            {
                UserId = ((int)value);
                break;
            }
            case 5:
            {
                BannerId = ((int?)value);
                break;
            }
            case 7:
            {
                IsRead = ((bool?)value);
                break;
            }
            case 8:
            {
                IsProtected = ((bool?)value);
                break;
            }
            case 9:
            {
                IsReplied = ((bool?)value);
                break;
            }
            default:
            {
                break;
            }
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if(SendUserOutline != null)
            {
                SendUserOutline.SetRepository(repository);
            }
            if(ReceiveUserOutlines != null)
            {
                ReceiveUserOutlines.SetRepository(repository);
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if(SendUserOutline != null)
            {
                SendUserOutline.SetRepository(repository);
            }
            if(ReceiveUserOutlines != null)
            {
                ReceiveUserOutlines.SetRepository(repository);
            }
        }

        public LanguageMaster LanguageMaster { get { return this.MasterRepository.GetLanguage(LanguageCode); } }
    }
}
namespace Belsavio.DataModels
{
    public class ReportInvitationMail : Report, IReportMail, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public UserOutline SendUserOutline { get { return UserOutline; } }
        public UserOutline[] ReceiveUserOutlines { get { return null; } }
        public override ReportType Discriminator
        {
            get
            {
                return ReportType.InvitationMail;
            }
        }

        public UserOutline UserOutline { get; set; }
        public AllianceOutline AllianceOutline { get; set; }
        public string LanguageCode { get; set; }

        public ReportInvitationMail()
        {
        }

        public ReportInvitationMail(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, System.DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, UserOutline userOutline, AllianceOutline
            allianceOutline, string languageCode)
        {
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
            this.UserOutline = userOutline;
            this.AllianceOutline = allianceOutline;
            this.LanguageCode = languageCode;
        }

        static ReportInvitationMail()
        {
            TypeRepository.Register(typeof(ReportInvitationMail), new MergedChildTypeInfo(typeof(ReportInvitationMail), new RecordFieldInfo[]{new RecordFieldInfo(typeof(ReportId), "report_id", 0, false), new RecordFieldInfo(typeof(int), "user_id", 1, true), new RecordFieldInfo(typeof(string), "title", 2, false), new RecordFieldInfo(typeof(string), "sub_title", 3, false), new RecordFieldInfo(typeof(string), "body", 4, false), new RecordFieldInfo(typeof(int?),
            "banner_id", 5, true), new RecordFieldInfo(typeof(System.DateTimeOffset), "date", 6, false), new RecordFieldInfo(typeof(bool?), "is_read", 7, true), new RecordFieldInfo(typeof(bool?), "is_protected", 8, true), new RecordFieldInfo(typeof(bool?), "is_replied", 9, true), new RecordFieldInfo(typeof(UserOutline), "user_outline", 10, false), new RecordFieldInfo(typeof(AllianceOutline), "alliance_outline", 11, false), new RecordFieldInfo(typeof(string), "language_code", 12, false)}, 901537187, () => new ReportInvitationMail(), 8));
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
            {
                return ReportId;
            }
            case 1:
            {
                return UserId;
            }
            case 2:
            {
                return Title;
            }
            case 3:
            {
                return SubTitle;
            }
            case 4:
            {
                return Body;
            }
            case 5:
            {
                return BannerId;
            }
            case 6:
            {
                return Date;
            }
            case 7:
            {
                return IsRead;
            }
            case 8:
            {
                return IsProtected;
            }
            case 9:
            {
                return IsReplied;
            }
            case 10:
            {
                return UserOutline;
            }
            case 11:
            {
                return AllianceOutline;
            }
            case 12:
            {
                return LanguageCode;
            }
            default:
            {
                return null;
            }
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 1:
            {
                return UserId;
            }
            case 5:
            {
                return BannerId;
            }
            case 7:
            {
                return IsRead;
            }
            case 8:
            {
                return IsProtected;
            }
            case 9:
            {
                return IsReplied;
            }
            default:
            {
                return default(Number);
            }
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
            {
                ReportId = ((ReportId)value);
                break;
            }
            case 1:
            {
                UserId = ((int)value);
                break;
            }
            case 2:
            {
                Title = ((string)value);
                break;
            }
            case 3:
            {
                SubTitle = ((string)value);
                break;
            }
            case 4:
            {
                Body = ((string)value);
                break;
            }
            case 5:
            {
                BannerId = ((int?)value);
                break;
            }
            case 6:
            {
                Date = ((System.DateTimeOffset)value);
                break;
            }
            case 7:
            {
                IsRead = ((bool?)value);
                break;
            }
            case 8:
            {
                IsProtected = ((bool?)value);
                break;
            }
            case 9:
            {
                IsReplied = ((bool?)value);
                break;
            }
            case 10:
            {
                UserOutline = ((UserOutline)value);
                break;
            }
            case 11:
            {
                AllianceOutline = ((AllianceOutline)value);
                break;
            }
            case 12:
            {
                LanguageCode = ((string)value);
                break;
            }
            default:
            {
                break;
            }
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number
            value)
        {
            switch(index)
            {
            case 1:
            {
                UserId = ((int)value);
                break;
            }
            case 5:
            {
                BannerId = ((int?)value);
                break;
            }
            case 7:
            {
                IsRead = ((bool?)value);
                break;
            }
            case 8:
            {
                IsProtected = ((bool?)value);
                break;
            }
            case 9:
            {
                IsReplied = ((bool?)value);
                break;
            }
            default:
            {
                break;
            }
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if(UserOutline != null)
            {
                UserOutline.SetRepository(repository);
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if(UserOutline != null)
            {
                UserOutline.SetRepository(repository);
            }
            if(AllianceOutline != null)
            {
                AllianceOutline.SetRepository(repository);
            }
        }

        public LanguageMaster LanguageMaster { get { return this.MasterRepository.GetLanguage(LanguageCode); } }
    }
}
