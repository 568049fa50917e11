/*
 * Defines one concrete drama action record per DramaActionType value. Each class extends
 * DramaAction with its own fields and exposes them through IRecordAccessor by zero-based index,
 * with index 0 always the inherited Duration. Each static constructor registers the type with
 * TypeRepository as a MergedChildTypeInfo: its RecordFieldInfo list gives every field a snake_case
 * name and the same index the Get and Set switches use, and it also carries the parameterless New
 * factory. The value constructors replace Position, Focus and Mask arguments with their DeepClone
 * results and copy enumerables to fresh arrays, and the copy constructors route through them, but
 * IRecordAccessor.Set stores whatever reference it is handed.
 */
#pragma warning disable 169
#pragma warning disable 1591
#pragma warning disable 168
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public partial class DramaActionShowAnimation : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        /// <summary>
        /// Fixed per class so that code holding a plain DramaAction can tell which subclass it has;
        /// the base property is overridden here.
        /// </summary>
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.ShowAnimation; }
        }

        /// <summary>
        /// Non-nullable, unlike the optional fields below, so a record built through New or the
        /// empty constructor reads 0 until it is set.
        /// </summary>
        public int AnimationId { get; set; }

        /// <summary>
        /// Null means the record leaves the layer unspecified; this is separate from 0, which is a
        /// real value.
        /// </summary>
        public int? Layer { get; set; }

        /// <summary>
        /// Owned by this instance once it comes through the value constructor, which clones it; a
        /// Position given through the property setter or Set is stored as the caller's own
        /// reference.
        /// </summary>
        public Belsavio.DataModels.Position Position { get; set; }

        /// <summary>
        /// Optional; null leaves the scale unset rather than meaning zero.
        /// </summary>
        public double? Scale { get; set; }

        public string Trigger { get; set; }

        /// <summary>
        /// Leaves every field at its default: AnimationId 0 and the reference and nullable fields
        /// null. The registered New factory uses this constructor.
        /// </summary>
        public DramaActionShowAnimation()
        {
        }

        /// <summary>
        /// Takes the fields in accessor-index order, Duration first, so the argument list lines up
        /// with the Get/Set cases.
        /// </summary>
        public DramaActionShowAnimation( double? duration, int animationId, int? layer, Belsavio.DataModels.Position position, double? scale, string trigger )
        {
            // Duration is declared on DramaAction and assigned here, since the subclass
            // constructor does not pass it to a base constructor.
            this.Duration = (double?) duration;
            this.AnimationId = (int) animationId;
            this.Layer = (int?) layer;
            // A null position stays null; any other is replaced by its DeepClone result, so later
            // changes to the caller's object do not reach this record through this field.
            this.Position = position == null ? null : position.DeepClone();
            this.Scale = (double?) scale;
            this.Trigger = (string) trigger;
        }

        /// <summary>
        /// Copies by passing the source's fields to the value constructor, so Position is cloned
        /// rather than shared; passing a null x throws NullReferenceException before any field is
        /// read.
        /// </summary>
        public DramaActionShowAnimation( DramaActionShowAnimation x ) : this( x.Duration, x.AnimationId, x.Layer, x.Position, x.Scale, x.Trigger )
        {
        }

        /// <summary>
        /// Indices 0 to 5 follow the RecordFieldInfo list in the static constructor, and value-type
        /// fields come back boxed.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
                case 1: return AnimationId;
                case 2: return Layer;
                case 3: return Position;
                case 4: return Scale;
                case 5: return Trigger;
            }
            // Any index outside 0 to 5, negative included, returns null instead of throwing, so
            // callers cannot tell it apart from an unset nullable field.
            return null;
        }

        /// <summary>
        /// Writes one field by index with a cast; a value of the wrong type throws
        /// InvalidCastException, and an index outside 0 to 5 is ignored.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // A null value is accepted here because the target is double?, and it clears the
                // duration.
                case 0: Duration = (double?) value; break;
                // Unboxing null into the non-nullable int throws NullReferenceException, so
                // callers must pass a boxed int for index 1.
                case 1: AnimationId = (int) value; break;
                case 2: Layer = (int?) value; break;
                case 3: Position = (Belsavio.DataModels.Position) value; break;
                case 4: Scale = (double?) value; break;
                case 5: Trigger = (string) value; break;
            }
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// type is registered by the time one exists; the field list must stay in step with the Get
        /// and Set cases if fields are added or reordered.
        /// </summary>
        static DramaActionShowAnimation()
        {
            // The names are the snake_case forms of the properties, such as "animation_id" for
            // AnimationId, paired with the same index the accessor switches use.
            TypeRepository.Register(
                typeof(DramaActionShowAnimation),
                new MergedChildTypeInfo(
                typeof(DramaActionShowAnimation),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0),
                    new RecordFieldInfo(typeof(int), "animation_id", 1),
                    new RecordFieldInfo(typeof(int?), "layer", 2),
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "position", 3),
                    new RecordFieldInfo(typeof(double?), "scale", 4),
                    new RecordFieldInfo(typeof(string), "trigger", 5)
                }, 1186024556, New, (int)13, null) );
        }

        /// <summary>
        /// Handed to MergedChildTypeInfo as the factory, so the registry can build an empty record
        /// and then fill it through Set.
        /// </summary>
        static DramaActionShowAnimation New()
        {
            return new DramaActionShowAnimation();
        }
    }

    public partial class DramaActionShowArrow : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        /// <summary>
        /// Identifies arrow actions among DramaAction subclasses.
        /// </summary>
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.ShowArrow; }
        }

        /// <summary>
        /// Tri-state: true, false, or null for unspecified.
        /// </summary>
        public bool? AwaitTap { get; set; }

        /// <summary>
        /// Holds a DramaFocus subclass; reading Discriminator on it tells which concrete focus it
        /// is.
        /// </summary>
        public Belsavio.DataModels.DramaFocus Focus { get; set; }

        public ArrowDirection? Direction { get; set; }

        public Belsavio.DataModels.DramaMask Mask { get; set; }

        public DramaActionShowArrow()
        {
        }

        /// <summary>
        /// Parameters follow accessor order: duration 0, awaitTap 1, focus 2, direction 3, mask 4.
        /// </summary>
        public DramaActionShowArrow( double? duration, bool? awaitTap, Belsavio.DataModels.DramaFocus focus, ArrowDirection? direction, Belsavio.DataModels.DramaMask mask )
        {
            this.Duration = (double?) duration;
            this.AwaitTap = (bool?) awaitTap;
            // Focus and mask are each replaced by their DeepClone result unless null, so this
            // record keeps its own focus and mask objects.
            this.Focus = focus == null ? null : focus.DeepClone();
            this.Direction = (ArrowDirection?) direction;
            this.Mask = mask == null ? null : mask.DeepClone();
        }

        /// <summary>
        /// Goes through the value constructor, so the copy receives cloned Focus and Mask objects
        /// instead of the source's references.
        /// </summary>
        public DramaActionShowArrow( DramaActionShowArrow x ) : this( x.Duration, x.AwaitTap, x.Focus, x.Direction, x.Mask )
        {
        }

        /// <summary>
        /// Index 3 returns the nullable enum boxed, which is null when Direction has no value.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
                case 1: return AwaitTap;
                case 2: return Focus;
                case 3: return Direction;
                case 4: return Mask;
            }
            return null;
        }

        /// <summary>
        /// The casts must match the declared types; for example, index 2 needs a DramaFocus or one
        /// of its subclasses, otherwise InvalidCastException is thrown.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Duration = (double?) value; break;
                case 1: AwaitTap = (bool?) value; break;
                case 2: Focus = (Belsavio.DataModels.DramaFocus) value; break;
                // A boxed ArrowDirection or null is accepted; a boxed int of the same value is
                // not, because unboxing must match the exact type.
                case 3: Direction = (ArrowDirection?) value; break;
                case 4: Mask = (Belsavio.DataModels.DramaMask) value; break;
            }
        }

        /// <summary>
        /// Registers the five fields from "duration" at 0 to "mask" at 4, with the same indices as
        /// Get and Set.
        /// </summary>
        static DramaActionShowArrow()
        {
            TypeRepository.Register(
                typeof(DramaActionShowArrow),
                new MergedChildTypeInfo(
                typeof(DramaActionShowArrow),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0),
                    new RecordFieldInfo(typeof(bool?), "await_tap", 1),
                    new RecordFieldInfo(typeof(Belsavio.DataModels.DramaFocus), "focus", 2),
                    new RecordFieldInfo(typeof(ArrowDirection?), "direction", 3),
                    new RecordFieldInfo(typeof(Belsavio.DataModels.DramaMask), "mask", 4)
                }, 1091032089, New, (int)4, null) );
        }

        /// <summary>
        /// The registry calls this to get an empty arrow action whose fields are all null.
        /// </summary>
        static DramaActionShowArrow New()
        {
            return new DramaActionShowArrow();
        }
    }

    public partial class DramaActionShowBanner : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        /// <summary>
        /// Identifies banner actions among DramaAction subclasses.
        /// </summary>
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.ShowBanner; }
        }

        /// <summary>
        /// Stored as given, and null is allowed through both the constructor and Set.
        /// </summary>
        public string BannerName { get; set; }

        public int? Layer { get; set; }

        public Belsavio.DataModels.Position Position { get; set; }

        public double? Scale { get; set; }

        public DramaActionShowBanner()
        {
        }

        /// <summary>
        /// Same layout as DramaActionShowAnimation minus AnimationId and Trigger: BannerName takes
        /// index 1, and Layer, Position and Scale keep indices 2 to 4.
        /// </summary>
        public DramaActionShowBanner( double? duration, string bannerName, int? layer, Belsavio.DataModels.Position position, double? scale )
        {
            this.Duration = (double?) duration;
            this.BannerName = (string) bannerName;
            this.Layer = (int?) layer;
            // Cloned unless null, so the banner does not share its Position with the caller.
            this.Position = position == null ? null : position.DeepClone();
            this.Scale = (double?) scale;
        }

        /// <summary>
        /// The copy gets a cloned Position through the value constructor; string and nullable
        /// fields copy by value.
        /// </summary>
        public DramaActionShowBanner( DramaActionShowBanner x ) : this( x.Duration, x.BannerName, x.Layer, x.Position, x.Scale )
        {
        }

        /// <summary>
        /// Five cases, 0 to 4; any other index returns null.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
                case 1: return BannerName;
                case 2: return Layer;
                case 3: return Position;
                case 4: return Scale;
            }
            return null;
        }

        /// <summary>
        /// Index 3 stores the given Position reference without cloning, unlike the constructors.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Duration = (double?) value; break;
                case 1: BannerName = (string) value; break;
                case 2: Layer = (int?) value; break;
                case 3: Position = (Belsavio.DataModels.Position) value; break;
                case 4: Scale = (double?) value; break;
            }
        }

        /// <summary>
        /// The field list runs from "duration" at 0 to "scale" at 4, matching the switch cases
        /// above.
        /// </summary>
        static DramaActionShowBanner()
        {
            TypeRepository.Register(
                typeof(DramaActionShowBanner),
                new MergedChildTypeInfo(
                typeof(DramaActionShowBanner),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0),
                    new RecordFieldInfo(typeof(string), "banner_name", 1),
                    new RecordFieldInfo(typeof(int?), "layer", 2),
                    new RecordFieldInfo(typeof(Belsavio.DataModels.Position), "position", 3),
                    new RecordFieldInfo(typeof(double?), "scale", 4)
                }, -805822027, New, (int)27, null) );
        }

        static DramaActionShowBanner New()
        {
            return new DramaActionShowBanner();
        }
    }

    public partial class DramaActionShowShopItemDialog : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.ShowShopItemDialog; }
        }

        /// <summary>
        /// Required by type: unboxing null into this int in Set throws, and an empty record reads
        /// 0.
        /// </summary>
        public int SkuGroupMasterId { get; set; }

        public DramaActionShowShopItemDialog()
        {
        }

        /// <summary>
        /// Only the inherited duration and the single int field; nothing is cloned because neither
        /// is a reference type.
        /// </summary>
        public DramaActionShowShopItemDialog( double? duration, int skuGroupMasterId )
        {
            this.Duration = (double?) duration;
            this.SkuGroupMasterId = (int) skuGroupMasterId;
        }

        /// <summary>
        /// A plain field copy through the value constructor.
        /// </summary>
        public DramaActionShowShopItemDialog( DramaActionShowShopItemDialog x ) : this( x.Duration, x.SkuGroupMasterId )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
                case 1: return SkuGroupMasterId;
            }
            return null;
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Duration = (double?) value; break;
                // Index 1 must receive a boxed int; null or another numeric type throws.
                case 1: SkuGroupMasterId = (int) value; break;
            }
        }

        /// <summary>
        /// Two fields are registered, "duration" at 0 and "sku_group_master_id" at 1.
        /// </summary>
        static DramaActionShowShopItemDialog()
        {
            TypeRepository.Register(
                typeof(DramaActionShowShopItemDialog),
                new MergedChildTypeInfo(
                typeof(DramaActionShowShopItemDialog),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0),
                    new RecordFieldInfo(typeof(int), "sku_group_master_id", 1)
                }, -2046137875, New, (int)29, null) );
        }

        static DramaActionShowShopItemDialog New()
        {
            return new DramaActionShowShopItemDialog();
        }
    }

    public partial class DramaActionShowSkipButton : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        /// <summary>
        /// This subclass adds no fields of its own, so the discriminator is the only thing telling
        /// it apart from the other actions.
        /// </summary>
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.ShowSkipButton; }
        }

        public DramaActionShowSkipButton()
        {
        }

        /// <summary>
        /// Only Duration is set, because that is this action's sole field.
        /// </summary>
        public DramaActionShowSkipButton( double? duration )
        {
            this.Duration = (double?) duration;
        }

        /// <summary>
        /// Copies just Duration from the source.
        /// </summary>
        public DramaActionShowSkipButton( DramaActionShowSkipButton x ) : this( x.Duration )
        {
        }

        /// <summary>
        /// Only index 0 exists; every other index returns null.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
            }
            return null;
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Every index except 0 is silently ignored.
                case 0: Duration = (double?) value; break;
            }
        }

        /// <summary>
        /// Registers a one-field record holding only the inherited "duration".
        /// </summary>
        static DramaActionShowSkipButton()
        {
            TypeRepository.Register(
                typeof(DramaActionShowSkipButton),
                new MergedChildTypeInfo(
                typeof(DramaActionShowSkipButton),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0)
                }, -77150403, New, (int)26, null) );
        }

        static DramaActionShowSkipButton New()
        {
            return new DramaActionShowSkipButton();
        }
    }

    public partial class DramaActionSlideshow : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.Slideshow; }
        }

        /// <summary>
        /// Stored as given; null allowed.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Set through the constructor it is always a new array owned by this record; Set and the
        /// property setter keep the caller's array instead.
        /// </summary>
        public string[] ImageNames { get; set; }

        public DramaActionSlideshow()
        {
        }

        /// <summary>
        /// Accepts any IEnumerable of strings, such as a List, and turns it into an array.
        /// </summary>
        public DramaActionSlideshow( double? duration, string title, IEnumerable< string> imageNames )
        {
            this.Duration = (double?) duration;
            this.Title = (string) title;
            // ToArray copies the sequence, so a list of three names becomes a new three-element
            // array and later changes to the list do not show here; null stays null.
            this.ImageNames = imageNames == null ? null : imageNames.ToArray();
        }

        /// <summary>
        /// The source's ImageNames array goes in as the enumerable and is copied by ToArray, so the
        /// copy never shares the array with the source.
        /// </summary>
        public DramaActionSlideshow( DramaActionSlideshow x ) : this( x.Duration, x.Title, x.ImageNames )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
                case 1: return Title;
                case 2: return ImageNames;
            }
            return null;
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Duration = (double?) value; break;
                case 1: Title = (string) value; break;
                // Needs an actual string[]; a List of strings throws InvalidCastException here
                // even though the constructor accepts one.
                case 2: ImageNames = (string[]) value; break;
            }
        }

        /// <summary>
        /// Registers "image_names" as typeof(string[]) at index 2, the same type Set casts to.
        /// </summary>
        static DramaActionSlideshow()
        {
            TypeRepository.Register(
                typeof(DramaActionSlideshow),
                new MergedChildTypeInfo(
                typeof(DramaActionSlideshow),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0),
                    new RecordFieldInfo(typeof(string), "title", 1),
                    new RecordFieldInfo(typeof(string[]), "image_names", 2)
                }, -433830908, New, (int)22, null) );
        }

        static DramaActionSlideshow New()
        {
            return new DramaActionSlideshow();
        }
    }

    public partial class DramaActionStopSe : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.StopSe; }
        }

        /// <summary>
        /// Stored as given; null allowed.
        /// </summary>
        public string SeName { get; set; }

        public DramaActionStopSe()
        {
        }

        /// <summary>
        /// Both fields are copied directly, since a string needs no cloning.
        /// </summary>
        public DramaActionStopSe( double? duration, string seName )
        {
            this.Duration = (double?) duration;
            this.SeName = (string) seName;
        }

        /// <summary>
        /// A plain field copy through the value constructor.
        /// </summary>
        public DramaActionStopSe( DramaActionStopSe x ) : this( x.Duration, x.SeName )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
                case 1: return SeName;
            }
            return null;
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Duration = (double?) value; break;
                // Index 1 takes a string or null; other types throw.
                case 1: SeName = (string) value; break;
            }
        }

        /// <summary>
        /// Registers "duration" at 0 and "se_name" at 1.
        /// </summary>
        static DramaActionStopSe()
        {
            TypeRepository.Register(
                typeof(DramaActionStopSe),
                new MergedChildTypeInfo(
                typeof(DramaActionStopSe),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0),
                    new RecordFieldInfo(typeof(string), "se_name", 1)
                }, -350933549, New, (int)18, null) );
        }

        static DramaActionStopSe New()
        {
            return new DramaActionStopSe();
        }
    }

    public partial class DramaActionTelop : Belsavio.DataModels.DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator
        {
            get { return DramaActionType.Telop; }
        }

        /// <summary>
        /// Non-nullable: an empty record reads 0, and Set rejects null.
        /// </summary>
        public int ImageId { get; set; }

        public DramaActionTelop()
        {
        }

        /// <summary>
        /// Both values are assigned directly.
        /// </summary>
        public DramaActionTelop( double? duration, int imageId )
        {
            this.Duration = (double?) duration;
            this.ImageId = (int) imageId;
        }

        /// <summary>
        /// A plain field copy through the value constructor.
        /// </summary>
        public DramaActionTelop( DramaActionTelop x ) : this( x.Duration, x.ImageId )
        {
        }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Duration;
                case 1: return ImageId;
            }
            return null;
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Duration = (double?) value; break;
                // Index 1 must receive a boxed int; null throws NullReferenceException on
                // unboxing.
                case 1: ImageId = (int) value; break;
            }
        }

        /// <summary>
        /// Registers "duration" at 0 and "image_id" at 1, matching the accessor cases.
        /// </summary>
        static DramaActionTelop()
        {
            TypeRepository.Register(
                typeof(DramaActionTelop),
                new MergedChildTypeInfo(
                typeof(DramaActionTelop),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(double?), "duration", 0),
                    new RecordFieldInfo(typeof(int), "image_id", 1)
                }, 1938246149, New, (int)19, null) );
        }

        /// <summary>
        /// Factory handed to the registry; it returns an instance with ImageId 0 and Duration null.
        /// </summary>
        static DramaActionTelop New()
        {
            return new DramaActionTelop();
        }
    }
}
