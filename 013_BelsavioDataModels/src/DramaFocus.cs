/*
 * Describes where a drama focuses, as an abstract base holding an Offset and concrete kinds
 * selected by DramaFocusType. New turns a type value into an empty instance of the matching class.
 * Each class registers its indexed fields with TypeRepository in its static constructor, and the
 * base registration also lists the six subclass types. Each subclass here re-implements the record
 * accessor interfaces with its own field set that repeats Offset at index 0. The base keeps a
 * MasterRepository supplied through SetRepository, which DramaFocusBuilding needs before it can
 * look up its building.
 */
namespace Belsavio.DataModels
{
    public abstract class DramaFocus : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// Null until SetRepository is called. It is protected so that DramaFocusBuilding can store
        /// into it from its own SetRepository.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// Subclasses override this. The base value is UI, so a subclass that does not override it
        /// reports UI.
        /// </summary>
        public virtual DramaFocusType Discriminator => DramaFocusType.UI;

        /// <summary>
        /// 移動オフセット
        /// </summary>
        public Position Offset { get; set; }

        public DramaFocus()
        {
        }

        /// <summary>
        /// Used by the subclass constructors only indirectly; they assign Offset themselves instead
        /// of chaining to this constructor.
        /// </summary>
        public DramaFocus(Position offset)
        {
            this.Offset = offset;
        }

        /// <summary>
        /// For Item, Building, FieldPosition, FieldResource and FieldBoss, returns an empty
        /// instance whose Discriminator equals disc. Every other value, including DramaFocusType.UI
        /// itself and any undefined number cast to the enum, falls to default and yields a
        /// DramaFocusUI. The caller fills the fields afterwards, for example through Set.
        /// </summary>
        public static DramaFocus New(DramaFocusType disc)
        {
            switch (disc)
            {
                case DramaFocusType.Item:
                    return new DramaFocusItem();
                case DramaFocusType.Building:
                    return new DramaFocusBuilding();
                case DramaFocusType.FieldPosition:
                    return new DramaFocusFieldPosition();
                case DramaFocusType.FieldResource:
                    return new DramaFocusFieldResource();
                case DramaFocusType.FieldBoss:
                    return new DramaFocusFieldBoss();
                default:
                    return new DramaFocusUI();
            }
        }

        /// <summary>
        /// Registers the base as a merged base type with only the offset field and the list of
        /// concrete types. Unlike the subclass registrations, no factory lambda is passed here; the
        /// abstract class has no instances of its own, and New picks a concrete class instead.
        /// </summary>
        static DramaFocus()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaFocus),
                new GeneratedCommon.Reflection.MergedBaseTypeInfo(
                    typeof(DramaFocus),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "offset",
                            0,
                            false // numeric
                        )
                    },
                    1416422251,
                    new System.Type[]
                    {
                        typeof(DramaFocusUI),
                        typeof(DramaFocusItem),
                        typeof(DramaFocusBuilding),
                        typeof(DramaFocusFieldPosition),
                        typeof(DramaFocusFieldResource),
                        typeof(DramaFocusFieldBoss)
                    },
                    null
                )
            );
        }

        /// <summary>
        /// Interface calls land here only for a class that does not re-implement IRecordAccessor;
        /// the subclasses in this file re-implement it and answer index 0 themselves.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        return this.Offset;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Offset is not numeric, so every index gives default(Number).
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    {
                        return default(GeneratedCommon.Serialization.Number);
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        this.Offset = (Position)value;
                        break;
                    }
            }
        }

        /// <summary>
        /// No numeric field exists at this level, so the empty switch leaves the object unchanged
        /// for every index.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Read-only access to _masters for subclasses; it stays null until SetRepository runs.
        /// </summary>
        protected MasterRepository MasterRepository => this._masters;

        /// <summary>
        /// Each call replaces the stored repository. Subclasses that do not re-list IDependent,
        /// such as DramaFocusFieldBoss, use this body.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
    }

    /// <summary>
    /// Focus on a building identified by MasterId, with IsCreate as an optional flag. It re-lists
    /// IDependent so that its own SetRepository fills the inherited _masters, which BuildingMaster
    /// then reads to resolve MasterId.
    /// </summary>
    public class DramaFocusBuilding : DramaFocus, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaFocusType Discriminator => DramaFocusType.Building;

        /// <summary>
        /// 施設マスター ID
        /// </summary>
        public int MasterId { get; set; }

        /// <summary>
        /// 設置モーション表示
        /// </summary>
        public bool? IsCreate { get; set; }

        public DramaFocusBuilding()
        {
        }

        /// <summary>
        /// Sets the inherited Offset too, so an instance built here holds the same three values as
        /// one filled index by index through Set.
        /// </summary>
        public DramaFocusBuilding(Position offset, int masterId, bool? isCreate)
        {
            this.Offset = offset;
            this.MasterId = masterId;
            this.IsCreate = isCreate;
        }

        /// <summary>
        /// Three descriptors: offset at 0 (not numeric), then master_id at 1 and is_create at 2,
        /// both flagged numeric, so the bool? flag also travels as a Number. GetNumber and
        /// SetNumber below handle exactly indices 1 and 2 to match.
        /// </summary>
        static DramaFocusBuilding()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaFocusBuilding),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaFocusBuilding),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "offset",
                            0,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(int),
                            "master_id",
                            1,
                            true // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(bool?),
                            "is_create",
                            2,
                            true // numeric
                        )
                    },
                    -1129085272,
                    () => new DramaFocusBuilding(),
                    3,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Offset is repeated at index 0 because this re-implementation replaces the base Get
            // for interface calls. Without this case, Get(0) on a building focus would return
            // null.
            switch (index)
            {
                case 0:
                    {
                        return this.Offset;
                    }
                case 1:
                    {
                        return this.MasterId;
                    }
                case 2:
                    {
                        return this.IsCreate;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Index 0 is Offset, which has no numeric form, so it returns default(Number) just
            // like an unknown index.
            switch (index)
            {
                case 1:
                    {
                        return (GeneratedCommon.Serialization.Number)this.MasterId;
                    }
                case 2:
                    {
                        return (GeneratedCommon.Serialization.Number)this.IsCreate;
                    }
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // At index 1, (int)value throws NullReferenceException for null and
            // InvalidCastException for a boxed long. Index 2 accepts null or a boxed bool.
            switch (index)
            {
                case 0:
                    {
                        this.Offset = (Position)value;
                        break;
                    }
                case 1:
                    {
                        this.MasterId = (int)value;
                        break;
                    }
                case 2:
                    {
                        this.IsCreate = (bool?)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // IsCreate is filled from Number by its explicit conversion to bool?, so which numbers
            // become true is decided by Number.
            switch (index)
            {
                case 1:
                    {
                        this.MasterId = (int)value;
                        break;
                    }
                case 2:
                    {
                        this.IsCreate = (bool?)value;
                        break;
                    }
            }
        }

        /// <summary>
        /// Needed because listing IDependent again re-implements it. This body writes the same
        /// protected _masters the base uses, so the MasterRepository property sees the value.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }

        /// <summary>
        /// Looked up on every read, not cached, and it reads through MasterRepository each time. It
        /// therefore depends on SetRepository having stored a repository first.
        /// </summary>
        public BuildingMaster BuildingMaster => this.MasterRepository.GetBuilding(this.MasterId);
    }

    /// <summary>
    /// Adds an optional Level after the inherited Offset. It does not re-list IDependent, so
    /// repository injection goes to the base SetRepository.
    /// </summary>
    public class DramaFocusFieldBoss : DramaFocus, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaFocusType Discriminator => DramaFocusType.FieldBoss;

        /// <summary>
        /// フィールドボスレベル
        /// </summary>
        public int? Level { get; set; }

        public DramaFocusFieldBoss()
        {
        }

        public DramaFocusFieldBoss(Position offset, int? level)
        {
            this.Offset = offset;
            this.Level = level;
        }

        static DramaFocusFieldBoss()
        {
            // offset sits at 0 (not numeric) and level at 1 (numeric), so GetNumber and SetNumber
            // handle index 1 only.
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaFocusFieldBoss),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaFocusFieldBoss),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "offset",
                            0,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(int?),
                            "level",
                            1,
                            true // numeric
                        )
                    },
                    -486838728,
                    () => new DramaFocusFieldBoss(),
                    6,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Index 0 is repeated here because this Get replaces the base one for interface calls.
            // An unset Level, or any index other than 0 and 1, gives null.
            switch (index)
            {
                case 0:
                    {
                        return this.Offset;
                    }
                case 1:
                    {
                        return this.Level;
                    }
            }
            return null;
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Only level has a numeric descriptor, so index 1 is the only one converted; index 0
            // and unknown indices give default(Number).
            switch (index)
            {
                case 1:
                    {
                        return (GeneratedCommon.Serialization.Number)this.Level;
                    }
                default:
                    {
                        return default(GeneratedCommon.Serialization.Number);
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // At index 1, null clears Level and a boxed int sets it, while a boxed long throws
            // InvalidCastException.
            switch (index)
            {
                case 0:
                    {
                        this.Offset = (Position)value;
                        break;
                    }
                case 1:
                    {
                        this.Level = (int?)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Offset is not numeric, so only index 1 is written.
            switch (index)
            {
                case 1:
                    {
                        this.Level = (int?)value;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Focus on a fixed field coordinate. Both fields are Position values, Offset inherited and
    /// Position its own, and neither is numeric.
    /// </summary>
    public class DramaFocusFieldPosition : DramaFocus, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaFocusType Discriminator => DramaFocusType.FieldPosition;

        /// <summary>
        /// フィールド座標
        /// </summary>
        public Position Position { get; set; }

        public DramaFocusFieldPosition()
        {
        }

        public DramaFocusFieldPosition(Position offset, Position position)
        {
            this.Offset = offset;
            this.Position = position;
        }

        static DramaFocusFieldPosition()
        {
            // With both descriptors flagged not numeric, GetNumber below always returns default
            // and SetNumber does nothing.
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaFocusFieldPosition),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaFocusFieldPosition),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "offset",
                            0,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "position",
                            1,
                            false // numeric
                        )
                    },
                    -1841912362,
                    () => new DramaFocusFieldPosition(),
                    4,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Returns Offset for 0 and Position for 1. Null comes back for any other index or when
            // the requested field is unset.
            switch (index)
            {
                case 0:
                    {
                        return this.Offset;
                    }
                case 1:
                    {
                        return this.Position;
                    }
            }
            return null;
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // No field here is numeric, so every index yields default(Number).
            switch (index)
            {
                default:
                    {
                        return default(GeneratedCommon.Serialization.Number);
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Both indices cast value to Position, and an unknown index is ignored.
            switch (index)
            {
                case 0:
                    {
                        this.Offset = (Position)value;
                        break;
                    }
                case 1:
                    {
                        this.Position = (Position)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // The switch is empty because there is no numeric field, so every call leaves the
            // object unchanged.
            switch (index)
            {
            }
        }
    }

    /// <summary>
    /// Focus on a field resource amount, held as a ParameterIndexedValue next to the inherited
    /// Offset. Like the field-position kind, it has no numeric field.
    /// </summary>
    public class DramaFocusFieldResource : DramaFocus, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaFocusType Discriminator => DramaFocusType.FieldResource;

        /// <summary>
        /// リソース獲得量
        /// </summary>
        public ParameterIndexedValue Resource { get; set; }

        public DramaFocusFieldResource()
        {
        }

        public DramaFocusFieldResource(Position offset, ParameterIndexedValue resource)
        {
            this.Offset = offset;
            this.Resource = resource;
        }

        static DramaFocusFieldResource()
        {
            // resource is registered as one non-numeric field of type ParameterIndexedValue, so it
            // moves only through Get and Set.
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaFocusFieldResource),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaFocusFieldResource),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "offset",
                            0,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(ParameterIndexedValue),
                            "resource",
                            1,
                            false // numeric
                        )
                    },
                    -538482082,
                    () => new DramaFocusFieldResource(),
                    5,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Null here means an unset Offset or Resource, or an index other than 0 and 1.
            switch (index)
            {
                case 0:
                    {
                        return this.Offset;
                    }
                case 1:
                    {
                        return this.Resource;
                    }
            }
            return null;
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    {
                        return default(GeneratedCommon.Serialization.Number);
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // An unknown index is ignored. At index 1 the cast throws InvalidCastException if
            // value holds some other type.
            switch (index)
            {
                case 0:
                    {
                        this.Offset = (Position)value;
                        break;
                    }
                case 1:
                    {
                        this.Resource = (ParameterIndexedValue)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Empty for the same reason as in DramaFocusFieldPosition: nothing here is numeric.
            switch (index)
            {
            }
        }
    }

    /// <summary>
    /// Focus on one object identified by the integer Id, added after the inherited Offset.
    /// </summary>
    public class DramaFocusItem : DramaFocus, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override DramaFocusType Discriminator => DramaFocusType.Item;

        /// <summary>
        /// オブジェクト ID
        /// </summary>
        public int Id { get; set; }

        public DramaFocusItem()
        {
        }

        public DramaFocusItem(Position offset, int id)
        {
            this.Offset = offset;
            this.Id = id;
        }

        static DramaFocusItem()
        {
            // id is the only numeric descriptor, at index 1, which is why GetNumber and SetNumber
            // below answer index 1 alone.
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(DramaFocusItem),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(DramaFocusItem),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]
                    {
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(Position),
                            "offset",
                            0,
                            false // numeric
                        ),
                        new GeneratedCommon.Reflection.RecordFieldInfo(
                            typeof(int),
                            "id",
                            1,
                            true // numeric
                        )
                    },
                    1356856237,
                    () => new DramaFocusItem(),
                    2,
                    null
                )
            );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Id is a plain int, so index 1 always returns a boxed value, which is 0 on a freshly
            // built instance.
            switch (index)
            {
                case 0:
                    {
                        return this.Offset;
                    }
                case 1:
                    {
                        return this.Id;
                    }
            }
            return null;
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1:
                    {
                        return (GeneratedCommon.Serialization.Number)this.Id;
                    }
                default:
                    {
                        return default(GeneratedCommon.Serialization.Number);
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // At index 1, null throws NullReferenceException and any boxed type other than int
            // throws InvalidCastException.
            switch (index)
            {
                case 0:
                    {
                        this.Offset = (Position)value;
                        break;
                    }
                case 1:
                    {
                        this.Id = (int)value;
                        break;
                    }
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Writes Id through Number's explicit conversion to int; index 0 and every other index
            // are ignored.
            switch (index)
            {
                case 1:
                    {
                        this.Id = (int)value;
                        break;
                    }
            }
        }
    }
}
