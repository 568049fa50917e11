/*
 * Abstract base for two crystal-castle record variants. It registers itself as a base type with no
 * fields, listing CrystalCastleActual and CrystalCastlePart as successors. New(disc) chooses the
 * concrete class from a discriminator, while the private parameterless New returns null because no
 * base instance can exist. Subclasses receive a master repository and a sync repository through
 * two IDependent<T>.SetRepository calls, and those calls must happen before any subclass code uses
 * _masters or _inventories.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract partial class CrystalCastle : IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
    {
        /// <summary>
        /// Null until IDependent&lt;MasterRepository&gt;.SetRepository is called. The copy
        /// constructor does not carry it over.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Holds the SyncRepository set through IDependent&lt;SyncRepository&gt;, and it is also
        /// null until that call is made.
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// Returns the enum's default value. Each subclass overrides it with its own constant.
        /// </summary>
        public virtual Belsavio.DataModels.CrystalCastleType Discriminator { get { return default(Belsavio.DataModels.CrystalCastleType); } }

        public CrystalCastle()
        { }

        /// <summary>
        /// Copies nothing, so a copy starts with both repository references null and needs
        /// SetRepository again.
        /// </summary>
        public CrystalCastle(CrystalCastle x)
            : this(
            )
        {}

        /// <summary>
        /// Maps a discriminator to a new empty subclass instance. An unlisted value falls back to
        /// CrystalCastleActual rather than throwing.
        /// </summary>
        public static Belsavio.DataModels.CrystalCastle New(Belsavio.DataModels.CrystalCastleType disc)
        {
            switch (disc)
            {
                case Belsavio.DataModels.CrystalCastleType.Actual: return new Belsavio.DataModels.CrystalCastleActual();
                case Belsavio.DataModels.CrystalCastleType.Part: return new Belsavio.DataModels.CrystalCastlePart();
                default: return new Belsavio.DataModels.CrystalCastleActual();
            }
        }

        static CrystalCastle()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.CrystalCastle),
                new MergedBaseTypeInfo(
                    type: typeof(Belsavio.DataModels.CrystalCastle),
                    fields: new RecordFieldInfo[]
                    {
                    },
                    schemaIdSeed: 1615893317,
                    predecessor: null,
                    successors: new[]
                    {
                        typeof(Belsavio.DataModels.CrystalCastleActual)
                        , typeof(Belsavio.DataModels.CrystalCastlePart)
                    }
                )
            );
        }

        /// <summary>
        /// Returns null because the abstract base itself cannot be instantiated.
        /// </summary>
        static Belsavio.DataModels.CrystalCastle New()
        {
            return null;
        }

        /// <summary>
        /// The base has no fields, so every index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            var field = (CrystalCastleField)index;
            switch (field)
            {
            default: return null;
            }
        }

        /// <summary>
        /// Ignores every index and value, because the base declares no fields.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            var field = (CrystalCastleField)index;
            switch (field)
            {
            default: break;
            }
        }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
