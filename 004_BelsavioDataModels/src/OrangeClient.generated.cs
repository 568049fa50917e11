#pragma warning disable 108
#pragma warning disable 114
#pragma warning disable 164
#pragma warning disable 168
#pragma warning disable 253

namespace Belsavio.DataModels
{
    
    /// <summary>
    /// モンスターの再抽選に成功したことを通知する。
    /// </summary>
    public class RedrawInstanceAbilityResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// Receives the SyncRepository in SetRepository and is listed first in Items under the key
        /// "Resources".
        /// </summary>
        public Belsavio.DataModels.SyncDifference<Belsavio.DataModels.RecoverableValueSet> Resources { get; set; }
        /// <summary>
        /// Receives only the MasterRepository when SetRepository runs, and is yielded second in
        /// Items as "Materials".
        /// </summary>
        public Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Material> Materials { get; set; }
        /// <summary>
        /// Yielded in Items as "Badges" but passed to neither SetRepository overload.
        /// </summary>
        public Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge> Badges { get; set; }
        /// <summary>
        /// Receives both repositories, and in Items contributes its own entries inline rather than
        /// as one named entry.
        /// </summary>
        public Belsavio.DataModels.SyncDifferences Sync { get; set; }

        /// <summary>
        /// Leaves every property null; New uses this constructor so the registry can build an empty
        /// record and fill it through Set.
        /// </summary>
        public RedrawInstanceAbilityResponse()
        {
        }
        /// <summary>
        /// Each non-null argument is cast to its own type and passed through DeepClone before
        /// storing; a null argument skips DeepClone and leaves its property null.
        /// </summary>
        public RedrawInstanceAbilityResponse(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.RecoverableValueSet> resources, Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Material> materials, Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge> badges, Belsavio.DataModels.SyncDifferences sync)
        {
            if (null != resources) Resources = GeneratedCommon.Reflection.ClonerExtensions.DeepClone((SyncDifference<RecoverableValueSet>)resources);
            if (null != materials) Materials = GeneratedCommon.Reflection.ClonerExtensions.DeepClone((SyncDifference<Material>)materials);
            if (null != badges) Badges = GeneratedCommon.Reflection.ClonerExtensions.DeepClone((SyncDifference<Badge>)badges);
            // The cloned Sync, not the caller's instance, is what SetRepository and Items later
            // work on.
            if (null != sync) Sync = GeneratedCommon.Reflection.ClonerExtensions.DeepClone((SyncDifferences)sync);
        }
        /// <summary>
        /// Routes the source's properties through the value constructor, so the copy holds
        /// DeepClone results rather than the source's references; a null x throws
        /// NullReferenceException when its properties are read.
        /// </summary>
        public RedrawInstanceAbilityResponse(RedrawInstanceAbilityResponse x) : this(x.Resources, x.Materials, x.Badges, x.Sync)
        {
        }
            /// <summary>
            /// Runs once before the type is first used; each RecordFieldInfo pairs a property type
            /// with a snake_case name and the index that Get and Set switch on.
            /// </summary>
            static RedrawInstanceAbilityResponse()
        {
            // Index 0 resources, 1 materials, 2 badges, 3 sync must stay aligned with the switch
            // cases below, or index-based reads and writes hit the wrong property.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RedrawInstanceAbilityResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RedrawInstanceAbilityResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.RecoverableValueSet>), "resources", 0),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Material>), "materials", 1),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge>), "badges", 2),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 3)
            }, 1118339476, New, null));
        }
        /// <summary>
        /// Factory handed to ComplexTypeInfo; it returns an empty record that callers then populate
        /// through Set.
        /// </summary>
        private static RedrawInstanceAbilityResponse New() { return new RedrawInstanceAbilityResponse(); }

        /// <summary>
        /// Get(2), for example, returns Badges, and any index outside 0 to 3 returns null rather
        /// than throwing.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return Resources;
            case 1:
                return Materials;
            case 2:
                return Badges;
            case 3:
                return Sync;
            default:
                return null;
            }
        }
        
        /// <summary>
        /// Each case casts to the property's declared type, so a value of another type throws
        /// InvalidCastException, null clears the property, and an index outside 0 to 3 is ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                Resources = (Belsavio.DataModels.SyncDifference<Belsavio.DataModels.RecoverableValueSet>)value;
                break;
            case 1:
                Materials = (Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Material>)value;
                break;
            case 2:
                Badges = (Belsavio.DataModels.SyncDifference<Belsavio.DataModels.Badge>)value;
                break;
            case 3:
                Sync = (Belsavio.DataModels.SyncDifferences)value;
                break;
            }
        }
        /// <summary>
        /// Holds the repository passed to SetRepository; protected so derived types can read it.
        /// </summary>
        protected Belsavio.DataModels.MasterRepository _masters;
        protected Belsavio.DataModels.SyncRepository _inventories;
        /// <summary>
        /// Forwards only to Materials and Sync that are non-null at call time, so call this after
        /// the record is filled; members assigned later do not receive the repository.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; if (null != Materials) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Materials, repository); if (null != Sync) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Sync, repository); }
        /// <summary>
        /// Same pattern for SyncRepository, forwarded to Resources and Sync; Materials and Badges
        /// are not given this repository.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) { _inventories = repository; if (null != Resources) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(Resources, repository); if (null != Sync) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(Sync, repository); }
        /// <summary>
        /// The getter is a lazy iterator, so it reflects property values at the moment of
        /// enumeration, not when Items was read.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items {
            get
            {
                // Yield order is Resources, Materials, Badges, then Sync's items; with Materials
                // null and Sync holding two items, enumeration gives Resources, Badges and those
                // two items.
                if (Resources != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("Resources", Resources);
                if (Materials != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("Materials", Materials);
                if (Badges != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("Badges", Badges);
                // The cast reaches Sync's own Items implementation, and its entries are flattened
                // in, so callers see one sequence with no wrapper entry for Sync.
                if (Sync != null) foreach (var x in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return x;
            }
        }
    }
    
    /// <summary>
    /// 引継ぎ可能アカウント作成。
    /// </summary>
    public class RegisterPortableAccountRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// Null unless set directly or passed non-null to the constructor.
        /// </summary>
        public Belsavio.DataModels.PortableAccount Account { get; set; }

        public RegisterPortableAccountRequest()
        {
        }
        public RegisterPortableAccountRequest(Belsavio.DataModels.PortableAccount account)
        {
            // A null account skips DeepClone and leaves Account null.
            if (null != account) Account = GeneratedCommon.Reflection.ClonerExtensions.DeepClone((PortableAccount)account);
        }
        /// <summary>
        /// Copies through the value constructor, so the copy's Account is DeepClone output; a null
        /// x throws NullReferenceException.
        /// </summary>
        public RegisterPortableAccountRequest(RegisterPortableAccountRequest x) : this(x.Account)
        {
        }
            static RegisterPortableAccountRequest()
        {
            // Single field "account" at index 0, matching case 0 of Get and Set.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterPortableAccountRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterPortableAccountRequest), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.PortableAccount), "account", 0)
            }, -110038267, New, null));
        }
        private static RegisterPortableAccountRequest New() { return new RegisterPortableAccountRequest(); }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return Account;
            default:
                return null;
            }
        }
        
        /// <summary>
        /// Only index 0 is written; a value that is not a PortableAccount throws
        /// InvalidCastException, and other indices are ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                Account = (Belsavio.DataModels.PortableAccount)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// 引継ぎ可能アカウント作成の応答。
    /// </summary>
    public class RegisterPortableAccountResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// The only difference member, so both repositories and every Items entry flow through it.
        /// </summary>
        public Belsavio.DataModels.SyncDifferences Sync { get; set; }
        /// <summary>
        /// Assigned directly in the constructor; strings are immutable, so copy and source share a
        /// value neither can change.
        /// </summary>
        public string LoginToken { get; set; }

        public RegisterPortableAccountResponse()
        {
        }
        /// <summary>
        /// Only sync goes through DeepClone, and only when non-null; loginToken is stored as given,
        /// null included.
        /// </summary>
        public RegisterPortableAccountResponse(Belsavio.DataModels.SyncDifferences sync, string loginToken)
        {
            if (null != sync) Sync = GeneratedCommon.Reflection.ClonerExtensions.DeepClone((SyncDifferences)sync);
            LoginToken = loginToken;
        }
        public RegisterPortableAccountResponse(RegisterPortableAccountResponse x) : this(x.Sync, x.LoginToken)
        {
        }
            static RegisterPortableAccountResponse()
        {
            // Index 0 is sync and index 1 login_token; Get and Set switch on the same numbers.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterPortableAccountResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterPortableAccountResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 0),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "login_token", 1)
            }, 1499643448, New, null));
        }
        private static RegisterPortableAccountResponse New() { return new RegisterPortableAccountResponse(); }

        /// <summary>
        /// This switch has no default; unmatched indices fall through to the final return null,
        /// which gives the same result as the other Get methods.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return Sync;
            case 1:
                return LoginToken;
            }
            return null;
        }
        
        /// <summary>
        /// Index 1 casts to string, so a non-string value throws InvalidCastException while null
        /// clears LoginToken.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                Sync = (Belsavio.DataModels.SyncDifferences)value;
                break;
            case 1:
                LoginToken = (string)value;
                break;
            }
        }
        protected Belsavio.DataModels.MasterRepository _masters;
        protected Belsavio.DataModels.SyncRepository _inventories;
        /// <summary>
        /// Both overloads forward only to Sync and skip it while Sync is null, so Sync must be set
        /// before the repositories are supplied.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; if (null != Sync) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Sync, repository); }
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) { _inventories = repository; if (null != Sync) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(Sync, repository); }
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items {
            get
            {
                // Yields nothing when Sync is null; otherwise yields exactly Sync's items, with no
                // entry for LoginToken.
                if (Sync != null) foreach (var x in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return x;
            }
        }
    }
    
    /// <summary>
    /// ソーシャル連携でアカウント作成要求。
    /// </summary>
    public class RegisterSocialAccountRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        public Belsavio.DataModels.SocialAccount Account { get; set; }

        public RegisterSocialAccountRequest()
        {
        }
        public RegisterSocialAccountRequest(Belsavio.DataModels.SocialAccount account)
        {
            // A null account leaves Account null; otherwise Account holds DeepClone output.
            if (null != account) Account = GeneratedCommon.Reflection.ClonerExtensions.DeepClone((SocialAccount)account);
        }
        public RegisterSocialAccountRequest(RegisterSocialAccountRequest x) : this(x.Account)
        {
        }
            static RegisterSocialAccountRequest()
        {
            // One field, "account" at index 0, matching the switch cases below.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterSocialAccountRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterSocialAccountRequest), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SocialAccount), "account", 0)
            }, -177721446, New, null));
        }
        private static RegisterSocialAccountRequest New() { return new RegisterSocialAccountRequest(); }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return Account;
            default:
                return null;
            }
        }
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                // A value that is not a SocialAccount throws InvalidCastException here.
                Account = (Belsavio.DataModels.SocialAccount)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// ソーシャル連携アカウント作成の応答。
    /// </summary>
    public class RegisterSocialAccountResponse : GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// Unlike the portable account response, this one carries no sync differences and takes no
        /// repositories.
        /// </summary>
        public string LoginToken { get; set; }

        public RegisterSocialAccountResponse()
        {
        }
        public RegisterSocialAccountResponse(string loginToken)
        {
            // Stored as given; null is accepted.
            LoginToken = loginToken;
        }
        public RegisterSocialAccountResponse(RegisterSocialAccountResponse x) : this(x.LoginToken)
        {
        }
            static RegisterSocialAccountResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterSocialAccountResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterSocialAccountResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "login_token", 0)
            }, 2042111341, New, null));
        }
        private static RegisterSocialAccountResponse New() { return new RegisterSocialAccountResponse(); }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return LoginToken;
            default:
                return null;
            }
        }
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                LoginToken = (string)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// 新規ユーザー登録要求。
    /// </summary>
    public class RegisterUserRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        public string LanguageCode { get; set; }
        /// <summary>
        /// A value type, so it holds the enum's zero value rather than null after the parameterless
        /// constructor.
        /// </summary>
        public Belsavio.DataModels.ClientPlatformType ClientPlatform { get; set; }
        public string TrackingId { get; set; }

        public RegisterUserRequest()
        {
        }
        /// <summary>
        /// All three are stored directly without DeepClone: two are strings and one is an enum
        /// value.
        /// </summary>
        public RegisterUserRequest(string languageCode, Belsavio.DataModels.ClientPlatformType clientPlatform, string trackingId)
        {
            LanguageCode = languageCode;
            ClientPlatform = clientPlatform;
            TrackingId = trackingId;
        }
        public RegisterUserRequest(RegisterUserRequest x) : this(x.LanguageCode, x.ClientPlatform, x.TrackingId)
        {
        }
            static RegisterUserRequest()
        {
            // language_code is index 0, client_platform 1, tracking_id 2; Get and Set use the same
            // indices.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterUserRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterUserRequest), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "language_code", 0),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.ClientPlatformType), "client_platform", 1),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "tracking_id", 2)
            }, 1869231496, New, null));
        }
        private static RegisterUserRequest New() { return new RegisterUserRequest(); }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return LanguageCode;
            case 1:
                // The enum is returned boxed as object.
                return ClientPlatform;
            case 2:
                return TrackingId;
            default:
                return null;
            }
        }
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                LanguageCode = (string)value;
                break;
            case 1:
                // Unboxing cast: null here throws NullReferenceException instead of clearing the
                // property, since ClientPlatformType is a value type.
                ClientPlatform = (Belsavio.DataModels.ClientPlatformType)value;
                break;
            case 2:
                TrackingId = (string)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// 新規ユーザー登録の応答。
    /// </summary>
    public class RegisterUserResponse : GeneratedCommon.Reflection.IRecordAccessor
    {
        public string LoginToken { get; set; }

        public RegisterUserResponse()
        {
        }
        public RegisterUserResponse(string loginToken)
        {
            // Stored as given; null is accepted.
            LoginToken = loginToken;
        }
        public RegisterUserResponse(RegisterUserResponse x) : this(x.LoginToken)
        {
        }
            static RegisterUserResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterUserResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterUserResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "login_token", 0)
            }, -1933484515, New, null));
        }
        private static RegisterUserResponse New() { return new RegisterUserResponse(); }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return LoginToken;
            default:
                return null;
            }
        }
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                LoginToken = (string)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// アライアンス貼り出し情報削除要求。
    /// </summary>
    public class RemoveAllianceBoardItemRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// A value type, so it is 0 after the parameterless constructor.
        /// </summary>
        public int Id { get; set; }

        public RemoveAllianceBoardItemRequest()
        {
        }
        public RemoveAllianceBoardItemRequest(int id)
        {
            Id = id;
        }
        public RemoveAllianceBoardItemRequest(RemoveAllianceBoardItemRequest x) : this(x.Id)
        {
        }
            static RemoveAllianceBoardItemRequest()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RemoveAllianceBoardItemRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RemoveAllianceBoardItemRequest), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0)
            }, 1548730213, New, null));
        }
        private static RemoveAllianceBoardItemRequest New() { return new RemoveAllianceBoardItemRequest(); }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                // Id is returned boxed as object.
                return Id;
            default:
                return null;
            }
        }
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                // Unboxing cast: value must be a boxed int; null throws NullReferenceException and
                // a boxed long or other type throws InvalidCastException.
                Id = (int)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// ブラックリスト削除要求。
    /// </summary>
    public class RemoveBlacklistRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// A value type, so it is 0 after the parameterless constructor.
        /// </summary>
        public int UserId { get; set; }

        public RemoveBlacklistRequest()
        {
        }
        public RemoveBlacklistRequest(int userId)
        {
            UserId = userId;
        }
        public RemoveBlacklistRequest(RemoveBlacklistRequest x) : this(x.UserId)
        {
        }
            static RemoveBlacklistRequest()
        {
            // One int field named "user_id" at index 0.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RemoveBlacklistRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RemoveBlacklistRequest), new GeneratedCommon.Reflection.RecordFieldInfo[]{
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "user_id", 0)
            }, -1127861018, New, null));
        }
        private static RemoveBlacklistRequest New() { return new RemoveBlacklistRequest(); }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return UserId;
            default:
                return null;
            }
        }
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                // Same unboxing rule as the alliance board request: only a boxed int is accepted.
                UserId = (int)value;
                break;
            }
        }
    }
}
#pragma warning restore 108
#pragma warning restore 114
#pragma warning restore 164
#pragma warning restore 168
#pragma warning restore 253
