/*
 * Describes a named bonus: a name, an optional description and an array of AbilityIndexedValue
 * entries. It registers the type so record code can create it through New and access "name",
 * "description" and "abilities" as indices 0 to 2. The constructors deep-clone every ability
 * entry, but Set stores whatever array it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// フレンド申請ポイントのアビリティ
    /// </summary>
    public class FriendshipPointAbility : IRecordAccessor
    {
        /// <summary>
        /// その強化の名前
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// その強化の説明
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 発生するアビリティ
        /// </summary>
        public AbilityIndexedValue[] Abilities { get; set; }

        public FriendshipPointAbility()
        {
        }

        public FriendshipPointAbility(string name, string description, IEnumerable<AbilityIndexedValue> abilities)
        {
            // Name and abilities are required. Description may be null.
            if (name == null) throw new ArgumentNullException("name");
            if (abilities == null) throw new ArgumentNullException("abilities");
            Name = name;
            Description = description;
            // Each element is cloned with DeepClone into a new array, so later changes to the
            // caller's items do not reach this instance. An empty sequence gives an empty array.
            Abilities = abilities.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Chains to the full constructor, so the copy gets its own cloned abilities. Copying an
        /// instance whose Name or Abilities is null throws ArgumentNullException.
        /// </summary>
        public FriendshipPointAbility(FriendshipPointAbility x) : this(x.Name, x.Description, x.Abilities)
        {
        }

        static FriendshipPointAbility()
        {
            // The order of the field list, 0 name, 1 description and 2 abilities, is the index
            // scheme that Get and Set switch on.
            TypeRepository.Register(typeof(FriendshipPointAbility),
                                    new ComplexTypeInfo(typeof(FriendshipPointAbility),
                                                        new[]
                                                        {
                                                            new RecordFieldInfo(typeof(string), "name", 0),
                                                            new RecordFieldInfo(typeof(string), "description", 1),
                                                            new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 2),
                                                        },
                                                        -1897964117,
                                                        New,
                                                        null));
        }

        private static FriendshipPointAbility New()
        {
            return new FriendshipPointAbility();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Name;
                case 1:
                    return Description;
                case 2:
                    // Returns the live array reference, not a clone. A caller that edits its
                    // elements edits this instance.
                    return Abilities;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Name = (string)value;
                    break;
                case 1:
                    Description = (string)value;
                    break;
                case 2:
                    // Stores the passed array without cloning. A null value is accepted and leaves
                    // Abilities null.
                    Abilities = (AbilityIndexedValue[])value;
                    break;
            }
        }
    }
}
