/*
 * Wraps an array of AbilityIndexedValue for the record layer, which reads and writes it as field 0
 * through Get and Set. The record layer builds instances through the registered New factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ValiantAbility : IRecordAccessor
    {
        public AbilityIndexedValue[] Abilities { get; set; }

        public ValiantAbility()
        {}

        public ValiantAbility(System.Collections.Generic.IEnumerable<AbilityIndexedValue> abilities)
        {
            // A null input leaves Abilities null, and an empty sequence gives an empty array. Each
            // element passes through DeepClone before ToArray builds the new array.
            if (abilities != null) this.Abilities = ((IEnumerable<AbilityIndexedValue>)abilities).Select(a => a.DeepClone()).ToArray();
        }
        public ValiantAbility(ValiantAbility x) : this(x.Abilities) {}

        static ValiantAbility()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantAbility), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.ValiantAbility), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.AbilityIndexedValue[]), "abilities", 0)}, -625289369, new Func<object>(New), null));
        }

        static object New() => new ValiantAbility();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                // Any index other than 0 returns null, the same value an unset Abilities gives.
                case 0: return Abilities;
            }

            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                // Set stores the array as given, without the DeepClone the constructor applies.
                case 0: Abilities = (global::Belsavio.DataModels.AbilityIndexedValue[])value; break;
            }
        }
    }

}
