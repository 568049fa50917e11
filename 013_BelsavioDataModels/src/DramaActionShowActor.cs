/*
 * Describes a drama step that shows an actor image. On top of the inherited duration, it carries
 * an alignment, an image id, an optional flip, and optional appearance, facial and emotion types.
 * All seven fields are flagged true in the registered table, so every position 0 to 6 is served by
 * both the object accessors and the Number accessors. The enum-typed fields pass through int for
 * the required alignment, and through int? for the optional ones, on the way to and from Number.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Reflection;

public class DramaActionShowActor : DramaAction, IRecordAccessor, IRecordNumberAccessor
{
    public override DramaActionType Discriminator => DramaActionType.ShowActor;
    public DramaAlignment Alignment { get; set; }
    /// <summary>
    /// ImageId and Alignment are not nullable, so an action made by the parameterless constructor
    /// starts with ImageId 0 and Alignment at its default, not null.
    /// </summary>
    public int ImageId { get; set; }
    public bool? Flip { get; set; }
    public DramaAppearanceType? AppearanceType { get; set; }
    public FacialType? FacialType { get; set; }
    public EmotionType? EmotionType { get; set; }

    public DramaActionShowActor()
    {
    }

    public DramaActionShowActor(double? duration, DramaAlignment alignment, int imageId, bool? flip, DramaAppearanceType? appearanceType, FacialType? facialType, EmotionType? emotionType)
    {
        base.Duration = duration;
        this.Alignment = alignment;
        this.ImageId = imageId;
        this.Flip = flip;
        this.AppearanceType = appearanceType;
        this.FacialType = facialType;
        this.EmotionType = emotionType;
    }

    static DramaActionShowActor()
    {
        TypeRepository.Register(
            typeof(DramaActionShowActor),
            new MergedChildTypeInfo(
                typeof(DramaActionShowActor),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                    new RecordFieldInfo(typeof(DramaAlignment), "alignment",1, true),
                    new RecordFieldInfo(typeof(int), "image_id",2, true),
                    new RecordFieldInfo(typeof(bool?), "flip",3, true),
                    new RecordFieldInfo(typeof(DramaAppearanceType?), "appearance_type",4, true),
                    new RecordFieldInfo(typeof(FacialType?), "facial_type",5, true),
                    new RecordFieldInfo(typeof(EmotionType?), "emotion_type",6, true),
                ],
                1567545068,
                () => new DramaActionShowActor(),
                1));
    }

    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            case 1: return this.Alignment;
            case 2: return this.ImageId;
            case 3: return this.Flip;
            case 4: return this.AppearanceType;
            case 5: return this.FacialType;
            case 6: return this.EmotionType;
            default:
                return null;
        }
    }

    /// <summary>
    /// Each enum is first cast to int (int? for the optional ones), and that integer is what
    /// becomes the Number. For example, an AppearanceType whose underlying value is 2 comes back as
    /// the Number for 2.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return (Number)this.Duration;
            case 1: return (Number)(int)this.Alignment;
            case 2: return (Number)this.ImageId;
            case 3: return (Number)this.Flip;
            case 4: return (Number)(int?)this.AppearanceType;
            case 5: return (Number)(int?)this.FacialType;
            case 6: return (Number)(int?)this.EmotionType;
            default:
                return default;
        }
    }

    /// <summary>
    /// Set(2, null) throws NullReferenceException because ImageId is a plain int, and Set(2, 2L)
    /// throws InvalidCastException because a boxed long does not unbox to int. The nullable
    /// positions 0 and 3 to 6 accept null.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.Alignment = (DramaAlignment)value; break;
            case 2: this.ImageId = (int)value; break;
            case 3: this.Flip = (bool?)value; break;
            case 4: this.AppearanceType = (DramaAppearanceType?)value; break;
            case 5: this.FacialType = (FacialType?)value; break;
            case 6: this.EmotionType = (EmotionType?)value; break;
        }
    }

    /// <summary>
    /// Reverses GetNumber: the Number is turned into int or int? and then cast to the field's type,
    /// so SetNumber(1, n) stores the alignment whose integer value is n's.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.Alignment = (DramaAlignment)(int)value; break;
            case 2: this.ImageId = (int)value; break;
            case 3: this.Flip = (bool?)value; break;
            case 4: this.AppearanceType = (DramaAppearanceType?)(int?)value; break;
            case 5: this.FacialType = (FacialType?)(int?)value; break;
            case 6: this.EmotionType = (EmotionType?)(int?)value; break;
        }
    }
}
