/*
 * Bindable wrapper around a ValiantCoreAbility. It copies the unlock flag and wraps each ability
 * in an AbilityContentModel once, at construction. Later changes to the data model are not picked
 * up. Only assignments through the setters raise PropertyChanged, each time with a cached
 * event-args instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using WelneLio.ComponentModel;

namespace Belsavio
{
    public class ValiantStatusCoreAbilityConditionContentModel : DisposeOnDetachingBindableBase, IIndexedContentModel
    {
        /// <summary>
        /// Backing storage for all notifying properties, passed by ref so SetProperty can assign
        /// the field in place.
        /// </summary>
        private struct NotifyRecord
        {
            public bool IsUnlocked;
            public AbilityContentModel[] AbilityContentModels;
            public int Index;
        }

        private NotifyRecord _value;

        /// <summary>
        /// The original data model, returned unchanged by ValiantCoreAbility.
        /// </summary>
        private readonly DataModels.ValiantCoreAbility _ability;

        public ValiantStatusCoreAbilityConditionContentModel(DataModels.ValiantCoreAbility coreAbility)
        {
            _ability = coreAbility;

            IsUnlocked = coreAbility.IsUnlocked;

            AbilityContentModels = coreAbility.Abilities
                .Select(y => new AbilityContentModel(y)).ToArray();
        }

        /// <summary>
        /// Static, so one event-args instance is shared by every model of this type.
        /// </summary>
        private static readonly PropertyChangedEventArgs IsUnlockedProperty = new PropertyChangedEventArgs("IsUnlocked");
        public bool IsUnlocked
        {
            get
            {
                return _value.IsUnlocked;
            }
            set
            {
                SetProperty(ref _value.IsUnlocked, value, IsUnlockedProperty);
            }
        }

        private static readonly PropertyChangedEventArgs AbilityContentModelsProperty = new PropertyChangedEventArgs("AbilityContentModels");
        public AbilityContentModel[] AbilityContentModels
        {
            get
            {
                return _value.AbilityContentModels;
            }
            set
            {
                SetProperty(ref _value.AbilityContentModels, value, AbilityContentModelsProperty);
            }
        }

        private static readonly PropertyChangedEventArgs IndexProperty = new PropertyChangedEventArgs("Index");
        /// <summary>
        /// Never set in this class, so it stays 0 until a caller assigns it.
        /// </summary>
        public int Index
        {
            get
            {
                return _value.Index;
            }
            set
            {
                SetProperty(ref _value.Index, value, IndexProperty);
            }
        }

        public DataModels.ValiantCoreAbility ValiantCoreAbility
        {
            get
            {
                return _ability;
            }
        }
    }
}
