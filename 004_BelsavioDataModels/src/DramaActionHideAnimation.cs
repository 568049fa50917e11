/*
 * Models a drama action that hides an animation by its integer id, alongside the inherited
 * duration. The static constructor registers duration at index 0 and animation_id at index 1 with
 * TypeRepository and the New factory, and Get and Set map the same indices onto the properties.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionHideAnimation : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.HideAnimation;
    public int AnimationId { get; set; } = default(int);

    public DramaActionHideAnimation()
    {
    }

    public DramaActionHideAnimation(double? duration, int animationId)
    {
      this.Duration = duration;
      this.AnimationId = animationId;
    }

    public DramaActionHideAnimation(DramaActionHideAnimation x):this(x.Duration, x.AnimationId)
    {
    }
  }

  public partial class DramaActionHideAnimation:IRecordAccessor
  {
    static DramaActionHideAnimation()
    {
      TypeRepository.Register(typeof(DramaActionHideAnimation), new MergedChildTypeInfo(typeof(DramaActionHideAnimation), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(int), "animation_id", 1)
      }, -1175291815, New, 15));
    }

    static DramaActionHideAnimation New()
    {
      return new DramaActionHideAnimation();
    }

    /// <summary>
    /// Indices other than 0 and 1 fall out of the switch and return null.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.AnimationId;
      }
      return null;
    }
    /// <summary>
    /// Unboxing null at index 1 throws NullReferenceException because AnimationId is a non-nullable
    /// int, while index 0 accepts null.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.AnimationId = (int)value; break;
      }
    }
  }
}
