/*
 * Request record carrying a single int, Id. The static constructor registers it with
 * TypeRepository under the field name "id" at index 0, and IRecordAccessor Get and Set read and
 * write Id through that same index. Unlike the response types, it takes no repositories.
 */
using System;
using M097;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>匣魔城派遣</summary>
    public class GoBackReinforcementRequest : IRecordAccessor
    {
        //
        // === fields ===
        //
        /// <summary>派遣軍ID</summary>
        public int Id { get; set; }

        //
        // === constructors ===
        //
        /// <summary>コンストラクタ</summary>
        public GoBackReinforcementRequest()
        {
        }

        /// <summary>コンストラクタ</summary>
        public GoBackReinforcementRequest(int id)
        {
            Id = id;
        }

        /// <summary>コピーコンストラクタ</summary>
        public GoBackReinforcementRequest(GoBackReinforcementRequest x) : this(x.Id)
        {
        }

        //
        // === create TypeRepository ===
        //
#pragma warning disable 0219
        static GoBackReinforcementRequest()
        {
            // Runs once before first use. The factory lambda calls New(), so a reader can create a
            // blank instance and then set Id through index 0.
            TypeRepository.Register(
                typeof(GoBackReinforcementRequest),
                new ComplexTypeInfo(
                    typeof(GoBackReinforcementRequest),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                    },
                    0x30932A80,
                    () => { return New(); },
                    null
                )
            );
        }
#pragma warning restore 0219

        // --- Activator ---
        static GoBackReinforcementRequest New()
        {
            return new GoBackReinforcementRequest();
        }

        // === IRecordAccessor ===
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Id is boxed on return. Any index other than 0 returns null.
                case 0: return Id;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // The unboxing cast needs exactly a boxed int. A boxed long or any other type
                // throws InvalidCastException, and null throws NullReferenceException. Other
                // indexes are ignored.
                case 0: Id = (int)value; break;
            }
        }
    }
}
