/*
 * Holds one ability entry of a template: a name, a description and an array of indexed ability
 * values. It registers a three-field layout with no numeric fields, so GetNumber always yields the
 * default Number and SetNumber changes nothing. When a MasterRepository is attached, it is kept
 * and passed on to each ability value, so nested data reaches the repository as well.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public class ValiantTemplateAbility : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        protected MasterRepository? _masters = null;
        
        public String? Name { get; set; }
        
        public String? Description { get; set; }
        
        /// <summary>
        /// May be null; SetRepository then skips the hand-off to the ability values.
        /// </summary>
        public AbilityIndexedValue[]? Abilities { get; set; }
        
        public ValiantTemplateAbility()
        {
        }
        
        public ValiantTemplateAbility(String? name, String? description, AbilityIndexedValue[]? abilities)
        {
            Name = name;
            Description = description;
            Abilities = abilities;
        }
        
        static ValiantTemplateAbility()
        {
            TypeRepository.Register(typeof(ValiantTemplateAbility),
                new ComplexTypeInfo(typeof(ValiantTemplateAbility),
                    new RecordFieldInfo[]{
                        new RecordFieldInfo(typeof(String), "name", 0, false),
                        new RecordFieldInfo(typeof(String), "description", 1, false),
                        new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 2, false)
                    },
                    1838481652,
                    () => new ValiantTemplateAbility()
                    , null
                )
            );
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => Name,
            1 => Description,
            2 => Abilities,
            _ => null
        };
        
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            _ => default(Number)
        }
        ;
        
        /// <summary>
        /// All three fields are reference types, so each cast accepts null, while a value of
        /// another type fails the cast.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    Name = (String?)value;
                    break;
                case 1:
                    Description = (String?)value;
                    break;
                case 2:
                    Abilities = (AbilityIndexedValue[]?)value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                default: break;
            };
        }
        
        private MasterRepository MasterRepository => _masters;
        
        /// <summary>
        /// An Abilities array assigned after this call doesn't receive the repository until
        /// SetRepository runs again.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if(Abilities is not null) ((IEnumerable<AbilityIndexedValue>)Abilities).SetRepository(repository);
        }
    }

}
