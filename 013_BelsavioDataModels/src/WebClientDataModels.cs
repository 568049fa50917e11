/*
 * Defines record-style data models for document items and drama actions so generic serializers can
 * read and write them by field index rather than by property name. Each class's static constructor
 * registers its field layout with TypeRepository, giving each field's type, wire name, index and a
 * flag. The IRecordAccessor switches then map those same indices to properties.
 * IRecordNumberAccessor covers only fields that have a numeric form, skipping string and Color
 * fields, and in every registration here the flag is true for exactly the indices it handles.
 * DramaAction is an abstract base whose New factory and subtype list tie a DramaActionType to a
 * concrete subclass, and it receives a MasterRepository through IDependent.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Button item carrying three integer ids and a label; its registered indices 0 to 3 are the
    /// keys used by every accessor below.
    /// </summary>
    public class DocumentItemShowRankingEventDetailButton : DocumentItem, IRecordAccessor, IRecordNumberAccessor
    {
        public override DocumentItemType Discriminator => DocumentItemType.ShowRankingEventDetailButton;

        public int SlotId { get; set; }
        public int EventId { get; set; }
        public int LeagueId { get; set; }
        public string Label { get; set; }

        public DocumentItemShowRankingEventDetailButton() { }
        public DocumentItemShowRankingEventDetailButton(int slotId, int eventId, int leagueId, string label)
        {
            SlotId = slotId;
            EventId = eventId;
            LeagueId = leagueId;
            Label = label;
        }
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so this
        /// layout is not registered with TypeRepository until the type is first touched. The index
        /// given to each RecordFieldInfo must match the case labels in Get, Set, GetNumber and
        /// SetNumber, or fields will be read into the wrong properties.
        /// </summary>
        static DocumentItemShowRankingEventDetailButton()
        {
            TypeRepository.Register(typeof(DocumentItemShowRankingEventDetailButton), new MergedChildTypeInfo(typeof(DocumentItemShowRankingEventDetailButton), new[]
            {
                new RecordFieldInfo(typeof(int), "slot_id", 0, true),
                new RecordFieldInfo(typeof(int), "event_id", 1, true),
                new RecordFieldInfo(typeof(int), "league_id", 2, true),
                new RecordFieldInfo(typeof(string), "label", 3, false),
            }, 1013639563, () => new DocumentItemShowRankingEventDetailButton(), 13, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns the property for a registered index, boxing the int fields. Any index outside 0
        /// to 3 returns null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return SlotId;
                case 1: return EventId;
                case 2: return LeagueId;
                case 3: return Label;
                default: return null;
            }
        }

        /// <summary>
        /// Only the three int fields have a numeric form, so index 3 (the label) and unknown
        /// indices return default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return SlotId;
                case 1: return EventId;
                case 2: return LeagueId;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Unboxes straight to int, so a value boxed as another numeric type throws
        /// InvalidCastException, and null for indices 0 to 2 throws on unboxing. Unknown indices
        /// are ignored without error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: SlotId = (int)value; break;
                case 1: EventId = (int)value; break;
                case 2: LeagueId = (int)value; break;
                case 3: Label = (string)value; break;
            }
        }

        /// <summary>
        /// Converts the Number back to int for the three id fields; the string label at index 3 has
        /// no numeric path and is ignored here.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: SlotId = (int)value; break;
                case 1: EventId = (int)value; break;
                case 2: LeagueId = (int)value; break;
            }
        }
    }

    /// <summary>
    /// Dialog item pairing a label with a SKU group master id; it also accepts a MasterRepository
    /// through IDependent.
    /// </summary>
    public class DocumentItemShowRecommendSkuGroupDialog : DocumentItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override DocumentItemType Discriminator => DocumentItemType.ShowRecommendSkuGroupDialog;

        public string Label { get; set; }
        public int SkuGroupMasterId { get; set; }

        public DocumentItemShowRecommendSkuGroupDialog() { }
        public DocumentItemShowRecommendSkuGroupDialog(string label, int skuGroupMasterId)
        {
            Label = label;
            SkuGroupMasterId = skuGroupMasterId;
        }
        /// <summary>
        /// Label is registered at index 0 with the flag false and the id at index 1 with the flag
        /// true, matching the accessor switches below.
        /// </summary>
        static DocumentItemShowRecommendSkuGroupDialog()
        {
            TypeRepository.Register(typeof(DocumentItemShowRecommendSkuGroupDialog), new MergedChildTypeInfo(typeof(DocumentItemShowRecommendSkuGroupDialog), new[]
            {
                new RecordFieldInfo(typeof(string), "label", 0, false),
                new RecordFieldInfo(typeof(int), "sku_group_master_id", 1, true),
            }, -944700727, () => new DocumentItemShowRecommendSkuGroupDialog(), 12, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Index 0 returns the label and index 1 the boxed id; anything else falls through to null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Label;
                case 1: return SkuGroupMasterId;
            }
            return null;
        }

        /// <summary>
        /// Only index 1 is numeric, so asking for the label at index 0 yields default(Number), the
        /// same as an unknown index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return SkuGroupMasterId;
            }
            return default(Number);
        }

        /// <summary>
        /// Assigns by index; a null value for index 1 throws on unboxing to int, while null for the
        /// label is accepted.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Label = (string)value; break;
                case 1: SkuGroupMasterId = (int)value; break;
            }
        }

        /// <summary>
        /// Writes only the id at index 1; other indices, including the label's, are silently
        /// skipped.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: SkuGroupMasterId = (int)value; break;
            }
        }

        /// <summary>
        /// Stores the injected repository for later lookups; nothing in this class calls it, so it
        /// must be supplied before any code that reads the stored field.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; }
    }

    /// <summary>
    /// Item holding only a label, so its numeric accessors have nothing to read or write.
    /// </summary>
    public class DocumentItemShowValiantSkuGroups : DocumentItem, IRecordAccessor, IRecordNumberAccessor
    {
        public override DocumentItemType Discriminator => DocumentItemType.ShowValiantSkuGroups;

        public string Label { get; set; }

        public DocumentItemShowValiantSkuGroups() { }
        public DocumentItemShowValiantSkuGroups(string label)
        {
            Label = label;
        }
        /// <summary>
        /// Registers a single string field at index 0 with the flag false, consistent with
        /// GetNumber never returning a value.
        /// </summary>
        static DocumentItemShowValiantSkuGroups()
        {
            TypeRepository.Register(typeof(DocumentItemShowValiantSkuGroups), new MergedChildTypeInfo(typeof(DocumentItemShowValiantSkuGroups), new[]
            {
                new RecordFieldInfo(typeof(string), "label", 0, false),
            }, -322270166, () => new DocumentItemShowValiantSkuGroups(), 11, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns the label for index 0 and null for any other index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Label;
            }
            return null;
        }

        /// <summary>
        /// No field has a numeric form, so every index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Only index 0 is writable, and a non-string value throws InvalidCastException on the
        /// cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Label = (string)value; break;
            }
        }

        /// <summary>
        /// Intentionally empty because the class has no numeric fields to set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
    
    /// <summary>
    /// Plain text item with one string field at index 0.
    /// </summary>
    public class DocumentItemText : DocumentItem, IRecordAccessor, IRecordNumberAccessor
    {
        public override DocumentItemType Discriminator => DocumentItemType.Text;

        public string Text { get; set; }

        public DocumentItemText() { }
        public DocumentItemText(string text)
        {
            Text = text;
        }
        /// <summary>
        /// Registers the text field with the flag false; the numeric accessors below therefore do
        /// nothing.
        /// </summary>
        static DocumentItemText()
        {
            TypeRepository.Register(typeof(DocumentItemText), new MergedChildTypeInfo(typeof(DocumentItemText), new[]
            {
                new RecordFieldInfo(typeof(string), "text", 0, false),
            }, 753849539, () => new DocumentItemText(), 1, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns the text for index 0; every other index gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Text;
            }
            return null;
        }

        /// <summary>
        /// The only field is a string, so there is no numeric value to return for any index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Sets the text at index 0; null is accepted because the property is a reference type.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Text = (string)value; break;
            }
        }

        /// <summary>
        /// Empty because the only field is a string.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
    
    /// <summary>
    /// Base for every drama action: it owns the shared Duration field at index 0 and the
    /// MasterRepository that subclasses read through the protected property. Subclasses
    /// re-implement both accessor interfaces and repeat Duration at index 0 so the base and child
    /// layouts agree on that slot.
    /// </summary>
    public abstract class DramaAction : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        /// <summary>
        /// The base reports the enum's zero value; each concrete subclass overrides this with its
        /// own type, which is what serializers use to pick a subtype.
        /// </summary>
        public virtual DramaActionType Discriminator => 0;

        public double? Duration { get; set; }

        public DramaAction() { }
        public DramaAction(double? duration)
        {
            Duration = duration;
        }

        /// <summary>
        /// Maps a discriminator to a new, empty instance of the matching subclass. A value not
        /// listed in the switch does not throw but returns a DramaActionShowActor, so an unknown
        /// type deserializes as a show-actor action. For example, New(DramaActionType.Telop) gives
        /// a DramaActionTelop, while an unlisted value gives a DramaActionShowActor.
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
            }
            return new DramaActionShowActor();
        }

        /// <summary>
        /// Registers the base layout together with the same 27 subtypes that New can construct; a
        /// new subclass needs an entry both here and in the New switch to be built and registered
        /// through the base.
        /// </summary>
        static DramaAction()
        {
            var subTypes = new[]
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
                typeof(DramaActionShowShopItemDialog),
            };
            // The base layout holds only duration, as a nullable double at index 0 with the flag
            // true.
            TypeRepository.Register(typeof(DramaAction), new MergedBaseTypeInfo(typeof(DramaAction), new[]
            {
                new RecordFieldInfo(typeof(double?), "duration", 0, true),
            }, 2128260547, subTypes, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Exposes Duration at index 0; because it is nullable, a missing duration comes back as
        /// null, the same value returned for an unknown index.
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
        /// Converts the nullable duration to Number; every index other than 0 gives
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {   
                case 0: return Duration;
                }
            return default(Number);
        }

        /// <summary>
        /// Casting to double? accepts null and a boxed double, but a boxed int or float throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                    }
        }

        /// <summary>
        /// Converts the Number back to a nullable double for index 0 and ignores every other index.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                    }
        }

        /// <summary>
        /// Gives subclasses read access to the repository injected through SetRepository; it stays
        /// null until that call has been made.
        /// </summary>
        protected MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Stores the repository that the protected MasterRepository property returns.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; }
    }
    
    /// <summary>
    /// Background change with an optional image id, a colour and an optional filter, plus the
    /// inherited duration.
    /// </summary>
    public class DramaActionBackground : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.Background;

        public int? ImageId { get; set; }
        public Color Color { get; set; }
        public FilterType? Filter { get; set; }

        public DramaActionBackground() { }
        public DramaActionBackground(double? duration, int? imageId, Color color, FilterType? filter)
        {
            Duration = duration;
            ImageId = imageId;
            Color = color;
            Filter = filter;
        }
        /// <summary>
        /// Color is the only field registered with the flag false, so it is the one field the
        /// number accessors skip.
        /// </summary>
        static DramaActionBackground()
        {
            TypeRepository.Register(typeof(DramaActionBackground), new MergedChildTypeInfo(typeof(DramaActionBackground), new[]
            {
                new RecordFieldInfo(typeof(double?), "duration", 0, true),
                new RecordFieldInfo(typeof(int?), "image_id", 1, true),
                new RecordFieldInfo(typeof(Color), "color", 2, false),
                new RecordFieldInfo(typeof(FilterType?), "filter", 3, true),
            }, -2020971273, () => new DramaActionBackground(), 7, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns each field boxed by index; the nullable image id and filter come back as null
        /// when unset.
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
        /// Filter is cast to int? so a null filter stays null instead of becoming zero; index 2
        /// (Color) has no numeric form and yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {   
                case 0: return Duration;
                case 1: return ImageId;
                    case 3: return (int?)Filter;
                }
            return default(Number);
        }

        /// <summary>
        /// Each cast matches the declared property type, so null is accepted for indices 0, 1 and 3
        /// but throws for the non-nullable Color at index 2.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: ImageId = (int?)value; break;
                case 2: Color = (Color)value; break;
                    case 3: Filter = (FilterType?)value; break;
                }
        }

        /// <summary>
        /// The Number goes through int? before the enum cast because a nullable enum cannot be
        /// converted from Number directly; Color at index 2 is not writable here.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: ImageId = (int?)value; break;
                    case 3: Filter = (FilterType?)(int?)value; break;
                }
        }
    }
    
    /// <summary>
    /// Switches a running animation, identified by id, using a trigger string.
    /// </summary>
    public class DramaActionChangeAnimation : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.ChangeAnimation;

        public int AnimationId { get; set; }
        public string Trigger { get; set; }

        public DramaActionChangeAnimation() { }
        public DramaActionChangeAnimation(double? duration, int animationId, string trigger)
        {
            Duration = duration;
            AnimationId = animationId;
            Trigger = trigger;
        }
        /// <summary>
        /// The animation id is registered as a non-nullable int with the flag true and the trigger
        /// as a string with the flag false, so only indices 0 and 1 are numeric.
        /// </summary>
        static DramaActionChangeAnimation()
        {
            TypeRepository.Register(typeof(DramaActionChangeAnimation), new MergedChildTypeInfo(typeof(DramaActionChangeAnimation), new[]
            {
                new RecordFieldInfo(typeof(double?), "duration", 0, true),
                new RecordFieldInfo(typeof(int), "animation_id", 1, true),
                new RecordFieldInfo(typeof(string), "trigger", 2, false),
            }, -819626985, () => new DramaActionChangeAnimation(), 14, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns duration, the boxed id or the trigger by index, and null otherwise.
        /// </summary>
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

        /// <summary>
        /// Only duration and the animation id have numeric forms; the trigger at index 2 gives
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {   
                case 0: return Duration;
                case 1: return AnimationId;
                }
            return default(Number);
        }

        /// <summary>
        /// A null value for index 1 throws on unboxing to the non-nullable int, while the string
        /// trigger accepts null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: AnimationId = (int)value; break;
                case 2: Trigger = (string)value; break;
                    }
        }

        /// <summary>
        /// Writes duration and the animation id from their numeric forms; the trigger has no
        /// numeric path.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: AnimationId = (int)value; break;
                    }
        }
    }
    
    /// <summary>
    /// Closes a shutter of the given type and colour over the inherited duration.
    /// </summary>
    public class DramaActionCloseShutter : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.CloseShutter;

        public ShutterType ShutterType { get; set; }
        public Color Color { get; set; }

        public DramaActionCloseShutter() { }
        public DramaActionCloseShutter(double? duration, ShutterType shutterType, Color color)
        {
            Duration = duration;
            ShutterType = shutterType;
            Color = color;
        }
        /// <summary>
        /// ShutterType is stored as an enum field with the flag true, so it travels in numeric
        /// form; Color is registered with the flag false.
        /// </summary>
        static DramaActionCloseShutter()
        {
            TypeRepository.Register(typeof(DramaActionCloseShutter), new MergedChildTypeInfo(typeof(DramaActionCloseShutter), new[]
            {
                new RecordFieldInfo(typeof(double?), "duration", 0, true),
                new RecordFieldInfo(typeof(ShutterType), "shutter_type", 1, true),
                new RecordFieldInfo(typeof(Color), "color", 2, false),
            }, -2105850368, () => new DramaActionCloseShutter(), 11, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns the enum and the colour boxed as their own types, not as integers.
        /// </summary>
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
        /// The shutter type is exposed through its integer value; for example, an enum member whose
        /// value is 2 is returned as the Number form of 2.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {   
                case 0: return Duration;
                case 1: return (int)ShutterType;
                }
            return default(Number);
        }

        /// <summary>
        /// Expects the enum boxed as ShutterType, or its underlying type; a value boxed as another
        /// integer type throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: ShutterType = (ShutterType)value; break;
                    case 2: Color = (Color)value; break;
                }
        }

        /// <summary>
        /// Reads the Number as int and then casts it to ShutterType, so any integer is accepted
        /// even if no enum member has that value.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: ShutterType = (ShutterType)(int)value; break;
                }
        }
    }
    
    /// <summary>
    /// Screen effect with a skip flag, an effect type, a colour and a numeric value.
    /// </summary>
    public class DramaActionEffect : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.Effect;

        public bool? CanSkip { get; set; }
        public DramaEffectType DramaEffectType { get; set; }
        public Color Color { get; set; }
        public double? Value { get; set; }

        public DramaActionEffect() { }
        public DramaActionEffect(double? duration, bool? canSkip, DramaEffectType dramaEffectType, Color color, double? value)
        {
            Duration = duration;
            CanSkip = canSkip;
            DramaEffectType = dramaEffectType;
            Color = color;
            Value = value;
        }
        /// <summary>
        /// The CanSkip property is serialized under the wire name await_tap, so renaming the
        /// property does not change the serialized key.
        /// </summary>
        static DramaActionEffect()
        {
            TypeRepository.Register(typeof(DramaActionEffect), new MergedChildTypeInfo(typeof(DramaActionEffect), new[]
            {
                new RecordFieldInfo(typeof(double?), "duration", 0, true),
                new RecordFieldInfo(typeof(bool?), "await_tap", 1, true),
                new RecordFieldInfo(typeof(DramaEffectType), "drama_effect_type", 2, true),
                new RecordFieldInfo(typeof(Color), "color", 3, false),
                new RecordFieldInfo(typeof(double?), "value", 4, true),
            }, -1669868304, () => new DramaActionEffect(), 6, (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns each field boxed by index; CanSkip and Value may be null.
        /// </summary>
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
        /// CanSkip is passed to Number as a nullable bool and the effect type as its integer value;
        /// Color at index 3 has no numeric form.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {   
                case 0: return Duration;
                case 1: return CanSkip;
                case 2: return (int)DramaEffectType;
                case 4: return Value;
                }
            return default(Number);
        }

        /// <summary>
        /// The casts match the declared types, so null is accepted everywhere except the
        /// non-nullable effect type and Color.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: CanSkip = (bool?)value; break;
                case 2: DramaEffectType = (DramaEffectType)value; break;
                case 3: Color = (Color)value; break;
                case 4: Value = (double?)value; break;
                    }
        }

        /// <summary>
        /// Converts the Number back per field, sending the effect type through int before the enum
        /// cast; Color at index 3 is not writable here.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: CanSkip = (bool?)value; break;
                case 2: DramaEffectType = (DramaEffectType)(int)value; break;
                case 4: Value = (double?)value; break;
                    }
        }
    }
}
