/*
 * Represents the outcome carried by a march on arrival, as a polymorphic record family. The base
 * registers three child types with TypeRepository, and New maps a discriminator to the concrete
 * class. Each subclass exposes its own fields through index-based Get and Set, while the base has
 * none. IsDummy is false by default, fixed by the constructor for city attacks, and always true
 * for the field-boss dummy. FieldBossMaster resolves through the master repository, which must be
 * set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract class MarchArrivalResult : IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Only the two dummy-capable subclasses override this.
        /// </summary>
        public virtual bool IsDummy => false;
        public virtual MarchArrivalResultType Discriminator => MarchArrivalResultType.None;
        protected MasterRepository _masters;

        public MarchArrivalResult()
        {
        }

        public MarchArrivalResult(MarchArrivalResult x) : this()
        {
        }

        /// <summary>
        /// AttackFieldBoss and AttackFieldBossDummy map to their own classes; any other
        /// discriminator, including None, yields a city-attack result.
        /// </summary>
        public static MarchArrivalResult New(MarchArrivalResultType disc)
        {
            switch (disc)
            {
                case MarchArrivalResultType.AttackFieldBoss:
                    return new MarchArrivalResultAttackFieldBoss();
                case MarchArrivalResultType.AttackFieldBossDummy:
                    return new MarchArrivalResultAttackFieldBossDummy();
                default:
                    return new MarchArrivalResultAttackCity();
            }
        }

        static MarchArrivalResult()
        {
            var childTypes = new[]
            {
                typeof(MarchArrivalResultAttackCity),
                typeof(MarchArrivalResultAttackFieldBoss),
                typeof(MarchArrivalResultAttackFieldBossDummy),
            };
            // Registers no fields of its own, only the list of child types it can deserialize to.
            TypeRepository.Register(typeof(MarchArrivalResult), new MergedBaseTypeInfo(typeof(MarchArrivalResult), new RecordFieldInfo[0], 2113644986, childTypes, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns null, since the abstract base is never built directly.
        /// </summary>
        private static MarchArrivalResult New() => null;

        object IRecordAccessor.Get(int index) => null;

        void IRecordAccessor.Set(int index, object value)
        {
        }

        /// <summary>
        /// Stores the repository for subclasses. The field-boss class reimplements this interface
        /// with identical behaviour.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
    
    public class MarchArrivalResultAttackCity : MarchArrivalResult, IRecordAccessor
    {
        /// <summary>
        /// Not a record field, so deserialized instances and copies made by the copy constructor
        /// keep false. Only the two-argument constructor sets it.
        /// </summary>
        private readonly bool _isDummy = false;
        
        /// <summary>
        /// Runs the victory constructor first, then records the dummy flag.
        /// </summary>
        public MarchArrivalResultAttackCity(bool isVictory, bool isDummy) : this(isVictory)
        {
            _isDummy = isDummy;
        }
        
        public override bool IsDummy => _isDummy;
        public override MarchArrivalResultType Discriminator => MarchArrivalResultType.AttackCity;

        public bool IsVictory { get; set; }

        public MarchArrivalResultAttackCity()
        {
        }

        public MarchArrivalResultAttackCity(bool isVictory)
        {
            IsVictory = isVictory;
        }

        /// <summary>
        /// Copies IsVictory only; the dummy flag is not carried over.
        /// </summary>
        public MarchArrivalResultAttackCity(MarchArrivalResultAttackCity x) : this(x.IsVictory)
        {
        }

        static MarchArrivalResultAttackCity()
        {
            TypeRepository.Register(typeof(MarchArrivalResultAttackCity), new MergedChildTypeInfo(typeof(MarchArrivalResultAttackCity), new[]
            {
                new RecordFieldInfo(typeof(bool), "is_victory", 0),
            }, -2139834858, New, 1, (Func<object, IRecordAccessor>)null));
        }

        private static MarchArrivalResultAttackCity New() => new MarchArrivalResultAttackCity();

        /// <summary>
        /// Index 0 is is_victory; any other index reads null and writes nothing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
                return IsVictory;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
                IsVictory = (bool)value;
        }
    }
    
    public class MarchArrivalResultAttackFieldBossDummy : MarchArrivalResult, IMarchArrivalResultAttackFieldBoss, IRecordAccessor
    {
        /// <summary>
        /// Always a dummy. Its field-boss data is null through both interface members, so callers
        /// must not dereference them.
        /// </summary>
        public override bool IsDummy => true;
        FieldBossMaster IMarchArrivalResultAttackFieldBoss.FieldBossMaster => null;
        LifeDamage[] IMarchArrivalResultAttackFieldBoss.LifeDamages => null;
        public override MarchArrivalResultType Discriminator => MarchArrivalResultType.AttackFieldBossDummy;

        public MarchArrivalResultAttackFieldBossDummy()
        {
        }

        public MarchArrivalResultAttackFieldBossDummy(MarchArrivalResultAttackFieldBossDummy x) : this()
        {
        }

        static MarchArrivalResultAttackFieldBossDummy()
        {
            TypeRepository.Register(typeof(MarchArrivalResultAttackFieldBossDummy), new MergedChildTypeInfo(typeof(MarchArrivalResultAttackFieldBossDummy), new RecordFieldInfo[0], -148954027, New, 3, (Func<object, IRecordAccessor>)null));
        }

        private static MarchArrivalResultAttackFieldBossDummy New() => new MarchArrivalResultAttackFieldBossDummy();

        object IRecordAccessor.Get(int index) => null;

        void IRecordAccessor.Set(int index, object value)
        {
        }
    }

    public class MarchArrivalResultAttackFieldBoss : MarchArrivalResult, IMarchArrivalResultAttackFieldBoss, IRecordAccessor, IDependent<MasterRepository>
    {
        public override MarchArrivalResultType Discriminator => MarchArrivalResultType.AttackFieldBoss;

        public int FieldBossMasterId { get; set; }
        public LifeDamage[] LifeDamages { get; set; }

        public MarchArrivalResultAttackFieldBoss()
        {
        }

        /// <summary>
        /// The damages are deep-cloned into a new array. Null leaves LifeDamages null.
        /// </summary>
        public MarchArrivalResultAttackFieldBoss(int fieldBossMasterId, IEnumerable<LifeDamage> lifeDamages)
        {
            FieldBossMasterId = fieldBossMasterId;
            if (lifeDamages != null)
                LifeDamages = lifeDamages.Select(damage => ClonerExtensions.DeepClone(damage)).ToArray();
        }

        public MarchArrivalResultAttackFieldBoss(MarchArrivalResultAttackFieldBoss x) : this(x.FieldBossMasterId, x.LifeDamages)
        {
        }

        static MarchArrivalResultAttackFieldBoss()
        {
            TypeRepository.Register(typeof(MarchArrivalResultAttackFieldBoss), new MergedChildTypeInfo(typeof(MarchArrivalResultAttackFieldBoss), new[]
            {
                new RecordFieldInfo(typeof(int), "field_boss_master_id", 0),
                new RecordFieldInfo(typeof(LifeDamage[]), "life_damages", 1),
            }, 460190162, New, 2, (Func<object, IRecordAccessor>)null));
        }

        private static MarchArrivalResultAttackFieldBoss New() => new MarchArrivalResultAttackFieldBoss();

        /// <summary>
        /// Index 0 is the master id and index 1 the damage array, matching the registered field
        /// order.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return FieldBossMasterId;
                case 1: return LifeDamages;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: FieldBossMasterId = (int)value; break;
                case 1: LifeDamages = (LifeDamage[])value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Looked up from the master repository on every read, so SetRepository must run before
        /// this is read.
        /// </summary>
        public FieldBossMaster FieldBossMaster => _masters.GetFieldBoss(FieldBossMasterId);
    }
}
