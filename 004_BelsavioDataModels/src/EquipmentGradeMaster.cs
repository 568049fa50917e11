/*
 * Holds one equipment grade record: the grade number, ability values, craft rewards, an optional
 * lottery table ID, a craft drama ID and selling prices. The static constructor registers the six
 * fields with TypeRepository by name and index, and the explicit IRecordAccessor Get and Set read
 * and write the same fields by those indexes, so the three lists must stay in step. SetRepository
 * must be called before DramaMaster is read, because that property resolves the drama through the
 * stored repository on every access.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class EquipmentGradeMaster : IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Null until SetRepository runs, and DramaMaster dereferences it, so reading that property
        /// earlier throws NullReferenceException.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// 装備品グレード
        /// </summary>
        public Int32 Grade { get; set; }
        
        /// <summary>
        /// 装備品強化能力値
        /// </summary>
        public AbilityIndexedValue[] Abilities { get; set; }
        
        /// <summary>
        /// 制作報酬
        /// </summary>
        public RewardPlan[] CraftRewards { get; set; }
        
        /// <summary>
        /// 強化ドラゴンドロップ票マスタID
        /// </summary>
        public Int32? EnhancerLotteryTableMasterId { get; set; }
        
        /// <summary>
        /// 制作演出マスタID
        /// </summary>
        public Int32 CraftDramaMasterId { get; set; }
        
        /// <summary>
        /// 売却額
        /// </summary>
        public ParameterIndexedValue[] SellingPrices { get; set; }
        
        public EquipmentGradeMaster()
        {
        }
        
        /// <summary>
        /// A null collection leaves its property null rather than empty. A non-null one is copied
        /// element by element through DeepClone into a fresh array, so later changes to the
        /// caller's sequence do not reach this record.
        /// </summary>
        public EquipmentGradeMaster(
            Int32 grade,
            IEnumerable<AbilityIndexedValue> abilities,
            IEnumerable<RewardPlan> craftRewards,
            Int32? enhancerLotteryTableMasterId,
            Int32 craftDramaMasterId,
            IEnumerable<ParameterIndexedValue> sellingPrices)
        {
            Grade = grade;
            if (abilities != null)
                Abilities = abilities.Select(a => a.DeepClone()).ToArray();
            if (craftRewards != null)
                CraftRewards = craftRewards.Select(a => a.DeepClone()).ToArray();
            EnhancerLotteryTableMasterId = enhancerLotteryTableMasterId;
            CraftDramaMasterId = craftDramaMasterId;
            if (sellingPrices != null)
                SellingPrices = sellingPrices.Select(a => a.DeepClone()).ToArray();
        }
        
        /// <summary>
        /// Copies by routing the source's values through the main constructor, so the arrays get
        /// the same per-element DeepClone. A null source throws NullReferenceException.
        /// </summary>
        public EquipmentGradeMaster(EquipmentGradeMaster x) : this(
            x.Grade,
            x.Abilities,
            x.CraftRewards,
            x.EnhancerLotteryTableMasterId,
            x.CraftDramaMasterId,
            x.SellingPrices)
        {
        }
        
        static EquipmentGradeMaster()
        {
            // The field indexes here are the contract for Get and Set below. For example, index 3
            // is enhancer_lottery_table_master_id, which Get returns as the nullable
            // EnhancerLotteryTableMasterId.
            TypeRepository.Register(typeof(EquipmentGradeMaster), new ComplexTypeInfo(typeof(EquipmentGradeMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(Int32), "grade", 0),
                    new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 1),
                    new RecordFieldInfo(typeof(RewardPlan[]), "craft_rewards", 2),
                    new RecordFieldInfo(typeof(Int32?), "enhancer_lottery_table_master_id", 3),
                    new RecordFieldInfo(typeof(Int32), "craft_drama_master_id", 4),
                    new RecordFieldInfo(typeof(ParameterIndexedValue[]), "selling_prices", 5),
                }, 1456871073, New));
        }
        
        private static EquipmentGradeMaster New()
        {
            return new EquipmentGradeMaster();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Grade;
                case 1:
                    return Abilities;
                case 2:
                    return CraftRewards;
                case 3:
                    return EnhancerLotteryTableMasterId;
                case 4:
                    return CraftDramaMasterId;
                case 5:
                    return SellingPrices;
            }
            // Indexes outside 0–5 yield null instead of throwing.
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing to Int32 throws NullReferenceException for null and
                    // InvalidCastException for any other boxed type. Only the array indexes and
                    // the Int32? at index 3 can take null.
                    Grade = (Int32)value;
                    break;
                case 1:
                    Abilities = (AbilityIndexedValue[])value;
                    break;
                case 2:
                    CraftRewards = (RewardPlan[])value;
                    break;
                case 3:
                    EnhancerLotteryTableMasterId = (Int32?)value;
                    break;
                case 4:
                    CraftDramaMasterId = (Int32)value;
                    break;
                case 5:
                    SellingPrices = (ParameterIndexedValue[])value;
                    break;
            }
        }
        
        // IDependent
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository is forwarded to the craft rewards so they can do their own lookups.
            // When the array is null, nothing is forwarded.
            if (CraftRewards != null)
                CraftRewards.SetRepository(repository);
        }
        
        
        // CustomCode
        
        /// <summary>
        /// 制作演出マスタ
        /// </summary>
        public DramaMaster DramaMaster => _masters.GetDrama(CraftDramaMasterId);
    }
}
