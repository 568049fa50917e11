/*
 * Defines two request records that each carry one int and describe their own shape to
 * TypeRepository. The description lists field descriptors with serialized names and indexes, an
 * integer and a factory. Generic code can create an empty instance through the registered factory,
 * then read or write fields by index through IRecordAccessor.Get and Set. The copy constructors
 * copy the single int.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    /// コラボ遊びを進めるためのリクエスト
    /// </summary>
    public class IncrementCollaborationCounterRequest : IRecordAccessor
    {
        public int Id { get; set; }

        public IncrementCollaborationCounterRequest() { }
    
        public IncrementCollaborationCounterRequest(int id)
            : this()
        {
            Id = id;
        }

        public IncrementCollaborationCounterRequest(IncrementCollaborationCounterRequest x)
            : this(x.Id) { }
        
        /// <summary>
        /// A static constructor runs once per type, on first use of the type, so registration
        /// happens then and not at program start.
        /// </summary>
        static IncrementCollaborationCounterRequest()
        {
            TypeRepository.Register(
                typeof(IncrementCollaborationCounterRequest),
                new ComplexTypeInfo(
                    typeof(IncrementCollaborationCounterRequest),
                    new List<RecordFieldInfo>()
                    {
                        new RecordFieldInfo(typeof(int),"id",0)
                    },
                    915309750,
                    New,
                    null));
        }
    
        /// <summary>
        /// Factory handed to the registration; it returns an instance with Id 0 that Set can then
        /// fill.
        /// </summary>
        private static IncrementCollaborationCounterRequest New() => new IncrementCollaborationCounterRequest();
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                // Any index other than 0 falls through to return null instead of throwing.
                case 0:  return Id;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // Unboxes the value, so it must be a boxed int: another type throws
                // InvalidCastException and null throws NullReferenceException.
                case 0: Id = (int)value; break;
            }
        }
    }

    /// <summary>
    /// 武将を生成する。
    /// </summary>
    public class InitializeHeroRequest : IRecordAccessor
    {
        /// <summary>
        /// 生成する武将のテンプレートID
        /// </summary>
        public int HeroTemplateId { get; set; }

        public InitializeHeroRequest() { }
    
        public InitializeHeroRequest(int heroTemplateId)
            : this()
        {
            HeroTemplateId = heroTemplateId;
        }

        public InitializeHeroRequest(InitializeHeroRequest x)
            : this(x.HeroTemplateId) { }
        
        static InitializeHeroRequest()
        {
            TypeRepository.Register(
                typeof(InitializeHeroRequest),
                new ComplexTypeInfo(
                    typeof(InitializeHeroRequest),
                    new List<RecordFieldInfo>()
                    {
                        new RecordFieldInfo(typeof(int),"hero_template_id",0)
                    },
                    -770537996,
                    New,
                    null));
        }
    
        private static InitializeHeroRequest New() => new InitializeHeroRequest();
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:  return HeroTemplateId;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // Indexes other than 0 are ignored silently, with no error.
                case 0: HeroTemplateId = (int)value; break;
            }
        }
    }
}
