/*
 * Describes a group of SKUs as master data: display order, images, a polymorphic sales period,
 * purchase limits, unlock and story-stage conditions, lottery weighting, the contained game SKU
 * ids and a display filter condition. The static constructor registers all sixteen fields with
 * TypeRepository, so record-based code can instantiate the group through New and read or write
 * each field by index through IRecordAccessor. The constructors deep-clone the two reference
 * members and copy the id array, whereas Set stores references as given. SetRepository hands the
 * sync repository to this object and passes it on to its SalesPeriod.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

#pragma warning disable 1591

namespace Belsavio.DataModels
{
    public class SkuGroupMaster : IRecordAccessor, IIdentifiable, IDependent<SyncRepository>
    {
        /// <summary>
        /// Assigned by SetRepository below; the constructors never set it, so it is null on a
        /// freshly built instance.
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// SkuグループマスターID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// SKUグループ名称マスター参照ID
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 一覧表示時の順序
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// null許容
        /// アイコン画像がSku上で管理されていない無料枠スキンなど、IconImageIdがnullであっても
        /// ラインナップ上で描画したい場合はアイコン画像を上書きしたいが,SkuGroupMasterのメタデータにImageIdを持たせたくないためnullを許容している
        /// 描画要求のあった各ラインナップで、Image.Common.GetSkuGroupIconImageIdAsyncからnullでなく取得できる想定
        /// ※バナーは特性上、SkuGroupMasterの持つ実際のデータをそのまま利用する
        /// </summary>
        public int? IconImageId { get; set; }

        /// <summary>
        /// null許容
        /// おすすめ商品の表示が必要のないスキン群では不要なのでnullを許容している
        /// </summary>
        public bool? IsRecommended { get; set; }

        /// <summary>
        /// バナー画像ID
        /// </summary>
        public int BannerImageId { get; set; }

        /// <summary>
        /// SkuGoup購入可能利用期間情報.
        /// Figma
        /// SkuGroupMaster.JsonData.SalesPeriod:SalesPeriod.json
        /// </summary>
        public SalesPeriod SalesPeriod { get; set; }   // 可変型

        /// <summary>
        /// 購入可能個数
        /// SalesPeriod.SalesPeriodType=Stronghold時、下記2つのみ挿入可能
        /// SalesPeriodType.Stronghold&&!IsResetPurchaseCount:Playerに最大累計購入回数を管理
        /// SalesPeriodType.Stronghold&&IsResetPurchaseCount:Playerにストロングホールドレベル、購入回数を管理
        /// 購入可能な限界値
        /// </summary>
        public int? MaxPurchaseCount { get; set; }

        /// <summary>
        /// SalesPeriod.SalesPeriodType=Stronghold時、購入回数リセット可能状態を管理するには、trueを挿入
        /// Stronghold Upで判定が必要
        /// SalesPeriod.SalesPeriodType!=Stronghold時は挿入不可
        /// 購入回数リセット可能状態か
        /// </summary>
        public bool IsResetPurchaseCount { get; set; }

        /// <summary>
        /// この前段に解放が必要なSkuGroupMasterのIdを格納
        /// </summary>
        public int? PrecedingGroupId { get; set; }

        /// <summary>
        /// ストーリー進捗
        /// </summary>
        public int? Stage { get; set; }

        /// <summary>
        /// ストーリー進捗を更新したときに発売可能になるSKUの場合にtrue
        /// </summary>
        public bool? IsStagePromoted { get; set; }

        /// <summary>
        /// 抽選の重み
        /// </summary>
        public int? LotteryWeight { get; set; }

        /// <summary>
        /// 強制ピックアップ対象か
        /// </summary>
        public bool? IsForcePickup { get; set; }

        /// <summary>
        ///null許容、1つもSKUが含まれない場合スキン一覧のタブに表示しないためnullを許容する。
        /// 競売SKU(Stronghold)等サーバ上でしか判断出来ないSKUが1つでも含まれている場合タブにも表示しない。
        /// </summary>
        public int[] GameSkuIds { get; set; }

        /// <summary>
        /// SkuGroupMasterの表示施策適用用条件設定。
        /// 
        /// Nullable。
        /// </summary>
        public WorldFilterCondition WorldFilterCondition { get; set; }    // 可変型

        public SkuGroupMaster()
        {
        }

        /// <summary>
        /// Value fields are copied as they are, SalesPeriod and WorldFilterCondition are
        /// deep-cloned and GameSkuIds is copied into a new array, so the new object shares no
        /// mutable state with its arguments. Null arguments leave the matching members null.
        /// </summary>
        public SkuGroupMaster(int id, string name, int order, int? iconImageId, bool? isRecommended, int bannerImageId, SalesPeriod salesPeriod, int? maxPurchaseCount, bool isResetPurchaseCount, int? precedingGroupId, int? stage, bool? isStagePromoted, int? lotteryWeight, bool? isForcePickup, IEnumerable<int> gameSkuIds, WorldFilterCondition worldFilterCondition)
        {
            Id = id;
            Name = name;
            Order = order;
            IconImageId = iconImageId;
            IsRecommended = isRecommended;
            BannerImageId = bannerImageId;
            if (salesPeriod != null) SalesPeriod = salesPeriod.DeepClone();
            MaxPurchaseCount = maxPurchaseCount;
            IsResetPurchaseCount = isResetPurchaseCount;
            PrecedingGroupId = precedingGroupId;
            Stage = stage;
            IsStagePromoted = isStagePromoted;
            LotteryWeight = lotteryWeight;
            IsForcePickup = isForcePickup;
            if (gameSkuIds != null) GameSkuIds = gameSkuIds.ToArray();
            if (worldFilterCondition != null) WorldFilterCondition = worldFilterCondition.DeepClone();
        }

        /// <summary>
        /// Because the chained constructor clones SalesPeriod and WorldFilterCondition and copies
        /// GameSkuIds, the result can be changed without touching x. The repository field is not
        /// copied, so SetRepository has to be called on the copy separately.
        /// </summary>
        public SkuGroupMaster(SkuGroupMaster x) : this(x.Id, x.Name, x.Order, x.IconImageId, x.IsRecommended, x.BannerImageId, x.SalesPeriod, x.MaxPurchaseCount, x.IsResetPurchaseCount, x.PrecedingGroupId, x.Stage, x.IsStagePromoted, x.LotteryWeight, x.IsForcePickup, x.GameSkuIds, x.WorldFilterCondition)
        {
        }

        static SkuGroupMaster()
        {
            // Indices 0 to 15 here must stay aligned with the switches in Get and Set. The
            // sales_period field is typed as the base SalesPeriod, so the value held can be a
            // subtype such as SalesPeriodStronghold.
            TypeRepository.Register(typeof(SkuGroupMaster), new ComplexTypeInfo(typeof(SkuGroupMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(int), "order", 2),
                new RecordFieldInfo(typeof(int?), "icon_image_id", 3),
                new RecordFieldInfo(typeof(bool?), "is_recommended", 4),
                new RecordFieldInfo(typeof(int), "banner_image_id", 5),
                new RecordFieldInfo(typeof(SalesPeriod), "sales_period", 6),
                new RecordFieldInfo(typeof(int?), "max_purchase_count", 7),
                new RecordFieldInfo(typeof(bool), "is_reset_purchase_count", 8),
                new RecordFieldInfo(typeof(int?), "preceding_group_id", 9),
                new RecordFieldInfo(typeof(int?), "stage", 10),
                new RecordFieldInfo(typeof(bool?), "is_stage_promoted", 11),
                new RecordFieldInfo(typeof(int?), "lottery_weight", 12),
                new RecordFieldInfo(typeof(bool?), "is_force_pickup", 13),
                new RecordFieldInfo(typeof(int[]), "game_sku_ids", 14),
                new RecordFieldInfo(typeof(WorldFilterCondition), "world_filter_condition", 15),
            }, -1845306299, New, (Func<object, IRecordAccessor>)null));
        }

        private static SkuGroupMaster New() => new SkuGroupMaster();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Order;
                case 3: return IconImageId;
                case 4: return IsRecommended;
                case 5: return BannerImageId;
                case 6: return SalesPeriod;
                case 7: return MaxPurchaseCount;
                case 8: return IsResetPurchaseCount;
                case 9: return PrecedingGroupId;
                case 10: return Stage;
                case 11: return IsStagePromoted;
                case 12: return LotteryWeight;
                case 13: return IsForcePickup;
                case 14: return GameSkuIds;
                case 15: return WorldFilterCondition;
                // Unknown indices return null, the same result a nullable field holding null
                // gives, so callers cannot tell the two apart from the return value alone.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Order = (int)value; break;
                case 3: IconImageId = (int?)value; break;
                case 4: IsRecommended = (bool?)value; break;
                case 5: BannerImageId = (int)value; break;
                // The sales period is stored without cloning and without receiving any repository;
                // a later SetRepository call is what wires it up.
                case 6: SalesPeriod = (SalesPeriod)value; break;
                case 7: MaxPurchaseCount = (int?)value; break;
                // IsResetPurchaseCount is a plain bool, so unlike its nullable neighbours, a null
                // value here throws when unboxed.
                case 8: IsResetPurchaseCount = (bool)value; break;
                case 9: PrecedingGroupId = (int?)value; break;
                case 10: Stage = (int?)value; break;
                case 11: IsStagePromoted = (bool?)value; break;
                case 12: LotteryWeight = (int?)value; break;
                case 13: IsForcePickup = (bool?)value; break;
                // The array is taken by reference, not copied as the constructor does.
                case 14: GameSkuIds = (int[])value; break;
                case 15: WorldFilterCondition = (WorldFilterCondition)value; break;
            }
        }

        #endregion

        #region IDependent

        /// <summary>
        /// Of the members, only SalesPeriod receives the repository here; a null SalesPeriod is
        /// skipped by the null-conditional call.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // If SalesPeriod is replaced later, the new instance gets the repository only when
            // this method runs again.
            SalesPeriod?.SetRepository(repository);
        }
        #endregion

        #region IIdentifiable

        /// <summary>
        /// Explicit conversion from the int Id, evaluated on every read.
        /// </summary>
        Identity IIdentifiable.Id { get => (Identity)Id; }
        #endregion
    }
}
