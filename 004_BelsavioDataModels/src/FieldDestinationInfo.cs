/*
 * Abstract base for field destination records. It has no fields of its own, reports User as its
 * default discriminator and is registered with TypeRepository as a merged base listing four
 * concrete subtypes. The static New(disc) factory turns a discriminator into a matching subtype
 * instance, and both repository dependencies are stored for subclasses to use.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public abstract class FieldDestinationInfo : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _syncs;
        
        /// <summary>
        /// Virtual so a subtype can report its own value. The base answers User.
        /// </summary>
        public virtual FieldDestinationInfoType Discriminator => FieldDestinationInfoType.User;
        
        public FieldDestinationInfo()
        {
        }
        
        public FieldDestinationInfo(FieldDestinationInfo x) : this()
        {
        }
        
        /// <summary>
        /// Any discriminator not listed, including undefined enum values, falls back to a
        /// FieldDestinationInfoUser, so this method never returns null.
        /// </summary>
        public static FieldDestinationInfo New(FieldDestinationInfoType disc)
        {
            switch (disc)
            {
                case FieldDestinationInfoType.User:
                    return new FieldDestinationInfoUser();
                case FieldDestinationInfoType.FieldBoss:
                    return new FieldDestinationInfoFieldBoss();
                case FieldDestinationInfoType.ResourceArea:
                    return new FieldDestinationInfoResourceArea();
                case FieldDestinationInfoType.CrystalCastle:
                    return new FieldDestinationInfoCrystalCastle();
            }
            return new FieldDestinationInfoUser();
        }
        
        static FieldDestinationInfo()
        {
            TypeRepository.Register(typeof(FieldDestinationInfo), new MergedBaseTypeInfo(typeof(FieldDestinationInfo),
                new RecordFieldInfo[]
                {
                }, -96900549, new[]
                {
                    typeof(FieldDestinationInfoUser),
                    typeof(FieldDestinationInfoFieldBoss),
                    typeof(FieldDestinationInfoResourceArea),
                    typeof(FieldDestinationInfoCrystalCastle),
                }, null));
        }
        
        private static FieldDestinationInfo New()
        {
            // merged base type is not instantiatable.
            return null;
        }
        
        /// <summary>
        /// The base record has no fields, so Get returns null for every index and Set ignores every
        /// write.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            }
        }
        
        // IDependent
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        
        /// <summary>
        /// Kept apart from _masters. Each SetRepository overload fills only its own field.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _syncs = repository;
        }
    }
}
