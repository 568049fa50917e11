/*
 * Describes one valiant master record: its soldier type, template masters, ability, hero flag,
 * equipment availability and level masters. These are laid out as seven indexed fields registered
 * with TypeRepository and read or written through the IRecordAccessor switches. The constructors
 * pass non-null inputs through DeepClone. SetRepository stores the master repository and passes it
 * on to the ability.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Belsavio.DataModels.Internal;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ValiantMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// The filter is applied lazily on each enumeration, so it reflects whatever
        /// TemplateMasters holds at that moment. Where throws ArgumentNullException if
        /// TemplateMasters is null.
        /// </summary>
        public IEnumerable<ValiantTemplateMaster> InitialTemplateMasters => TemplateMasters.Where(x => x.IsInitialTemplate);

        public int Id { get; set; }
        public SoldierType Type { get; set; }
        public ValiantTemplateMaster[] TemplateMasters { get; set; }
        public AbilityMaster Ability { get; set; }
        public bool? IsHero { get; set; }
        public EquipmentAvailability[] Equipments { get; set; }
        public ValiantLevelMaster[] LevelMasters { get; set; }

        public ValiantMaster()
        {
        }

        /// <summary>
        /// A null collection or ability leaves that property null rather than empty. Non-null
        /// inputs are passed through DeepClone, one element at a time for the arrays.
        /// </summary>
        public ValiantMaster(int id, SoldierType type, IEnumerable<ValiantTemplateMaster> templateMasters, AbilityMaster ability, bool? isHero, IEnumerable<EquipmentAvailability> equipments, IEnumerable<ValiantLevelMaster> levelMasters)
        {
            Id = id;
            Type = type;
            if (templateMasters != null) TemplateMasters = templateMasters.Select(a => a.DeepClone()).ToArray();
            if (ability != null) Ability = ability.DeepClone();
            IsHero = isHero;
            if (equipments != null) Equipments = equipments.Select(a => a.DeepClone()).ToArray();
            if (levelMasters != null) LevelMasters = levelMasters.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Goes through the main constructor, so _masters is not carried over from x.
        /// </summary>
        public ValiantMaster(ValiantMaster x)
            : this(x.Id, x.Type, x.TemplateMasters, x.Ability, x.IsHero, x.Equipments, x.LevelMasters)
        {
        }

        static ValiantMaster()
        {
            // Indices 0 to 6 here match the Get and Set switches. That match is what keeps each
            // serialized field name paired with its property.
            TypeRepository.Register(typeof(ValiantMaster), new ComplexTypeInfo(typeof(ValiantMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(SoldierType), "type", 1),
                new RecordFieldInfo(typeof(ValiantTemplateMaster[]), "template_masters", 2),
                new RecordFieldInfo(typeof(AbilityMaster), "ability", 3),
                new RecordFieldInfo(typeof(bool?), "is_hero", 4),
                new RecordFieldInfo(typeof(EquipmentAvailability[]), "equipments", 5),
                new RecordFieldInfo(typeof(ValiantLevelMaster[]), "level_masters", 6),
            }, 2041112720, New, null));
        }

        private static ValiantMaster New() => new ValiantMaster();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Type;
                case 2: return TemplateMasters;
                case 3: return Ability;
                case 4: return IsHero;
                case 5: return Equipments;
                case 6: return LevelMasters;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored. Index 4 accepts null because its cast is to bool?, while a
        /// null for index 0 or 1 fails to unbox.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Type = (SoldierType)value; break;
                case 2: TemplateMasters = (ValiantTemplateMaster[])value; break;
                case 3: Ability = (AbilityMaster)value; break;
                case 4: IsHero = (bool?)value; break;
                case 5: Equipments = (EquipmentAvailability[])value; break;
                case 6: LevelMasters = (ValiantLevelMaster[])value; break;
            }
        }

        Identity IIdentifiable.Id => (Identity)Id;

        /// <summary>
        /// Only Ability is handed the repository. TemplateMasters and LevelMasters are not, and
        /// ValiantTemplateMaster does not implement IDependent.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Ability != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Ability, repository);
        }
    }
}
