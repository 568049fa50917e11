/*
 * Models a drama action that shows an actor: its alignment and image id, an optional flip, and
 * optional appearance, facial and emotion types, plus the inherited duration. The static
 * constructor registers all seven fields at indices 0 to 6 with TypeRepository and the New
 * factory, and the IRecordAccessor switches map the same indices onto the properties. Alignment
 * and AppearanceType use the same types as in DramaActionHideActor, but appearance_type sits at
 * index 2 there and at index 4 here.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionShowActor : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.ShowActor;
    public DramaAlignment Alignment { get; set; } = default(DramaAlignment);
    /// <summary>
    /// Non-nullable, so an unset image id reads as 0 rather than null.
    /// </summary>
    public int ImageId { get; set; } = default(int);
    public bool? Flip { get; set; } = default(bool?);
    public DramaAppearanceType? AppearanceType { get; set; } = default(DramaAppearanceType?);
    public FacialType? FacialType { get; set; } = default(FacialType?);
    public EmotionType? EmotionType { get; set; } = default(EmotionType?);

    public DramaActionShowActor()
    {
    }

    public DramaActionShowActor(double? duration, DramaAlignment alignment, int imageId, bool? flip, DramaAppearanceType? appearanceType, FacialType? facialType, EmotionType? emotionType)
    {
      this.Duration = duration;
      this.Alignment = alignment;
      this.ImageId = imageId;
      this.Flip = flip;
      this.AppearanceType = appearanceType;
      this.FacialType = facialType;
      this.EmotionType = emotionType;
    }

    /// <summary>
    /// Copy constructor passes all seven values of x through the field constructor in registration
    /// order.
    /// </summary>
    public DramaActionShowActor(DramaActionShowActor x):this(x.Duration, x.Alignment, x.ImageId, x.Flip, x.AppearanceType, x.FacialType, x.EmotionType)
    {
    }
  }

  public partial class DramaActionShowActor:IRecordAccessor
  {
    static DramaActionShowActor()
    {
      TypeRepository.Register(typeof(DramaActionShowActor), new MergedChildTypeInfo(typeof(DramaActionShowActor), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(DramaAlignment), "alignment", 1)
        ,new RecordFieldInfo(typeof(int), "image_id", 2)
        ,new RecordFieldInfo(typeof(bool?), "flip", 3)
        ,new RecordFieldInfo(typeof(DramaAppearanceType?), "appearance_type", 4)
        ,new RecordFieldInfo(typeof(FacialType?), "facial_type", 5)
        ,new RecordFieldInfo(typeof(EmotionType?), "emotion_type", 6)
      }, 1677138747, New, 1));
    }

    static DramaActionShowActor New()
    {
      return new DramaActionShowActor();
    }

    /// <summary>
    /// Indices outside 0–6 return null; for indices 3 to 6, a null result can also mean the field
    /// is unset.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.Alignment;
      case 2: return this.ImageId;
      case 3: return this.Flip;
      case 4: return this.AppearanceType;
      case 5: return this.FacialType;
      case 6: return this.EmotionType;
      default: return null;
      }
    }
    /// <summary>
    /// Index 2 rejects null with a NullReferenceException because ImageId is a plain int; the
    /// nullable fields at indices 3 to 6 accept null, which clears them.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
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
  }
}
