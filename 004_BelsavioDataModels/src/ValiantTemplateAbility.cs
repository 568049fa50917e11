/*
 * Holds a named, described set of AbilityIndexedValue entries. The record layer registers them as
 * name, description and abilities at indexes 0, 1 and 2. The constructors pass every ability
 * through DeepClone, whereas Set assigns the array directly, so arrays written through the record
 * layer stay shared with the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ValiantTemplateAbility : IRecordAccessor
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public AbilityIndexedValue[] Abilities { get; set; }

        public ValiantTemplateAbility()
        {}

        public ValiantTemplateAbility(string name, string description, System.Collections.Generic.IEnumerable<AbilityIndexedValue> abilities)
        {
            Name = name;
            Description = description;
            // A null sequence leaves Abilities null; a sequence of three values gives a
            // three-element array of DeepClone results.
            if (abilities != null) this.Abilities = ((IEnumerable<AbilityIndexedValue>)abilities).Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Reuses the constructor above, so the copy holds a new array even when x's array is
        /// reused elsewhere.
        /// </summary>
        public ValiantTemplateAbility(ValiantTemplateAbility x) : this(x.Name, x.Description, x.Abilities) {}

        static ValiantTemplateAbility()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantTemplateAbility), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.ValiantTemplateAbility), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 1),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.AbilityIndexedValue[]), "abilities", 2)}, 528221736, new Func<object>(New), null));
        }

        static object New() => new ValiantTemplateAbility();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return Name;
                case 1: return Description;
                case 2: return Abilities;
            }

            // Any index outside 0 to 2 returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                // The string casts accept null, a value of another type throws
                // InvalidCastException, and unknown indexes are ignored.
                case 0: Name = (string)value; break;
                case 1: Description = (string)value; break;
                case 2: Abilities = (global::Belsavio.DataModels.AbilityIndexedValue[])value; break;
            }
        }
    }

}
