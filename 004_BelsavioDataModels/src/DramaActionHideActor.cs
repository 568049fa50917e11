/*
 * Describes a drama action that hides an actor, carrying an alignment and an optional appearance
 * type beside the inherited duration. A static constructor registers the type's three fields with
 * TypeRepository, by name and index, together with the New factory. The explicit IRecordAccessor
 * methods read and write those same fields by index, so the numbers in the registration and in
 * both switches must stay in step.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionHideActor : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.HideActor;
    public DramaAlignment Alignment { get; set; } = default(DramaAlignment);
    public DramaAppearanceType? AppearanceType { get; set; } = default(DramaAppearanceType?);

    public DramaActionHideActor()
    {
    }

    public DramaActionHideActor(double? duration, DramaAlignment alignment, DramaAppearanceType? appearanceType)
    {
      this.Duration = duration;
      this.Alignment = alignment;
      this.AppearanceType = appearanceType;
    }

    /// <summary>
    /// Copy constructor sends x's three values through the field constructor, so any logic added
    /// there also applies to copies.
    /// </summary>
    public DramaActionHideActor(DramaActionHideActor x):this(x.Duration, x.Alignment, x.AppearanceType)
    {
    }
  }

  public partial class DramaActionHideActor:IRecordAccessor
  {
    static DramaActionHideActor()
    {
      TypeRepository.Register(typeof(DramaActionHideActor), new MergedChildTypeInfo(typeof(DramaActionHideActor), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(DramaAlignment), "alignment", 1)
        ,new RecordFieldInfo(typeof(DramaAppearanceType?), "appearance_type", 2)
      }, 1972536567, New, 2));
    }

    static DramaActionHideActor New()
    {
      return new DramaActionHideActor();
    }

    /// <summary>
    /// Returns the field boxed; an index outside 0–2 yields null, the same result as an unset
    /// AppearanceType.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.Alignment;
      case 2: return this.AppearanceType;
      default: return null;
      }
    }
    /// <summary>
    /// Casts value to the field's type, so a value of another type throws InvalidCastException; an
    /// unknown index is ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.Alignment = (DramaAlignment)value; break;
      case 2: this.AppearanceType = (DramaAppearanceType?)value; break;
      }
    }
  }
}
