/*
 * Models timed drama actions as a record hierarchy: an abstract base that carries an optional
 * duration, and concrete subclasses that add their own fields. The public New(DramaActionType)
 * factory turns a discriminator into an empty subclass instance, whose fields can then be filled
 * by position through IRecordAccessor.Set and read back with Get. Every class here registers its
 * layout with TypeRepository in a static constructor. The base lists its subclasses, and each
 * subclass lists its fields with duration at index 0. Constructors deep-clone Color arguments,
 * whereas Set stores whatever object it is given.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Base for the action records. It holds only Duration, and Discriminator returns the enum's
    /// default value unless a subclass overrides it, which every subclass in this file does.
    /// </summary>
    public abstract class DramaAction : IRecordAccessor
    {
        public virtual DramaActionType Discriminator => default(DramaActionType);

        /// <summary>
        /// Every subclass in this file registers this property again at index 0 of its own layout,
        /// so that position means duration across the whole hierarchy.
        /// </summary>
        public double? Duration { get; set; }

        public DramaAction()
        {
        }

        public DramaAction(double? duration)
        {
            Duration = duration;
        }

        /// <summary>
        /// Copies only Duration. The subclass copy constructors in this file chain to their own
        /// full constructors instead, so their extra fields are carried over.
        /// </summary>
        public DramaAction(DramaAction x) : this(x.Duration) { }

        /// <summary>
        /// Maps a discriminator value to a new, empty instance of the matching subclass through its
        /// parameterless constructor. The fields are left at their defaults, for example Duration
        /// null and Color null.
        /// </summary>
        public static DramaAction New(DramaActionType disc)
        {
            switch (disc)
            {
                case DramaActionType.ShowActor: return new DramaActionShowActor();
                case DramaActionType.HideActor: return new DramaActionHideActor();
                case DramaActionType.EffectActor: return new DramaActionEffectActor();
                case DramaActionType.ShowArrow: return new DramaActionShowArrow();
                case DramaActionType.HideArrow: return new DramaActionHideArrow();
                case DramaActionType.Effect: return new DramaActionEffect();
                case DramaActionType.Background: return new DramaActionBackground();
                case DramaActionType.HideWindow: return new DramaActionHideWindow();
                case DramaActionType.EffectWindow: return new DramaActionEffectWindow();
                case DramaActionType.Selection: return new DramaActionSelection();
                case DramaActionType.CloseShutter: return new DramaActionCloseShutter();
                case DramaActionType.OpenShutter: return new DramaActionOpenShutter();
                case DramaActionType.ShowAnimation: return new DramaActionShowAnimation();
                case DramaActionType.ChangeAnimation: return new DramaActionChangeAnimation();
                case DramaActionType.HideAnimation: return new DramaActionHideAnimation();
                case DramaActionType.PlayBgm: return new DramaActionPlayBgm();
                case DramaActionType.PlaySe: return new DramaActionPlaySe();
                case DramaActionType.StopSe: return new DramaActionStopSe();
                case DramaActionType.Telop: return new DramaActionTelop();
                case DramaActionType.Slideshow: return new DramaActionSlideshow();
                case DramaActionType.PlayMovie: return new DramaActionPlayMovie();
                case DramaActionType.OpenUrl: return new DramaActionOpenUrl();
                case DramaActionType.ReviewApplication: return new DramaActionReviewApplication();
                case DramaActionType.ShowSkipButton: return new DramaActionShowSkipButton();
                case DramaActionType.ShowBanner: return new DramaActionShowBanner();
                case DramaActionType.HideBanner: return new DramaActionHideBanner();
                case DramaActionType.ShowShopItemDialog: return new DramaActionShowShopItemDialog();
                // Any value not listed, such as an integer cast to the enum outside its defined
                // members, yields a DramaActionShowActor rather than an exception. From the result
                // alone, a caller cannot tell an unknown discriminator from a real ShowActor.
                default: return new DramaActionShowActor();
            }
        }

        /// <summary>
        /// The type list holds 27 entries in the same order as the 27 named cases of the factory
        /// above. A new subclass therefore has to be added by hand to both lists, as well as given
        /// its own registration.
        /// </summary>
        static DramaAction()
        {
            TypeRepository.Register(typeof(DramaAction), new MergedBaseTypeInfo(typeof(DramaAction), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(double?), "duration", 0)
            }, 1895985651, new Type[]
            {
                typeof(DramaActionShowActor),
                typeof(DramaActionHideActor),
                typeof(DramaActionEffectActor),
                typeof(DramaActionShowArrow),
                typeof(DramaActionHideArrow),
                typeof(DramaActionEffect),
                typeof(DramaActionBackground),
                typeof(DramaActionHideWindow),
                typeof(DramaActionEffectWindow),
                typeof(DramaActionSelection),
                typeof(DramaActionCloseShutter),
                typeof(DramaActionOpenShutter),
                typeof(DramaActionShowAnimation),
                typeof(DramaActionChangeAnimation),
                typeof(DramaActionHideAnimation),
                typeof(DramaActionPlayBgm),
                typeof(DramaActionPlaySe),
                typeof(DramaActionStopSe),
                typeof(DramaActionTelop),
                typeof(DramaActionSlideshow),
                typeof(DramaActionPlayMovie),
                typeof(DramaActionOpenUrl),
                typeof(DramaActionReviewApplication),
                typeof(DramaActionShowSkipButton),
                typeof(DramaActionShowBanner),
                typeof(DramaActionHideBanner),
                typeof(DramaActionShowShopItemDialog)
            }, null));
        }

        static DramaAction New() => null;

        /// <summary>
        /// Index 0 returns Duration boxed as a nullable double, which is null when unset; other
        /// indexes return null. A subclass that lists IRecordAccessor again replaces this mapping
        /// for calls made through the interface.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
            }
            return null;
        }

        /// <summary>
        /// A null value at index 0 clears Duration and a boxed double is unboxed into it, while a
        /// boxed value of another numeric type, such as int, throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
            }
        }
    }

    public class DramaActionBackground : DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.Background;

        public int? ImageId { get; set; }

        public Color Color { get; set; }

        public FilterType? Filter { get; set; }

        public DramaActionBackground()
        {
        }

        /// <summary>
        /// A null color leaves Color null; otherwise the stored Color is the result of
        /// color.DeepClone() rather than the argument itself.
        /// </summary>
        public DramaActionBackground(double? duration, int? imageId, Color color, FilterType? filter)
        {
            Duration = duration;
            ImageId = imageId;
            if (color != null) Color = color.DeepClone();
            Filter = filter;
        }

        /// <summary>
        /// Chains to the full constructor, so the copy gets a cloned Color, while the nullable
        /// numbers and the enum are copied as plain values.
        /// </summary>
        public DramaActionBackground(DramaActionBackground x) : this(x.Duration, x.ImageId, x.Color, x.Filter) { }

        /// <summary>
        /// The field order here, from duration at 0 to filter at 3, is the order Get and Set
        /// follow. image_id and filter are registered as nullable types, so null is a valid stored
        /// value for both.
        /// </summary>
        static DramaActionBackground()
        {
            TypeRepository.Register(typeof(DramaActionBackground),
                new MergedChildTypeInfo(typeof(DramaActionBackground),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(double?), "duration", 0),
                        new RecordFieldInfo(typeof(int?), "image_id", 1),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.Color), "color", 2),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.FilterType?), "filter", 3)
                    }, -1394629418, New, 7, null));
        }

        /// <summary>
        /// Passed to the registration as the factory for this type. It yields an object with every
        /// field at its default, so ImageId, Color and Filter are all null.
        /// </summary>
        static DramaActionBackground New() => new DramaActionBackground();

        /// <summary>
        /// Index 2 returns the stored Color reference, not a clone, so the caller and this record
        /// hold the same object.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return ImageId;
                case 2: return Color;
                case 3: return Filter;
            }
            return null;
        }

        /// <summary>
        /// Unlike the constructor, index 2 stores the Color as given without cloning, so the record
        /// and the caller share that object.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: ImageId = (int?)value; break;
                case 2: Color = (global::Belsavio.DataModels.Color)value; break;
                case 3: Filter = (global::Belsavio.DataModels.FilterType?)value; break;
            }
        }
    }

    public class DramaActionChangeAnimation : DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.ChangeAnimation;

        /// <summary>
        /// AnimationId is a non-nullable int, so it reads as 0 on a fresh instance from New, and
        /// Set at index 1 with a null value throws on unboxing.
        /// </summary>
        public int AnimationId { get; set; }

        public string Trigger { get; set; }

        public DramaActionChangeAnimation()
        {
        }

        public DramaActionChangeAnimation(double? duration, int animationId, string trigger)
        {
            Duration = duration;
            AnimationId = animationId;
            Trigger = trigger;
        }

        public DramaActionChangeAnimation(DramaActionChangeAnimation x) : this(x.Duration, x.AnimationId, x.Trigger) { }

        static DramaActionChangeAnimation()
        {
            TypeRepository.Register(typeof(DramaActionChangeAnimation),
                new MergedChildTypeInfo(typeof(DramaActionChangeAnimation),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(double?), "duration", 0),
                        new RecordFieldInfo(typeof(int), "animation_id", 1),
                        new RecordFieldInfo(typeof(string), "trigger", 2)
                    }, -435982472, New, 14, null));
        }

        static DramaActionChangeAnimation New() => new DramaActionChangeAnimation();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return AnimationId;
                case 2: return Trigger;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: AnimationId = (int)value; break;
                case 2: Trigger = (string)value; break;
            }
        }
    }

    public class DramaActionCloseShutter : DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.CloseShutter;

        public ShutterType ShutterType { get; set; }

        public Color Color { get; set; }

        public DramaActionCloseShutter()
        {
        }

        public DramaActionCloseShutter(double? duration, ShutterType shutterType, Color color)
        {
            Duration = duration;
            ShutterType = shutterType;
            if (color != null) Color = color.DeepClone();
        }

        /// <summary>
        /// Copying goes through the three-argument constructor, so Color in the copy is a DeepClone
        /// of the source's Color, or null when the source has none.
        /// </summary>
        public DramaActionCloseShutter(DramaActionCloseShutter x) : this(x.Duration, x.ShutterType, x.Color) { }

        static DramaActionCloseShutter()
        {
            TypeRepository.Register(typeof(DramaActionCloseShutter),
                new MergedChildTypeInfo(typeof(DramaActionCloseShutter),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(double?), "duration", 0),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.ShutterType), "shutter_type", 1),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.Color), "color", 2)
                    }, -1627884372, New, 11, null));
        }

        static DramaActionCloseShutter New() => new DramaActionCloseShutter();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return ShutterType;
                case 2: return Color;
            }
            return null;
        }

        /// <summary>
        /// Index 1 unboxes into the ShutterType enum and index 2 stores the Color reference without
        /// cloning. A null value at index 1 throws because the enum is not nullable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: ShutterType = (global::Belsavio.DataModels.ShutterType)value; break;
                case 2: Color = (global::Belsavio.DataModels.Color)value; break;
            }
        }
    }

    public class DramaActionEffect : DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.Effect;

        /// <summary>
        /// The layout registers index 1 under the field name await_tap, while Get and Set read and
        /// write CanSkip at that index.
        /// </summary>
        public bool? CanSkip { get; set; }

        public DramaEffectType DramaEffectType { get; set; }

        public Color Color { get; set; }

        public double? Value { get; set; }

        public DramaActionEffect()
        {
        }

        /// <summary>
        /// The parameters follow the registered field order (duration, await_tap,
        /// drama_effect_type, color, value), and Color is deep-cloned when it is not null.
        /// </summary>
        public DramaActionEffect(double? duration, bool? canSkip, DramaEffectType dramaEffectType, Color color, double? value)
        {
            Duration = duration;
            CanSkip = canSkip;
            DramaEffectType = dramaEffectType;
            if (color != null) Color = color.DeepClone();
            Value = value;
        }

        public DramaActionEffect(DramaActionEffect x) : this(x.Duration, x.CanSkip, x.DramaEffectType, x.Color, x.Value) { }

        static DramaActionEffect()
        {
            TypeRepository.Register(typeof(DramaActionEffect),
                new MergedChildTypeInfo(typeof(DramaActionEffect),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(double?), "duration", 0),
                        new RecordFieldInfo(typeof(bool?), "await_tap", 1),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaEffectType), "drama_effect_type", 2),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.Color), "color", 3),
                        new RecordFieldInfo(typeof(double?), "value", 4)
                    }, -1800773526, New, 6, null));
        }

        static DramaActionEffect New() => new DramaActionEffect();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return CanSkip;
                case 2: return DramaEffectType;
                case 3: return Color;
                case 4: return Value;
            }
            return null;
        }

        /// <summary>
        /// Indexes 0, 1 and 4 accept null because their properties are nullable, while index 2
        /// needs a boxed DramaEffectType. For example, Set(4, null) clears Value and Set(4, 1.5)
        /// stores 1.5.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: CanSkip = (bool?)value; break;
                case 2: DramaEffectType = (global::Belsavio.DataModels.DramaEffectType)value; break;
                case 3: Color = (global::Belsavio.DataModels.Color)value; break;
                case 4: Value = (double?)value; break;
            }
        }
    }

    public class DramaActionEffectActor : DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.EffectActor;

        /// <summary>
        /// Apart from Duration, only Value, FacialType and EmotionType can read back as null from
        /// Get; Alignment and ActorEffectType always box an enum value.
        /// </summary>
        public DramaAlignment Alignment { get; set; }

        public ActorEffectType ActorEffectType { get; set; }

        public double? Value { get; set; }

        public FacialType? FacialType { get; set; }

        public EmotionType? EmotionType { get; set; }

        public DramaActionEffectActor()
        {
        }

        /// <summary>
        /// This type has no reference-typed fields to clone, so every argument is stored directly.
        /// </summary>
        public DramaActionEffectActor(double? duration, DramaAlignment alignment, ActorEffectType actorEffectType, double? value, FacialType? facialType, EmotionType? emotionType)
        {
            Duration = duration;
            Alignment = alignment;
            ActorEffectType = actorEffectType;
            Value = value;
            FacialType = facialType;
            EmotionType = emotionType;
        }

        public DramaActionEffectActor(DramaActionEffectActor x) : this(x.Duration, x.Alignment, x.ActorEffectType, x.Value, x.FacialType, x.EmotionType) { }

        static DramaActionEffectActor()
        {
            TypeRepository.Register(typeof(DramaActionEffectActor),
                new MergedChildTypeInfo(typeof(DramaActionEffectActor),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(double?), "duration", 0),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaAlignment), "alignment", 1),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.ActorEffectType), "actor_effect_type", 2),
                        new RecordFieldInfo(typeof(double?), "value", 3),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.FacialType?), "facial_type", 4),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.EmotionType?), "emotion_type", 5)
                    }, 909751952, New, 10, null));
        }

        static DramaActionEffectActor New() => new DramaActionEffectActor();

        /// <summary>
        /// The six positions, 0 to 5, mirror the layout registered above. Get(4) on a fresh
        /// instance returns null because FacialType starts unset, while Get(1) returns the default
        /// DramaAlignment.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return Alignment;
                case 2: return ActorEffectType;
                case 3: return Value;
                case 4: return FacialType;
                case 5: return EmotionType;
            }
            return null;
        }

        /// <summary>
        /// Indexes 4 and 5 take boxed enums or null. For example, Set(5, null) clears EmotionType,
        /// while Set(1, null) throws because Alignment is not nullable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: Alignment = (global::Belsavio.DataModels.DramaAlignment)value; break;
                case 2: ActorEffectType = (global::Belsavio.DataModels.ActorEffectType)value; break;
                case 3: Value = (double?)value; break;
                case 4: FacialType = (global::Belsavio.DataModels.FacialType?)value; break;
                case 5: EmotionType = (global::Belsavio.DataModels.EmotionType?)value; break;
            }
        }
    }

    public class DramaActionEffectWindow : DramaAction, IRecordAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.EffectWindow;

        public DramaEffectType DramaEffectType { get; set; }

        public Color Color { get; set; }

        public double? Value { get; set; }

        public DramaActionEffectWindow()
        {
        }

        /// <summary>
        /// Same pattern as DramaActionEffect without CanSkip: Color is deep-cloned when it is not
        /// null, and the other arguments are stored directly.
        /// </summary>
        public DramaActionEffectWindow(double? duration, DramaEffectType dramaEffectType, Color color, double? value)
        {
            Duration = duration;
            DramaEffectType = dramaEffectType;
            if (color != null) Color = color.DeepClone();
            Value = value;
        }

        public DramaActionEffectWindow(DramaActionEffectWindow x) : this(x.Duration, x.DramaEffectType, x.Color, x.Value) { }

        /// <summary>
        /// These indexes are shifted relative to DramaActionEffect because there is no await_tap
        /// field, so drama_effect_type sits at 1 and color at 2. Code that reads both types by
        /// index cannot assume one shared layout.
        /// </summary>
        static DramaActionEffectWindow()
        {
            TypeRepository.Register(typeof(DramaActionEffectWindow),
                new MergedChildTypeInfo(typeof(DramaActionEffectWindow),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(double?), "duration", 0),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaEffectType), "drama_effect_type", 1),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.Color), "color", 2),
                        new RecordFieldInfo(typeof(double?), "value", 3)
                    }, 1697585360, New, 21, null));
        }

        static DramaActionEffectWindow New() => new DramaActionEffectWindow();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return DramaEffectType;
                case 2: return Color;
                case 3: return Value;
            }
            return null;
        }

        /// <summary>
        /// Index 3 writes Value, and any index above 3 leaves the object unchanged.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: DramaEffectType = (global::Belsavio.DataModels.DramaEffectType)value; break;
                case 2: Color = (global::Belsavio.DataModels.Color)value; break;
                case 3: Value = (double?)value; break;
            }
        }
    }
}
