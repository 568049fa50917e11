/*
 * Models the focus target of a drama step as an abstract DramaFocus that holds an Offset, with
 * concrete subclasses chosen by DramaFocusType. DramaFocus.New maps a discriminator to a fresh
 * empty subclass instance. The base registers as a MergedBaseTypeInfo listing six subclass types,
 * and each subclass registers itself as a MergedChildTypeInfo in its own static constructor. Every
 * subclass keeps Offset at accessor index 0 and appends its own fields after it, in the same order
 * as its RecordFieldInfo indices. Constructors replace Position and ParameterIndexedValue
 * arguments with their DeepClone results, while IRecordAccessor.Set stores references as given.
 */
#pragma warning disable 169
#pragma warning disable 1591
#pragma warning disable 168
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract partial class DramaFocus : IRecordAccessor
    {
        /// <summary>
        /// The base returns the enum's zero value; each subclass overrides it with its own
        /// DramaFocusType, so only subclass instances report a meaningful type.
        /// </summary>
        public virtual DramaFocusType Discriminator
        {
            get { return 0; }
        }

        /// <summary>
        /// Shared by all subclasses at index 0; the base constructors clone it, but the setter
        /// keeps the given reference.
        /// </summary>
        public Belsavio.DataModels.Position Offset { get; set; }

        public DramaFocus()
        {
        }

        /// <summary>
        /// A null offset stays null, and any other offset is replaced by its DeepClone result.
        /// </summary>
        public DramaFocus( Belsavio.DataModels.Position offset )
        {
            this.Offset = offset == null ? null : offset.DeepClone();
        }

        /// <summary>
        /// Copies the source's Offset through the cloning constructor; passing a null x throws
        /// NullReferenceException.
        /// </summary>
        public DramaFocus( DramaFocus x ) : this( x.Offset )
        {
        }

        /// <summary>
        /// Builds an empty subclass instance for a discriminator, such as a DramaFocusBuilding for
        /// DramaFocusType.Building; it never returns null.
        /// </summary>
        public static DramaFocus New( DramaFocusType disc )
        {
            switch( disc )
            {
                case DramaFocusType.UI: return new DramaFocusUI();
                case DramaFocusType.Item: return new DramaFocusItem();
                case DramaFocusType.Building: return new DramaFocusBuilding();
                case DramaFocusType.FieldPosition: return new DramaFocusFieldPosition();
                case DramaFocusType.FieldResource: return new DramaFocusFieldResource();
                case DramaFocusType.FieldBoss: return new DramaFocusFieldBoss();
            }
            // A value outside the six cases above, including the enum's zero value when it is not
            // one of them, falls back to a new DramaFocusUI instead of failing.
            return new DramaFocusUI();
        }

        /// <summary>
        /// Only the shared Offset at index 0 is handled here; the explicit implementation is
        /// separate from each subclass's own explicit Get.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Offset;
            }
            return null;
        }

        /// <summary>
        /// Only index 0 is written; other indices do nothing at this level.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Offset = (Belsavio.DataModels.Position) value; break;
            }
        }

        /// <summary>
        /// The listed subclass types are the six that New(DramaFocusType) can return, in the same
        /// order as its switch.
        /// </summary>
        static DramaFocus()
        {
            TypeRepository.Register(
                typeof(DramaFocus),
                new MergedBaseTypeInfo(
                typeof(DramaFocus),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "offset", 0)
                }, -914429334, new Type[] {
                    typeof(DramaFocusUI),
                    typeof(DramaFocusItem),
                    typeof(DramaFocusBuilding),
                    typeof(DramaFocusFieldPosition),
                    typeof(DramaFocusFieldResource),
                    typeof(DramaFocusFieldBoss)
                }, null) );
        }

        /// <summary>
        /// Returns null because the abstract base cannot be instantiated; concrete instances come
        /// from New(DramaFocusType) or the subclass factories.
        /// </summary>
        static DramaFocus New()
        {
            return null;
        }
    }

    public partial class DramaFocusBuilding : Belsavio.DataModels.DramaFocus, IRecordAccessor
    {
        public override DramaFocusType Discriminator
        {
            get { return DramaFocusType.Building; }
        }

        /// <summary>
        /// Non-nullable, so an empty record reads 0 and Set rejects null at index 1.
        /// </summary>
        public int MasterId { get; set; }

        /// <summary>
        /// Tri-state: true, false, or null for unspecified.
        /// </summary>
        public bool? IsCreate { get; set; }

        public DramaFocusBuilding()
        {
        }

        /// <summary>
        /// Offset is cloned here directly rather than through the base constructor, so the
        /// parameterless DramaFocus constructor runs first and this line then assigns the clone.
        /// </summary>
        public DramaFocusBuilding( Belsavio.DataModels.Position offset, int masterId, bool? isCreate )
        {
            this.Offset = offset == null ? null : offset.DeepClone();
            this.MasterId = (int) masterId;
            this.IsCreate = (bool?) isCreate;
        }

        /// <summary>
        /// The copy receives a cloned Offset through the value constructor.
        /// </summary>
        public DramaFocusBuilding( DramaFocusBuilding x ) : this( x.Offset, x.MasterId, x.IsCreate )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Offset;
                case 1: return MasterId;
                case 2: return IsCreate;
            }
            return null;
        }

        /// <summary>
        /// Index 0 is handled here as well as in the base, because this explicit implementation
        /// replaces the base one for this class.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Offset = (Belsavio.DataModels.Position) value; break;
                case 1: MasterId = (int) value; break;
                case 2: IsCreate = (bool?) value; break;
            }
        }

        /// <summary>
        /// Registers "offset" at 0, "master_id" at 1 and "is_create" at 2, matching the switch
        /// cases.
        /// </summary>
        static DramaFocusBuilding()
        {
            TypeRepository.Register(
                typeof(DramaFocusBuilding),
                new MergedChildTypeInfo(
                typeof(DramaFocusBuilding),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "offset", 0),
                    new RecordFieldInfo(typeof(int), "master_id", 1),
                    new RecordFieldInfo(typeof(bool?), "is_create", 2)
                }, -559229584, New, (int)3, null) );
        }

        static DramaFocusBuilding New()
        {
            return new DramaFocusBuilding();
        }
    }

    public partial class DramaFocusFieldBoss : Belsavio.DataModels.DramaFocus, IRecordAccessor
    {
        public override DramaFocusType Discriminator
        {
            get { return DramaFocusType.FieldBoss; }
        }

        /// <summary>
        /// Null leaves the level unspecified, which is distinct from 0.
        /// </summary>
        public int? Level { get; set; }

        public DramaFocusFieldBoss()
        {
        }

        /// <summary>
        /// Only Offset needs cloning; Level is a nullable value copied as is.
        /// </summary>
        public DramaFocusFieldBoss( Belsavio.DataModels.Position offset, int? level )
        {
            this.Offset = offset == null ? null : offset.DeepClone();
            this.Level = (int?) level;
        }

        public DramaFocusFieldBoss( DramaFocusFieldBoss x ) : this( x.Offset, x.Level )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Offset;
                case 1: return Level;
            }
            return null;
        }

        /// <summary>
        /// Index 1 accepts a boxed int or null.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Offset = (Belsavio.DataModels.Position) value; break;
                case 1: Level = (int?) value; break;
            }
        }

        /// <summary>
        /// Registers "offset" at 0 and "level" at 1.
        /// </summary>
        static DramaFocusFieldBoss()
        {
            TypeRepository.Register(
                typeof(DramaFocusFieldBoss),
                new MergedChildTypeInfo(
                typeof(DramaFocusFieldBoss),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "offset", 0),
                    new RecordFieldInfo(typeof(int?), "level", 1)
                }, -2114331929, New, (int)6, null) );
        }

        static DramaFocusFieldBoss New()
        {
            return new DramaFocusFieldBoss();
        }
    }

    public partial class DramaFocusFieldPosition : Belsavio.DataModels.DramaFocus, IRecordAccessor
    {
        public override DramaFocusType Discriminator
        {
            get { return DramaFocusType.FieldPosition; }
        }

        /// <summary>
        /// A second Position alongside the inherited Offset, stored at index 1.
        /// </summary>
        public Belsavio.DataModels.Position Position { get; set; }

        public DramaFocusFieldPosition()
        {
        }

        /// <summary>
        /// Both Position arguments are cloned separately, so passing the same object for both still
        /// gives the record two distinct objects.
        /// </summary>
        public DramaFocusFieldPosition( Belsavio.DataModels.Position offset, Belsavio.DataModels.Position position )
        {
            this.Offset = offset == null ? null : offset.DeepClone();
            this.Position = position == null ? null : position.DeepClone();
        }

        /// <summary>
        /// The copy gets clones of both positions through the value constructor.
        /// </summary>
        public DramaFocusFieldPosition( DramaFocusFieldPosition x ) : this( x.Offset, x.Position )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Offset;
                case 1: return Position;
            }
            return null;
        }

        /// <summary>
        /// Both indices store the given reference without cloning.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Offset = (Belsavio.DataModels.Position) value; break;
                case 1: Position = (Belsavio.DataModels.Position) value; break;
            }
        }

        /// <summary>
        /// Registers two Position-typed fields, "offset" at 0 and "position" at 1.
        /// </summary>
        static DramaFocusFieldPosition()
        {
            TypeRepository.Register(
                typeof(DramaFocusFieldPosition),
                new MergedChildTypeInfo(
                typeof(DramaFocusFieldPosition),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "offset", 0),
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "position", 1)
                }, 1251987055, New, (int)4, null) );
        }

        static DramaFocusFieldPosition New()
        {
            return new DramaFocusFieldPosition();
        }
    }

    public partial class DramaFocusFieldResource : Belsavio.DataModels.DramaFocus, IRecordAccessor
    {
        public override DramaFocusType Discriminator
        {
            get { return DramaFocusType.FieldResource; }
        }

        /// <summary>
        /// Cloned when set through a constructor, but stored by reference through the setter or
        /// Set.
        /// </summary>
        public ParameterIndexedValue Resource { get; set; }

        public DramaFocusFieldResource()
        {
        }

        /// <summary>
        /// Offset and Resource are each replaced by their DeepClone result unless null.
        /// </summary>
        public DramaFocusFieldResource( Belsavio.DataModels.Position offset, ParameterIndexedValue resource )
        {
            this.Offset = offset == null ? null : offset.DeepClone();
            this.Resource = resource == null ? null : resource.DeepClone();
        }

        /// <summary>
        /// The copy gets clones of both Offset and Resource through the value constructor.
        /// </summary>
        public DramaFocusFieldResource( DramaFocusFieldResource x ) : this( x.Offset, x.Resource )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Offset;
                case 1: return Resource;
            }
            return null;
        }

        /// <summary>
        /// Index 1 needs a ParameterIndexedValue or null; other types throw InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Offset = (Belsavio.DataModels.Position) value; break;
                case 1: Resource = (ParameterIndexedValue) value; break;
            }
        }

        /// <summary>
        /// Registers "offset" at 0 and "resource" at 1, matching Get and Set.
        /// </summary>
        static DramaFocusFieldResource()
        {
            TypeRepository.Register(
                typeof(DramaFocusFieldResource),
                new MergedChildTypeInfo(
                typeof(DramaFocusFieldResource),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "offset", 0),
                    new RecordFieldInfo(typeof(ParameterIndexedValue), "resource", 1)
                }, 249013932, New, (int)5, null) );
        }

        /// <summary>
        /// The registry calls this to build an empty instance with both references null.
        /// </summary>
        static DramaFocusFieldResource New()
        {
            return new DramaFocusFieldResource();
        }
    }
}
