/*
 * Defines the wire records for two exchanges: a fulfill result response that bundles SKU master
 * data, many per-category sync data sets and a sync difference block, and a request/response pair
 * each for gallery items and gallery masters. Each type's static constructor registers a field
 * table with TypeRepository: a wire name and an index per field, plus a factory for an empty
 * instance. The explicit IRecordAccessor and IRecordNumberAccessor switches use those same indices
 * to read and write fields. Repositories are pushed in afterwards through
 * IDependent.SetRepository, which passes them on to child data that is already set.
 */
using System;
using System.Diagnostics.Contracts;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using Belsavio.DataModels;
namespace Belsavio.DataModels
{
    /// <summary>
    /// Reference-type response whose fifteen fields are addressed by the indices 0 to 14 registered
    /// below. It also exposes its sync data and differences as sequences through ISyncDataResponse
    /// and ISyncDifferenceResponse.
    /// </summary>
    public class GetFulfillResultResponse: IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse, ISyncDataResponse
    {

        #region repository

        /// <summary>
        /// Holds the last SyncRepository passed to SetRepository; it stays null until that call.
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// Holds the last MasterRepository passed to SetRepository; it stays null until that call.
        /// </summary>
        protected MasterRepository _masters;

        #endregion repository


        #region Getter/Setters

        /// <summary>SKUアイテムマスターを返します。</summary>

        public SkuItemMaster SkuItemMaster { get; set; }
        /// <summary>ヴァリアントデータを返します。</summary>

        public SyncData<Valiant> Valiants { get; set; }
        /// <summary>消費アイテムデータを返します。</summary>

        public SyncData<Consumable> Consumables { get; set; }
        /// <summary>素材データを返します。</summary>

        public SyncData<Material> Materials { get; set; }
        /// <summary>装備データを返します。</summary>

        public SyncData<Equipment> Equipments { get; set; }
        /// <summary>エンハンサーデータを返します。</summary>

        public SyncData<Enhancer> Enhancers { get; set; }
        /// <summary>宝箱データを返します。</summary>

        public SyncData<TreasureBox> TreasureBoxes { get; set; }
        /// <summary>ポイントデータを返します。</summary>

        public SyncData<ParameterIndexedValue> Points { get; set; }
        /// <summary>メインクエストの進度データを返します。</summary>

        public SyncData<MainQuest> MainQuest { get; set; }
        /// <summary>初回シチュエーションデータを返します。</summary>

        public SyncData<FirstSituationInfo> FirstSituationInfo { get; set; }
        /// <summary>おすすめSKUアイテムデータを返します。</summary>

        public SyncData<RecommendedSkuItem> RecommendedSkuItems { get; set; }
        /// <summary>通知情報データを返します。</summary>

        public SyncData<Notification> Notifications { get; set; }
        /// <summary>バッジデータを返します。</summary>

        public SyncData<Badge> Badges { get; set; }
        /// <summary>支払い方式データを返します。</summary>

        public SyncData<PaymentInfo> PaymentInfo { get; set; }
        /// <summary>要求バージョン以降の差分を返します。</summary>

        public SyncDifferences Sync { get; set; }

        #endregion Getter/Setters


        #region Constructor

        /// <summary>Initializes a new instance of the GetFulfillResultResponse class.</summary>
        public GetFulfillResultResponse() {}

        /// <summary>Initializes a new instance of the GetFulfillResultResponse class.</summary>
        public GetFulfillResultResponse(SkuItemMaster skuItemMaster, SyncData<Valiant> valiants, SyncData<Consumable> consumables, SyncData<Material> materials, SyncData<Equipment> equipments, SyncData<Enhancer> enhancers, SyncData<TreasureBox> treasureBoxes, SyncData<ParameterIndexedValue> points, SyncData<MainQuest> mainQuest, SyncData<FirstSituationInfo> firstSituationInfo, SyncData<RecommendedSkuItem> recommendedSkuItems, SyncData<Notification> notifications, SyncData<Badge> badges, SyncData<PaymentInfo> paymentInfo, SyncDifferences sync) {
            // Parameters are assigned in the same order as the registered field indices 0 to 14,
            // from skuItemMaster through sync.
            this.SkuItemMaster = skuItemMaster;
            this.Valiants = valiants;
            this.Consumables = consumables;
            this.Materials = materials;
            this.Equipments = equipments;
            this.Enhancers = enhancers;
            this.TreasureBoxes = treasureBoxes;
            this.Points = points;
            this.MainQuest = mainQuest;
            this.FirstSituationInfo = firstSituationInfo;
            this.RecommendedSkuItems = recommendedSkuItems;
            this.Notifications = notifications;
            this.Badges = badges;
            this.PaymentInfo = paymentInfo;
            this.Sync = sync;
        }

        /// <summary>
        /// Runs once, before the type is first used, so the field table is registered before any
        /// instance is read or written by index. Each index here must match the case with the same
        /// number in Get and Set, or a field would be read from or stored into the wrong property.
        /// The closing lambda supplies an empty instance built with the parameterless constructor.
        /// </summary>
        static GetFulfillResultResponse()
        {
            TypeRepository.Register(typeof(GetFulfillResultResponse), new ComplexTypeInfo(typeof(GetFulfillResultResponse), new[] {
                new RecordFieldInfo(typeof(SkuItemMaster), "sku_item_master", 0),
                new RecordFieldInfo(typeof(SyncData<Valiant>), "valiants", 1),
                new RecordFieldInfo(typeof(SyncData<Consumable>), "consumables", 2),
                new RecordFieldInfo(typeof(SyncData<Material>), "materials", 3),
                new RecordFieldInfo(typeof(SyncData<Equipment>), "equipments", 4),
                new RecordFieldInfo(typeof(SyncData<Enhancer>), "enhancers", 5),
                new RecordFieldInfo(typeof(SyncData<TreasureBox>), "treasure_boxes", 6),
                new RecordFieldInfo(typeof(SyncData<ParameterIndexedValue>), "points", 7),
                new RecordFieldInfo(typeof(SyncData<MainQuest>), "main_quest", 8),
                new RecordFieldInfo(typeof(SyncData<FirstSituationInfo>), "first_situation_info", 9),
                new RecordFieldInfo(typeof(SyncData<RecommendedSkuItem>), "recommended_sku_items", 10),
                new RecordFieldInfo(typeof(SyncData<Notification>), "notifications", 11),
                new RecordFieldInfo(typeof(SyncData<Badge>), "badges", 12),
                new RecordFieldInfo(typeof(SyncData<PaymentInfo>), "payment_info", 13),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 14)
            }, 2065047182, () => new GetFulfillResultResponse()));
        }


        #endregion Constructor

        #region IRecordAccessor

        /// <summary>
        /// Looks up a field by its registered index, for example 7 gives Points and 14 gives Sync.
        /// Any index outside 0 to 14 returns null, so it cannot be told apart from a field that is
        /// unset.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.SkuItemMaster;
            case 1:
                return this.Valiants;
            case 2:
                return this.Consumables;
            case 3:
                return this.Materials;
            case 4:
                return this.Equipments;
            case 5:
                return this.Enhancers;
            case 6:
                return this.TreasureBoxes;
            case 7:
                return this.Points;
            case 8:
                return this.MainQuest;
            case 9:
                return this.FirstSituationInfo;
            case 10:
                return this.RecommendedSkuItems;
            case 11:
                return this.Notifications;
            case 12:
                return this.Badges;
            case 13:
                return this.PaymentInfo;
            case 14:
                return this.Sync;
            default:
                return null;
            }
        }

        /// <summary>
        /// None of this type's fields are numeric, so every index, including 0 to 14, returns a
        /// default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            default:
                return new Number();
            }
        }

        /// <summary>
        /// Stores value into the field with the given index after a cast to that field's type. A
        /// null value clears the field. A value of the wrong type throws InvalidCastException. An
        /// index outside 0 to 14 changes nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.SkuItemMaster = (SkuItemMaster)value;
                break;
            case 1:
                this.Valiants = (SyncData<Valiant>)value;
                break;
            case 2:
                this.Consumables = (SyncData<Consumable>)value;
                break;
            case 3:
                this.Materials = (SyncData<Material>)value;
                break;
            case 4:
                this.Equipments = (SyncData<Equipment>)value;
                break;
            case 5:
                this.Enhancers = (SyncData<Enhancer>)value;
                break;
            case 6:
                this.TreasureBoxes = (SyncData<TreasureBox>)value;
                break;
            case 7:
                this.Points = (SyncData<ParameterIndexedValue>)value;
                break;
            case 8:
                this.MainQuest = (SyncData<MainQuest>)value;
                break;
            case 9:
                this.FirstSituationInfo = (SyncData<FirstSituationInfo>)value;
                break;
            case 10:
                this.RecommendedSkuItems = (SyncData<RecommendedSkuItem>)value;
                break;
            case 11:
                this.Notifications = (SyncData<Notification>)value;
                break;
            case 12:
                this.Badges = (SyncData<Badge>)value;
                break;
            case 13:
                this.PaymentInfo = (SyncData<PaymentInfo>)value;
                break;
            case 14:
                this.Sync = (SyncDifferences)value;
                break;
            }
        }

        /// <summary>
        /// With no numeric fields there are no cases, so every call leaves the instance unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        #endregion IRecordAccessor

        #region IDependent

        /// <summary>
        /// Stores the repository, then passes it only to Valiants, Equipments, Enhancers,
        /// MainQuest, RecommendedSkuItems and Sync. The other sync sets do not receive it. Null
        /// children are skipped, and a child assigned after this call does not receive the
        /// repository unless this method runs again. The cast to object makes the call bind to a
        /// SetRepository that takes object, since these property types declare none here.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Valiants != null) ((object)this.Valiants).SetRepository(repository);
            if (this.Equipments != null) ((object)this.Equipments).SetRepository(repository);
            if (this.Enhancers != null) ((object)this.Enhancers).SetRepository(repository);
            if (this.MainQuest != null) ((object)this.MainQuest).SetRepository(repository);
            if (this.RecommendedSkuItems != null) ((object)this.RecommendedSkuItems).SetRepository(repository);
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }

        /// <summary>
        /// Read-only access to the master repository stored by the
        /// IDependent&lt;MasterRepository&gt; call; it is null before that call.
        /// </summary>
        private MasterRepository MasterRepository { get { return _masters; } }

        /// <summary>
        /// Stores the repository and passes it to every non-null child except Points,
        /// FirstSituationInfo, Badges and PaymentInfo. SkuItemMaster and Notifications receive it
        /// here but not the sync repository. Consumables, Materials and TreasureBoxes also receive
        /// this repository only.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.SkuItemMaster != null) ((object)this.SkuItemMaster).SetRepository(repository);
            if (this.Valiants != null) ((object)this.Valiants).SetRepository(repository);
            if (this.Consumables != null) ((object)this.Consumables).SetRepository(repository);
            if (this.Materials != null) ((object)this.Materials).SetRepository(repository);
            if (this.Equipments != null) ((object)this.Equipments).SetRepository(repository);
            if (this.Enhancers != null) ((object)this.Enhancers).SetRepository(repository);
            if (this.TreasureBoxes != null) ((object)this.TreasureBoxes).SetRepository(repository);
            if (this.MainQuest != null) ((object)this.MainQuest).SetRepository(repository);
            if (this.RecommendedSkuItems != null) ((object)this.RecommendedSkuItems).SetRepository(repository);
            if (this.Notifications != null) ((object)this.Notifications).SetRepository(repository);
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }

        #endregion IDependents

        #region ISyncDifferenceResponse

        /// <summary>
        /// Lazy iterator: nothing is read until enumeration starts, so it reflects Sync as it is at
        /// that time. A null Sync yields an empty sequence instead of throwing.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Sync != null)
                {
                    // Items come from Sync's own GetSyncDifferenceItems, reached through the
                    // ISyncDifferenceResponse interface, and are passed through one by one without
                    // filtering.
                    foreach (var item in ((ISyncDifferenceResponse)this.Sync).GetSyncDifferenceItems())
                    {
                        yield return item;
                    }
                }
            }
        }

        #endregion ISyncDifferenceResponse

        #region ISyncDataResponse

        /// <summary>
        /// Lazily yields one SyncDataItem for each non-null sync set, paired with its property
        /// name, in the fixed order below. For example, with only Materials and Badges set, it
        /// yields "Materials" and then "Badges". SkuItemMaster and Sync are not sync data sets, so
        /// they never appear in this sequence.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDataItem> ISyncDataResponse.Items
        {
            get
            {
                if (this.Valiants != null) yield return new GeneratedCommon.Repository.SyncDataItem("Valiants", this.Valiants);
                if (this.Consumables != null) yield return new GeneratedCommon.Repository.SyncDataItem("Consumables", this.Consumables);
                if (this.Materials != null) yield return new GeneratedCommon.Repository.SyncDataItem("Materials", this.Materials);
                if (this.Equipments != null) yield return new GeneratedCommon.Repository.SyncDataItem("Equipments", this.Equipments);
                if (this.Enhancers != null) yield return new GeneratedCommon.Repository.SyncDataItem("Enhancers", this.Enhancers);
                if (this.TreasureBoxes != null) yield return new GeneratedCommon.Repository.SyncDataItem("TreasureBoxes", this.TreasureBoxes);
                if (this.Points != null) yield return new GeneratedCommon.Repository.SyncDataItem("Points", this.Points);
                if (this.MainQuest != null) yield return new GeneratedCommon.Repository.SyncDataItem("MainQuest", this.MainQuest);
                if (this.FirstSituationInfo != null) yield return new GeneratedCommon.Repository.SyncDataItem("FirstSituationInfo", this.FirstSituationInfo);
                if (this.RecommendedSkuItems != null) yield return new GeneratedCommon.Repository.SyncDataItem("RecommendedSkuItems", this.RecommendedSkuItems);
                if (this.Notifications != null) yield return new GeneratedCommon.Repository.SyncDataItem("Notifications", this.Notifications);
                if (this.Badges != null) yield return new GeneratedCommon.Repository.SyncDataItem("Badges", this.Badges);
                if (this.PaymentInfo != null) yield return new GeneratedCommon.Repository.SyncDataItem("PaymentInfo", this.PaymentInfo);
            }
        }

        #endregion ISyncDataResponse
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Value-type request with one optional field at index 0. Because it is a struct, using it
    /// through IRecordAccessor or IRecordNumberAccessor boxes a copy, so Set and SetNumber change
    /// that boxed copy and not the caller's variable.
    /// </summary>
    public struct GetGalleryItemsRequest: IRecordAccessor, IRecordNumberAccessor
    {

        #region Getter/Setters

        /// <summary>ギャラリーマスタの種別を指定します。</summary>

        public Nullable<int> GalleryMasterType { get; set; }

        #endregion Getter/Setters


        #region Constructor

        /// <summary>Initializes a new instance of the GetGalleryItemsRequest class.</summary>
        public GetGalleryItemsRequest(Nullable<int> galleryMasterType) {
            this.GalleryMasterType = galleryMasterType;
        }

        /// <summary>
        /// Registers the only field as optional, so a record may leave it out. The factory returns
        /// default(GetGalleryItemsRequest), whose GalleryMasterType is null.
        /// </summary>
        static GetGalleryItemsRequest()
        {
            TypeRepository.Register(typeof(GetGalleryItemsRequest), new ComplexTypeInfo(typeof(GetGalleryItemsRequest), new[] {
                new RecordFieldInfo(typeof(Nullable<int>), "gallery_master_type", 0, isOptional: true)
            }, 907260693, () => default(GetGalleryItemsRequest)));
        }


        #endregion Constructor

        #region IRecordAccessor

        /// <summary>
        /// Index 0 returns the Nullable&lt;int&gt; boxed, so an empty value comes back as a null
        /// reference and a set value as a boxed int. Any other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.GalleryMasterType;
            default:
                return null;
            }
        }

        /// <summary>
        /// Index 0 converts GalleryMasterType to Number through Number's explicit conversion from
        /// Nullable&lt;int&gt;. Any other index gives a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0:
                return (Number)this.GalleryMasterType;
            default:
                return new Number();
            }
        }

        /// <summary>
        /// Unboxing to Nullable&lt;int&gt; accepts only a boxed int or null. A boxed long or any
        /// other type throws InvalidCastException. Indexes other than 0 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.GalleryMasterType = (Nullable<int>)value;
                break;
            }
        }

        /// <summary>
        /// The numeric path into index 0 uses Number's explicit conversion back to
        /// Nullable&lt;int&gt;. It mirrors GetNumber so a value written as a Number reads back the
        /// same way.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0:
                this.GalleryMasterType = (Nullable<int>)value;
                break;
            }
        }

        #endregion IRecordAccessor
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Value-type response with a single array field at index 0. It depends on both repository
    /// kinds only to pass them on to its items.
    /// </summary>
    public struct GetGalleryItemsResponse: IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {

        #region Getter/Setters

        /// <summary>ギャラリーアイテムのリストを返します。</summary>

        public GalleryItem[] Items { get; set; }

        #endregion Getter/Setters


        #region Constructor

        /// <summary>Initializes a new instance of the GetGalleryItemsResponse class.</summary>
        public GetGalleryItemsResponse(GalleryItem[] items) {
            this.Items = items;
        }

        /// <summary>
        /// Registers the array field at index 0. The factory's default instance has Items set to
        /// null.
        /// </summary>
        static GetGalleryItemsResponse()
        {
            TypeRepository.Register(typeof(GetGalleryItemsResponse), new ComplexTypeInfo(typeof(GetGalleryItemsResponse), new[] {
                new RecordFieldInfo(typeof(GalleryItem[]), "items", 0)
            }, -527221412, () => default(GetGalleryItemsResponse)));
        }


        #endregion Constructor

        #region IRecordAccessor

        /// <summary>
        /// Index 0 returns the Items array itself, not a copy, so changes to its elements are seen
        /// by this response. Other indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Items;
            default:
                return null;
            }
        }

        /// <summary>
        /// The only field is an array and not a number, so every index gives a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            default:
                return new Number();
            }
        }

        /// <summary>
        /// Index 0 must receive a GalleryItem[] or null; any other type throws
        /// InvalidCastException. Other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Items = (GalleryItem[])value;
                break;
            }
        }

        /// <summary>
        /// No cases, so numeric writes are always ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        #endregion IRecordAccessor

        #region IDependent

        /// <summary>
        /// This struct keeps no field for the repository; it only passes it to the array's
        /// SetRepository when Items is non-null.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Items != null) this.Items.SetRepository(repository);
        }

        /// <summary>
        /// Same pattern as the sync overload: a null Items makes the call do nothing.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Items != null) this.Items.SetRepository(repository);
        }

        #endregion IDependents
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Value-type request whose single field at index 0 carries the master fetch option. The field
    /// is not registered as optional.
    /// </summary>
    public struct GetGalleryMastersRequest: IRecordAccessor, IRecordNumberAccessor
    {

        #region Getter/Setters

        /// <summary>ギャラリーマスタの取得オプションを指定します。</summary>

        public GetMastersOption Option { get; set; }

        #endregion Getter/Setters


        #region Constructor

        /// <summary>Initializes a new instance of the GetGalleryMastersRequest class.</summary>
        public GetGalleryMastersRequest(GetMastersOption option) {
            this.Option = option;
        }

        /// <summary>
        /// The factory's default instance holds default(GetMastersOption) in Option.
        /// </summary>
        static GetGalleryMastersRequest()
        {
            TypeRepository.Register(typeof(GetGalleryMastersRequest), new ComplexTypeInfo(typeof(GetGalleryMastersRequest), new[] {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0)
            }, -598136703, () => default(GetGalleryMastersRequest)));
        }


        #endregion Constructor

        #region IRecordAccessor

        /// <summary>
        /// Index 0 returns Option, boxed to object; any other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Option;
            default:
                return null;
            }
        }

        /// <summary>
        /// Option is not numeric, so every index gives a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            default:
                return new Number();
            }
        }

        /// <summary>
        /// Index 0 must receive a GetMastersOption; any other type throws InvalidCastException, and
        /// other indices change nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Option = (GetMastersOption)value;
                break;
            }
        }

        /// <summary>
        /// No cases, so numeric writes are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        #endregion IRecordAccessor
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Value-type response holding the gallery master array. Unlike the gallery items response, it
    /// takes only a MasterRepository.
    /// </summary>
    public struct GetGalleryMastersResponse: IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {

        #region Getter/Setters

        /// <summary>ギャラリーマスタのアレイを返します。</summary>

        public GalleryMaster[] Masters { get; set; }

        #endregion Getter/Setters


        #region Constructor

        /// <summary>Initializes a new instance of the GetGalleryMastersResponse class.</summary>
        public GetGalleryMastersResponse(GalleryMaster[] masters) {
            this.Masters = masters;
        }

        /// <summary>
        /// Registers the array at index 0. Its default instance from the factory has Masters set to
        /// null.
        /// </summary>
        static GetGalleryMastersResponse()
        {
            TypeRepository.Register(typeof(GetGalleryMastersResponse), new ComplexTypeInfo(typeof(GetGalleryMastersResponse), new[] {
                new RecordFieldInfo(typeof(GalleryMaster[]), "masters", 0)
            }, 724888139, () => default(GetGalleryMastersResponse)));
        }


        #endregion Constructor

        #region IRecordAccessor

        /// <summary>
        /// Index 0 returns the Masters array itself, not a copy; other indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Masters;
            default:
                return null;
            }
        }

        /// <summary>
        /// Masters is an array and not a number, so every index gives a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            default:
                return new Number();
            }
        }

        /// <summary>
        /// Index 0 must receive a GalleryMaster[] or null; any other type throws
        /// InvalidCastException, and other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Masters = (GalleryMaster[])value;
                break;
            }
        }

        /// <summary>
        /// No cases, so numeric writes are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        #endregion IRecordAccessor

        #region IDependent

        /// <summary>
        /// Passes the repository to the array when Masters is non-null and keeps no copy of it in
        /// the struct.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Masters != null) this.Masters.SetRepository(repository);
        }

        #endregion IDependents
    }
}
