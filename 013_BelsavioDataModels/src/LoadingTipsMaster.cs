/*
 * Defines the shared base for loading-tip records: an id, a name, a description and an optional
 * duration, each reachable both as a property and by field index. The static constructor registers
 * these four fields with TypeRepository and lists the two concrete subtypes. New builds an empty
 * instance of the subtype that matches a discriminator. Index-based reads and writes go through
 * IRecordAccessor, and IRecordNumberAccessor covers only the fields whose registration flag is
 * true (id at 0, duration at 3), so the registered indices and the switch cases must stay in step.
 */
using System;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using static System.Nullable;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.ComponentModel;
[assembly: TypeRegistration(typeof(Belsavio.DataModels.LoadingTipsMasterDramaActor))]
[assembly: TypeRegistration(typeof(Belsavio.DataModels.LoadingTipsMasterImage))]

namespace Belsavio.DataModels
{
    public abstract class LoadingTipsMaster: IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        /// <summary>
        /// Runs once before the type is first used. The index in each RecordFieldInfo is the same
        /// index the accessor switches below use, so renumbering a field here means editing every
        /// switch as well.
        /// </summary>
        static LoadingTipsMaster()
        {
            TypeRepository.Register(typeof(LoadingTipsMaster),
                new MergedBaseTypeInfo(typeof(LoadingTipsMaster), new RecordFieldInfo [] {
                    new RecordFieldInfo(typeof(Int32), "id", 0, true),
        new RecordFieldInfo(typeof(String), "name", 1, false),
        new RecordFieldInfo(typeof(String), "description", 2, false),
        new RecordFieldInfo(typeof(Nullable<Double>), "duration", 3, true),

                },
                    712761600,
                    new [] { typeof(LoadingTipsMasterDramaActor),typeof(LoadingTipsMasterImage), },
                    null
                ));
        }

        /// <summary>
        /// A base instance reports the enum's default value, and each subtype overrides this with
        /// its own member.
        /// </summary>
        public virtual LoadingTipsMasterType Discriminator => default(LoadingTipsMasterType);

        
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public Nullable<Double> Duration { get; set; }
        public LoadingTipsMaster()
        {
        }

        public LoadingTipsMaster(Int32 id, String name, String description, Nullable<Double> duration)
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.Duration = duration;
        }

        /// <summary>
        /// Any value other than Image, including one with no case here, produces a DramaActor, so
        /// New never returns null.
        /// </summary>
        public static LoadingTipsMaster New(LoadingTipsMasterType disc)
        {
            switch (disc)
            {
                case LoadingTipsMasterType.DramaActor:

                    return new LoadingTipsMasterDramaActor();
                case LoadingTipsMasterType.Image:

                    return new LoadingTipsMasterImage();
                default: return new LoadingTipsMasterDramaActor();
            }
        }

        #region IRecordAccessor Members

        /// <summary>
        /// An index with no field, such as 4 on the base, returns null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
        case 1: return Name;
        case 2: return Description;
        case 3: return Duration;

                default: return null;
            }
        }
        /// <summary>
        /// A string field, or an unknown index, falls through to default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
        case 3: return Duration;

                default: return default;
            }
        }

        /// <summary>
        /// These are unboxing casts. A boxed long passed for index 0 throws InvalidCastException,
        /// and null for index 0 throws NullReferenceException. Index 3 takes null as an empty
        /// duration. An unknown index is ignored without any error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (Int32)value; break;
        case 1: Name = (String)value; break;
        case 2: Description = (String)value; break;
        case 3: Duration = (Nullable<Double>)value; break;

            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // Depends on Number converting implicitly to Int32 and to Nullable<Double>.
                case 0: Id = value; break;
        case 3: Duration = value; break;

            }
        }

        /// <summary>
        /// Explicit implementation, so the interface's Identity-typed Id can sit beside the Int32
        /// Id property.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
        #endregion
    }
}
