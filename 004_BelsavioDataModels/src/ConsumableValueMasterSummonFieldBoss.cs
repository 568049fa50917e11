/*
 * Models the consumable value that summons a field boss. It holds a variation id, the area where
 * the summon is allowed, a lottery-table id and an array of summon bonuses. On first use, the
 * static constructor registers the four fields, the New factory and discriminator value 7 with
 * TypeRepository. Data enters either through the constructors, which deep-clone every bonus, or
 * through New followed by IRecordAccessor.Set, which stores the array it is given as is. Get and
 * Set translate integer indices into the field enum, so the registration order and the switch
 * cases must agree.
 */
using GeneratedCommon.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public partial class ConsumableValueMasterSummonFieldBoss : ConsumableValueMaster, IRecordAccessor
    {
        /// <summary>
        /// Constant for this subclass and independent of the stored values.
        /// </summary>
        public override Belsavio.DataModels.ConsumableValueMasterType Discriminator { get { return Belsavio.DataModels.ConsumableValueMasterType.SummonFieldBoss; } }

        public Belsavio.DataModels.SummonableAreaType SummonableArea {get;set;}

        public System.Int32 SummonFieldBossLotteryTableMasterId {get;set;}

        /// <summary>
        /// Stays null when built by the parameterless constructor or when the main constructor
        /// receives a null sequence.
        /// </summary>
        public Belsavio.DataModels.SummonBonus[] SummonBonuses {get;set;}

        public ConsumableValueMasterSummonFieldBoss()
        { }

        /// <summary>
        /// Accepts any sequence of bonuses and stores its own array copy, so later changes to the
        /// caller's collection do not reach this object.
        /// </summary>
        public ConsumableValueMasterSummonFieldBoss(
            System.Int32 variationId
            , Belsavio.DataModels.SummonableAreaType summonableArea
            , System.Int32 summonFieldBossLotteryTableMasterId
            , IEnumerable<Belsavio.DataModels.SummonBonus> summonBonuses
        )
        {
            VariationId = variationId;
            SummonableArea = summonableArea;
            SummonFieldBossLotteryTableMasterId = summonFieldBossLotteryTableMasterId;
            // Each item is deep-cloned into a fresh array, which enumerates the sequence once. A
            // null sequence leaves SummonBonuses null, and an empty one yields an empty array.
            if (summonBonuses !=null) SummonBonuses = summonBonuses.Select(__item => __item.DeepClone()).ToArray();
        }

        /// <summary>
        /// Passing x.SummonBonuses through the main constructor gives the copy its own cloned
        /// bonuses, so editing a bonus in either object leaves the other alone. A null x throws
        /// NullReferenceException.
        /// </summary>
        public ConsumableValueMasterSummonFieldBoss(ConsumableValueMasterSummonFieldBoss x)
            : this(
                variationId:x.VariationId
                , summonableArea:x.SummonableArea
                , summonFieldBossLotteryTableMasterId:x.SummonFieldBossLotteryTableMasterId
                , summonBonuses:x.SummonBonuses
            )
        {}

        /// <summary>
        /// Runs once before first use of the class. The four field entries assign column names to
        /// the enum indices that Get and Set switch on.
        /// </summary>
        static ConsumableValueMasterSummonFieldBoss()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.ConsumableValueMasterSummonFieldBoss),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.ConsumableValueMasterSummonFieldBoss),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "variation_id", (int)ConsumableValueMasterSummonFieldBossField.VariationId)
                        , new RecordFieldInfo(typeof(Belsavio.DataModels.SummonableAreaType), "summonable_area", (int)ConsumableValueMasterSummonFieldBossField.SummonableArea)
                        , new RecordFieldInfo(typeof(System.Int32), "summon_field_boss_lottery_table_master_id", (int)ConsumableValueMasterSummonFieldBossField.SummonFieldBossLotteryTableMasterId)
                        , new RecordFieldInfo(typeof(Belsavio.DataModels.SummonBonus[]), "summon_bonuses", (int)ConsumableValueMasterSummonFieldBossField.SummonBonuses)
                        },
                    schemaIdSeed: 914055374,
                    func: New,
                    discriminatorValue: 7,
                    predecessor: null
                )
            );
        }

        /// <summary>
        /// Factory handed to the registration. The instance it returns has null bonuses and zero
        /// ids until Set fills them.
        /// </summary>
        static Belsavio.DataModels.ConsumableValueMasterSummonFieldBoss New()
        {
            return new Belsavio.DataModels.ConsumableValueMasterSummonFieldBoss();
        }

        object IRecordAccessor.Get(int index)
        {
            var field = (ConsumableValueMasterSummonFieldBossField)index;
            switch (field)
            {
            case ConsumableValueMasterSummonFieldBossField.VariationId: return VariationId;
            case ConsumableValueMasterSummonFieldBossField.SummonableArea: return SummonableArea;
            case ConsumableValueMasterSummonFieldBossField.SummonFieldBossLotteryTableMasterId: return SummonFieldBossLotteryTableMasterId;
            // Returns the stored array itself, not a copy, so a caller that changes its elements
            // changes this object.
            case ConsumableValueMasterSummonFieldBossField.SummonBonuses: return SummonBonuses;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (ConsumableValueMasterSummonFieldBossField)index;
            switch (field)
            {
            case ConsumableValueMasterSummonFieldBossField.VariationId: VariationId = (System.Int32)value; break;
            case ConsumableValueMasterSummonFieldBossField.SummonableArea: SummonableArea = (Belsavio.DataModels.SummonableAreaType)value; break;
            case ConsumableValueMasterSummonFieldBossField.SummonFieldBossLotteryTableMasterId: SummonFieldBossLotteryTableMasterId = (System.Int32)value; break;
            // Stores the given array reference without cloning, unlike the constructors. A null
            // value is accepted and clears the bonuses.
            case ConsumableValueMasterSummonFieldBossField.SummonBonuses: SummonBonuses = (Belsavio.DataModels.SummonBonus[])value; break;
            // Indices that match no case leave every property unchanged.
            default: break;
            }
        }
    }
}
