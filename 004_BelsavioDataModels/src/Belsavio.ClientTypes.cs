/*
 * Defines request and response records that expose their properties two ways: as typed properties,
 * and as numbered slots through IRecordAccessor.Get and Set. Each type's static constructor
 * registers a field table with TypeRepository. That table's names and positions match the switch
 * indices, and it comes with a New factory, so code that holds only the type can build an empty
 * instance and fill it slot by slot. Constructors that take nested records or arrays store deep
 * clones, so the new object shares no children with the caller. Responses that implement
 * IDependent keep the repository they are given and pass it down to their nested records, so that
 * call must come after the data is in place.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>[C03004] チャージコイン変動詳細(有料・無料別)取得</summary>
    public class GetChargeCoinDetailResponse : IRecordAccessor
    {
        /// <summary>
        /// Slot 0, registered as "free". Slot order comes from the RecordFieldInfo table and the
        /// switch cases, not from the order the properties are declared.
        /// </summary>
        public int Free { get; set; }
        public int Paid { get; set; }
        /// <summary>
        /// Nullable, unlike Free and Paid, so Set accepts null for slot 2 and an absent limit stays
        /// distinct from zero.
        /// </summary>
        public int? LimitValue { get; set; }

        /// <summary>
        /// This is the instance that New returns; Free and Paid start at 0 and LimitValue at null
        /// until Set fills them.
        /// </summary>
        public GetChargeCoinDetailResponse() { }
        public GetChargeCoinDetailResponse(int free, int paid, int? limitValue)
        {
            this.Free = free;
            this.Paid = paid;
            this.LimitValue = limitValue;
        }
        
        /// <summary>
        /// All three members are value types, so this is a full copy. Passing null for x throws
        /// NullReferenceException when x.Free is read.
        /// </summary>
        public GetChargeCoinDetailResponse(GetChargeCoinDetailResponse x) : this(x.Free, x.Paid, x.LimitValue) { }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so
        /// TypeRepository has no entry for this type until then. Positions 0 to 2 in the field
        /// table must stay in step with the case labels in Get and Set.
        /// </summary>
        static GetChargeCoinDetailResponse()
        {
            TypeRepository.Register(typeof(GetChargeCoinDetailResponse), new ComplexTypeInfo(typeof(GetChargeCoinDetailResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "free", 0), new RecordFieldInfo(typeof(int), "paid", 1), new RecordFieldInfo(typeof(int?), "limit_value", 2) }, -1703614147, New, null));
        }
        /// <summary>
        /// Passed to the registration as a factory, so a caller holding only the type metadata can
        /// create an empty instance. The method is private, so it is reached only through that
        /// delegate.
        /// </summary>
        static GetChargeCoinDetailResponse New() => new GetChargeCoinDetailResponse();

        /// <summary>
        /// Value-type fields come back boxed. Any index outside 0 to 2 gives null instead of
        /// throwing, so a null result cannot tell an unknown index from an unset LimitValue.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Free;
                case 1: return Paid;
                case 2: return LimitValue;
                default: return null;
            }
        }

        /// <summary>
        /// Casts the object back to the slot's type. A null for slot 0 or 1 throws
        /// NullReferenceException on unboxing, and a boxed long throws InvalidCastException even
        /// when its value fits in an int. Slot 2 accepts null, and unknown indices are ignored
        /// silently.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Free = (int)value; break;
                case 1: Paid = (int)value; break;
                case 2: LimitValue = (int?)value; break;
            }
        }
    }


    /// <summary>[AB-ECトークン取得API] AB-ECサーバ接続時に使用するトークンを取得する。</summary>
    public class GetChatEngineTicketRequest : IRecordAccessor
    {
        /// <summary>
        /// Slot 0, registered as "room_id". Null is allowed, both here and through Set.
        /// </summary>
        public string RoomId { get; set; }

        public GetChatEngineTicketRequest() { }
        /// <summary>
        /// Stores the reference as given. Strings are immutable, so sharing one cannot let either
        /// object change the other's value.
        /// </summary>
        public GetChatEngineTicketRequest(string roomId)
        {
            this.RoomId = roomId;
        }
        
        /// <summary>
        /// Copies through the one-argument constructor; a null x throws NullReferenceException.
        /// </summary>
        public GetChatEngineTicketRequest(GetChatEngineTicketRequest x) : this(x.RoomId) { }

        static GetChatEngineTicketRequest()
        {
            // Registers a single-field table, so 0 is the only index Get and Set respond to.
            TypeRepository.Register(typeof(GetChatEngineTicketRequest), new ComplexTypeInfo(typeof(GetChatEngineTicketRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "room_id", 0) }, 1602368118, New, null));
        }
        static GetChatEngineTicketRequest New() => new GetChatEngineTicketRequest();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Any other index falls through to null.
                case 0: return RoomId;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A value that is not a string throws InvalidCastException; every other index is
                // dropped.
                case 0: RoomId = (string)value; break;
            }
        }
    }

    /// <summary>[AB-ECトークン取得API] レスポンス</summary>
    public class GetChatEngineTicketResponse : IRecordAccessor
    {
        /// <summary>
        /// Slots 0 to 2 are strings and accept null; only slot 3 is a value type.
        /// </summary>
        public string Server { get; set; }
        public string UserId { get; set; }
        public string Ticket { get; set; }
        /// <summary>
        /// Set unboxes slot 3 as exactly long, so a boxed int, for example the value 5 read as int,
        /// throws InvalidCastException instead of widening.
        /// </summary>
        public long Timestamp { get; set; }

        public GetChatEngineTicketResponse() { }
        /// <summary>
        /// Parameters follow slot order: server, user id, ticket, timestamp.
        /// </summary>
        public GetChatEngineTicketResponse(string server, string userId, string ticket, long timestamp)
        {
            this.Server = server;
            this.UserId = userId;
            this.Ticket = ticket;
            this.Timestamp = timestamp;
        }
        
        /// <summary>
        /// Shares the three string references and copies the long.
        /// </summary>
        public GetChatEngineTicketResponse(GetChatEngineTicketResponse x) : this(x.Server, x.UserId, x.Ticket, x.Timestamp) { }

        static GetChatEngineTicketResponse()
        {
            // Four entries whose positions 0 to 3 must match the cases in Get and Set below.
            TypeRepository.Register(typeof(GetChatEngineTicketResponse), new ComplexTypeInfo(typeof(GetChatEngineTicketResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "server", 0), new RecordFieldInfo(typeof(string), "user_id", 1), new RecordFieldInfo(typeof(string), "ticket", 2), new RecordFieldInfo(typeof(long), "timestamp", 3) }, 175874452, New, null));
        }
        static GetChatEngineTicketResponse New() => new GetChatEngineTicketResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Server;
                case 1: return UserId;
                case 2: return Ticket;
                // Returned boxed, so callers must unbox to long, not int.
                case 3: return Timestamp;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Server = (string)value; break;
                case 1: UserId = (string)value; break;
                case 2: Ticket = (string)value; break;
                // Unboxing a null here throws NullReferenceException, unlike the three string
                // slots.
                case 3: Timestamp = (long)value; break;
            }
        }
    }


    /// <summary>
    /// Carries one option object. The other masters requests below have the same shape, each with
    /// its own registration.
    /// </summary>
    public class GetCityPlaceMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetCityPlaceMastersRequest() { }
        /// <summary>
        /// Stores a deep clone, so later edits to the caller's GetMastersOption do not reach this
        /// request; a null option leaves Option null. Assigning the property or using Set keeps the
        /// caller's reference instead.
        /// </summary>
        public GetCityPlaceMastersRequest(GetMastersOption option)
        {
            if (option != null) this.Option = option.DeepClone();
        }
        
        /// <summary>
        /// Goes through the cloning constructor, so the copy gets its own Option and does not share
        /// the original's.
        /// </summary>
        public GetCityPlaceMastersRequest(GetCityPlaceMastersRequest x) : this(x.Option) { }

        static GetCityPlaceMastersRequest()
        {
            // Slot 0 holds a nested record type, not a primitive.
            TypeRepository.Register(typeof(GetCityPlaceMastersRequest), new ComplexTypeInfo(typeof(GetCityPlaceMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, 1245817356, New, null));
        }
        static GetCityPlaceMastersRequest New() => new GetCityPlaceMastersRequest();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                default: return null;
            }
        }

        /// <summary>
        /// Stores the reference without cloning, unlike the constructor.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }

    /// <summary>
    /// Holds the returned place masters as a single array slot.
    /// </summary>
    public class GetCityPlaceMastersResponse : IRecordAccessor
    {
        public CityPlaceMaster[] Masters { get; set; }

        public GetCityPlaceMastersResponse() { }
        public GetCityPlaceMastersResponse(IEnumerable<CityPlaceMaster> masters)
        {
            // Builds the sequence once into a new array of clones. Three input masters give a
            // fresh three-element array, and none of its elements is the caller's object. A null
            // sequence leaves Masters null and an empty one gives an empty array, and Get returns
            // these two cases differently.
            if (masters != null) this.Masters = masters.Select(master => master.DeepClone()).ToArray();
        }
        
        /// <summary>
        /// x.Masters is passed as a sequence, so the copy gets a new array with cloned elements.
        /// </summary>
        public GetCityPlaceMastersResponse(GetCityPlaceMastersResponse x) : this(x.Masters) { }

        static GetCityPlaceMastersResponse()
        {
            TypeRepository.Register(typeof(GetCityPlaceMastersResponse), new ComplexTypeInfo(typeof(GetCityPlaceMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(CityPlaceMaster[]), "masters", 0) }, -116280553, New, null));
        }
        static GetCityPlaceMastersResponse New() => new GetCityPlaceMastersResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Keeps the given array itself, so later changes to its elements through the
                // caller's reference show up here.
                case 0: Masters = (CityPlaceMaster[])value; break;
            }
        }
    }

    public class GetCityWalkerMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetCityWalkerMastersRequest() { }
        public GetCityWalkerMastersRequest(GetMastersOption option)
        {
            if (option != null) this.Option = option.DeepClone();
        }
        
        public GetCityWalkerMastersRequest(GetCityWalkerMastersRequest x) : this(x.Option) { }

        static GetCityWalkerMastersRequest()
        {
            TypeRepository.Register(typeof(GetCityWalkerMastersRequest), new ComplexTypeInfo(typeof(GetCityWalkerMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, -1665891181, New, null));
        }
        static GetCityWalkerMastersRequest New() => new GetCityWalkerMastersRequest();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }

    /// <summary>
    /// Besides the array slot, takes a MasterRepository through IDependent and passes it to its
    /// masters.
    /// </summary>
    public class GetCityWalkerMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Holds the repository from the latest SetRepository call; it is protected, so subclasses
        /// can reach it.
        /// </summary>
        protected MasterRepository _masters;
        public CityWalkerMaster[] Masters { get; set; }

        public GetCityWalkerMastersResponse() { }
        public GetCityWalkerMastersResponse(IEnumerable<CityWalkerMaster> masters)
        {
            // Each element is cloned, so the clones start without whatever repository the
            // originals were given until SetRepository runs on this response.
            if (masters != null) this.Masters = masters.Select(master => master.DeepClone()).ToArray();
        }
        
        public GetCityWalkerMastersResponse(GetCityWalkerMastersResponse x) : this(x.Masters) { }

        static GetCityWalkerMastersResponse()
        {
            TypeRepository.Register(typeof(GetCityWalkerMastersResponse), new ComplexTypeInfo(typeof(GetCityWalkerMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(CityWalkerMaster[]), "masters", 0) }, 1546973857, New, null));
        }
        static GetCityWalkerMastersResponse New() => new GetCityWalkerMastersResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Assigning here does not pass on the stored repository, so SetRepository must be
                // called after the array is set.
                case 0: Masters = (CityWalkerMaster[])value; break;
            }
        }

        /// <summary>
        /// Explicit implementation: it can be called only through an
        /// IDependent&lt;MasterRepository&gt; reference. When Masters is null, only the field is
        /// updated.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Passes the repository to the array as a whole; an array assigned later does not get
            // it.
            if (this.Masters != null) this.Masters.SetRepository(repository);
        }
    }

    /// <summary>
    /// Same single-option shape as the other masters requests; only the registered type and the
    /// integer differ.
    /// </summary>
    public class GetConsumableMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetConsumableMastersRequest() { }
        public GetConsumableMastersRequest(GetMastersOption option)
        {
            // A null option leaves Option null; otherwise the request owns a clone.
            if (option != null) this.Option = option.DeepClone();
        }
        
        public GetConsumableMastersRequest(GetConsumableMastersRequest x) : this(x.Option) { }

        static GetConsumableMastersRequest()
        {
            TypeRepository.Register(typeof(GetConsumableMastersRequest), new ComplexTypeInfo(typeof(GetConsumableMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, 1428065389, New, null));
        }
        static GetConsumableMastersRequest New() => new GetConsumableMastersRequest();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }

    /// <summary>
    /// Response for consumable masters, with the same repository handling as the walker response
    /// above.
    /// </summary>
    public class GetConsumableMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public ConsumableMaster[] Masters { get; set; }

        public GetConsumableMastersResponse() { }
        public GetConsumableMastersResponse(IEnumerable<ConsumableMaster> masters)
        {
            // Same clone-and-copy rule as the other masters responses: a null sequence gives a
            // null array, and an empty sequence gives an empty one.
            if (masters != null) this.Masters = masters.Select(master => master.DeepClone()).ToArray();
        }
        
        public GetConsumableMastersResponse(GetConsumableMastersResponse x) : this(x.Masters) { }

        static GetConsumableMastersResponse()
        {
            TypeRepository.Register(typeof(GetConsumableMastersResponse), new ComplexTypeInfo(typeof(GetConsumableMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ConsumableMaster[]), "masters", 0) }, -230065620, New, null));
        }
        static GetConsumableMastersResponse New() => new GetConsumableMastersResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Plain assignment: no clone, and the repository stored earlier is not passed on
                // to the new array.
                case 0: Masters = (ConsumableMaster[])value; break;
            }
        }

        /// <summary>
        /// Replaces any earlier repository. Calling it again passes the new one to the current
        /// array.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.Masters != null) this.Masters.SetRepository(repository);
        }
    }


    /// <summary>[R06001] 水晶塔守衛情報取得</summary>
    public class GetCrystalCastleReinforcementInfoResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Filled only through the MasterRepository overload of SetRepository.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Filled only through the SyncRepository overload. The field name differs from the
        /// interface type argument, but this is where that repository is kept.
        /// </summary>
        protected SyncRepository _inventories;
        public ReinforcementInfo ReinforcementInfo { get; set; }
        /// <summary>
        /// Slot 1; it takes both repositories along with ReinforcementInfo.
        /// </summary>
        public FieldDetailCrystalCastle FieldDetail { get; set; }
        /// <summary>
        /// 制圧権保持連盟ID
        /// </summary>
        public int? CrystalCastleDominatedAllianceId { get; set; }

        public GetCrystalCastleReinforcementInfoResponse() { }
        /// <summary>
        /// Clones each nested record that is not null and copies the nullable id by value, so a
        /// null id stays null.
        /// </summary>
        public GetCrystalCastleReinforcementInfoResponse(ReinforcementInfo reinforcementInfo, FieldDetailCrystalCastle fieldDetail, int? crystalCastleDominatedAllianceId)
        {
            if (reinforcementInfo != null) this.ReinforcementInfo = reinforcementInfo.DeepClone();
            if (fieldDetail != null) this.FieldDetail = fieldDetail.DeepClone();
            this.CrystalCastleDominatedAllianceId = crystalCastleDominatedAllianceId;
        }
        
        /// <summary>
        /// Copies through the cloning constructor, so nested records are not shared with x.
        /// </summary>
        public GetCrystalCastleReinforcementInfoResponse(GetCrystalCastleReinforcementInfoResponse x) : this(x.ReinforcementInfo, x.FieldDetail, x.CrystalCastleDominatedAllianceId) { }

        static GetCrystalCastleReinforcementInfoResponse()
        {
            // Positions 0 to 2 pair the two nested records with the nullable id, in the same order
            // as Get and Set.
            TypeRepository.Register(typeof(GetCrystalCastleReinforcementInfoResponse), new ComplexTypeInfo(typeof(GetCrystalCastleReinforcementInfoResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ReinforcementInfo), "reinforcement_info", 0), new RecordFieldInfo(typeof(FieldDetailCrystalCastle), "field_detail", 1), new RecordFieldInfo(typeof(int?), "crystal_castle_dominated_alliance_id", 2) }, 1834433061, New, null));
        }
        static GetCrystalCastleReinforcementInfoResponse New() => new GetCrystalCastleReinforcementInfoResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ReinforcementInfo;
                case 1: return FieldDetail;
                case 2: return CrystalCastleDominatedAllianceId;
                // Indices above 2 give null, the same as a slot that is unset.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ReinforcementInfo = (ReinforcementInfo)value; break;
                case 1: FieldDetail = (FieldDetailCrystalCastle)value; break;
                // Null is accepted here, but a boxed long throws InvalidCastException.
                case 2: CrystalCastleDominatedAllianceId = (int?)value; break;
            }
        }

        /// <summary>
        /// The two overloads are independent. Each stores only its own repository and passes it to
        /// both nested records, so a caller that needs both must call both, each after
        /// ReinforcementInfo and FieldDetail are assigned.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Each nested record is checked on its own, so one can receive the repository while
            // the other is null.
            if (this.ReinforcementInfo != null) this.ReinforcementInfo.SetRepository(repository);
            if (this.FieldDetail != null) this.FieldDetail.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Mirrors the MasterRepository overload, but stores into _inventories.
            this._inventories = repository;
            if (this.ReinforcementInfo != null) this.ReinforcementInfo.SetRepository(repository);
            if (this.FieldDetail != null) this.FieldDetail.SetRepository(repository);
        }
    }


    public class GetDramaMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetDramaMastersRequest() { }
        public GetDramaMastersRequest(GetMastersOption option)
        {
            // The caller keeps its own option; this request holds a separate clone.
            if (option != null) this.Option = option.DeepClone();
        }
        
        public GetDramaMastersRequest(GetDramaMastersRequest x) : this(x.Option) { }

        static GetDramaMastersRequest()
        {
            TypeRepository.Register(typeof(GetDramaMastersRequest), new ComplexTypeInfo(typeof(GetDramaMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, -814065004, New, null));
        }
        static GetDramaMastersRequest New() => new GetDramaMastersRequest();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }

    /// <summary>
    /// Response for drama masters, with one array slot and a MasterRepository.
    /// </summary>
    public class GetDramaMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public DramaMaster[] Masters { get; set; }

        public GetDramaMastersResponse() { }
        public GetDramaMastersResponse(IEnumerable<DramaMaster> masters)
        {
            // Each master is cloned into a new array; a null sequence leaves Masters null.
            if (masters != null) this.Masters = masters.Select(master => master.DeepClone()).ToArray();
        }
        
        public GetDramaMastersResponse(GetDramaMastersResponse x) : this(x.Masters) { }

        static GetDramaMastersResponse()
        {
            TypeRepository.Register(typeof(GetDramaMastersResponse), new ComplexTypeInfo(typeof(GetDramaMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(DramaMaster[]), "masters", 0) }, -1835185991, New, null));
        }
        static GetDramaMastersResponse New() => new GetDramaMastersResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // No clone here, so the caller and this response share the array.
                case 0: Masters = (DramaMaster[])value; break;
            }
        }

        /// <summary>
        /// Stores the repository and passes it on only when Masters is already set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.Masters != null) this.Masters.SetRepository(repository);
        }
    }

    /// <summary>[G01608] 有効な称号保持者取得API</summary>
    public class GetEffectiveTitleHoldersRequest : IRecordAccessor
    {
        /// <summary>ワールドが指定されていた場合は、そのワールドの、なければ全ての0位取得</summary>
        public int? WorldId { get; set; }

        public GetEffectiveTitleHoldersRequest() { }
        /// <summary>
        /// Null asks for all worlds, and a value narrows the query to that world. The value is
        /// copied as given.
        /// </summary>
        public GetEffectiveTitleHoldersRequest(int? worldId)
        {
            this.WorldId = worldId;
        }
        
        public GetEffectiveTitleHoldersRequest(GetEffectiveTitleHoldersRequest x) : this(x.WorldId) { }

        static GetEffectiveTitleHoldersRequest()
        {
            // Registered as a nullable int, so Set for slot 0 accepts null as well as a boxed int.
            TypeRepository.Register(typeof(GetEffectiveTitleHoldersRequest), new ComplexTypeInfo(typeof(GetEffectiveTitleHoldersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int?), "world_id", 0) }, 745536986, New, null));
        }
        static GetEffectiveTitleHoldersRequest New() => new GetEffectiveTitleHoldersRequest();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A boxed long or a string throws InvalidCastException here.
                case 0: WorldId = (int?)value; break;
            }
        }
    }

    /// <summary>整された群雄称号を持つユーザのアウトラインリスト</summary>
    public class GetEffectiveTitleHoldersResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Set by the MasterRepository overload of SetRepository.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Set by the SyncRepository overload of SetRepository.
        /// </summary>
        protected SyncRepository _inventories;
        public UserOutlineForWorldSearch[] Outlines { get; set; }

        public GetEffectiveTitleHoldersResponse() { }
        public GetEffectiveTitleHoldersResponse(IEnumerable<UserOutlineForWorldSearch> outlines)
        {
            // Clones each outline into a new array; a null sequence leaves Outlines null and an
            // empty one gives an empty array.
            if (outlines != null) this.Outlines = outlines.Select(outline => outline.DeepClone()).ToArray();
        }
        
        public GetEffectiveTitleHoldersResponse(GetEffectiveTitleHoldersResponse x) : this(x.Outlines) { }

        static GetEffectiveTitleHoldersResponse()
        {
            TypeRepository.Register(typeof(GetEffectiveTitleHoldersResponse), new ComplexTypeInfo(typeof(GetEffectiveTitleHoldersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(UserOutlineForWorldSearch[]), "outlines", 0) }, -2118028799, New, null));
        }
        static GetEffectiveTitleHoldersResponse New() => new GetEffectiveTitleHoldersResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Outlines;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Keeps the caller's array without cloning and does not pass on either stored
                // repository.
                case 0: Outlines = (UserOutlineForWorldSearch[])value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Passes the master repository to the outline array when it exists.
            if (this.Outlines != null) this.Outlines.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            // Same as above for SyncRepository; calling one overload does not set the other
            // repository.
            if (this.Outlines != null) this.Outlines.SetRepository(repository);
        }
    }

}
