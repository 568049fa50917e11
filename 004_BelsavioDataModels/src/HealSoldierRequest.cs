/*
 * Request record for healing soldiers, holding an array of Soldier and two flags, Instantly and
 * IsLightMode. The value constructor stores the DeepClone of each soldier in a new array, and the
 * copy constructor reuses it. The static registration maps "soldiers", "instantly" and
 * "is_light_mode" to indexes 0 to 2, which Get and Set use. Both SetRepository methods store the
 * repository and hand it to the array when one is present.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using M097;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>兵回復</summary>
    public class HealSoldierRequest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        //
        // === fields ===
        //
        /// <summary>兵情報</summary>
        public Soldier[] Soldiers { get; set; }
        /// <summary>即時</summary>
        public bool Instantly { get; set; }
        /// <summary>軽量か</summary>
        public bool IsLightMode { get; set; }

        //
        // === protected fields ===
        //
        protected MasterRepository _masters = null;
        /// <summary>
        /// Each field stays null until the matching SetRepository runs.
        /// </summary>
        protected SyncRepository _inventories = null;

        //
        // === constructors ===
        //
        /// <summary>コンストラクタ</summary>
        public HealSoldierRequest()
        {
        }

        /// <summary>コンストラクタ</summary>
        public HealSoldierRequest(IEnumerable<Soldier> soldiers, bool instantly, bool isLightMode)
        {
            // Select calls DeepClone per element, and ToArray runs that at once. A null sequence
            // leaves Soldiers null, while an empty sequence gives an empty array. The copy
            // constructor passes x.Soldiers, which as an array also satisfies
            // IEnumerable<Soldier>.
            if (soldiers != null) Soldiers = soldiers.Select(a => a.DeepClone()).ToArray();
            Instantly = instantly;
            IsLightMode = isLightMode;
        }

        /// <summary>コピーコンストラクタ</summary>
        public HealSoldierRequest(HealSoldierRequest x) : this(x.Soldiers, x.Instantly, x.IsLightMode)
        {
        }

        //
        // === create TypeRepository ===
        //
#pragma warning disable 0219
        static HealSoldierRequest()
        {
            // The registered field names are snake case, for example "is_light_mode" for
            // IsLightMode. The indexes 0, 1 and 2 must match the switch cases below.
            TypeRepository.Register(
                typeof(HealSoldierRequest),
                new ComplexTypeInfo(
                    typeof(HealSoldierRequest),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(Soldier[]), "soldiers", 0),
                        new RecordFieldInfo(typeof(bool), "instantly", 1),
                        new RecordFieldInfo(typeof(bool), "is_light_mode", 2),
                    },
                    0x452E2428,
                    () => { return New(); },
                    null
                )
            );
        }
#pragma warning restore 0219

        // --- Activator ---
        static HealSoldierRequest New()
        {
            return new HealSoldierRequest();
        }

        // === IRecordAccessor ===
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Soldiers;
                // The bools are returned boxed. Any index outside 0 to 2 returns null.
                case 1: return Instantly;
                case 2: return IsLightMode;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Casting null to the array type is allowed and clears Soldiers. For the two bool
                // cases, null throws NullReferenceException and a non-bool value throws
                // InvalidCastException.
                case 0: Soldiers = (Soldier[])value; break;
                case 1: Instantly = (bool)value; break;
                case 2: IsLightMode = (bool)value; break;
            }
        }

        // === IDependent<MasterRepository>, IDependent<SyncRepository> ===
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository is passed to the array as a whole, and only when the array is
            // non-null at the time of the call.
            if (Soldiers != null) Soldiers.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
        }
    }
}
