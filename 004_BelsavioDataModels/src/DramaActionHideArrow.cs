/*
 * Models a drama action that hides an arrow identified by a DramaFocus, plus the inherited
 * duration. Registration in the static constructor pairs duration (index 0) and focus (index 1)
 * with the New factory, and the IRecordAccessor switches use the same indices.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionHideArrow : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.HideArrow;
    public DramaFocus Focus { get; set; } = default(DramaFocus);

    public DramaActionHideArrow()
    {
    }

    public DramaActionHideArrow(double? duration, DramaFocus focus)
    {
      this.Duration = duration;
      // Stores a deep clone, so the new action does not share the caller's focus object; a null
      // focus leaves Focus null.
      if(focus != null) this.Focus = focus.DeepClone();
    }

    public DramaActionHideArrow(DramaActionHideArrow x):this(x.Duration, x.Focus)
    {
    }
  }

  public partial class DramaActionHideArrow:IRecordAccessor
  {
    static DramaActionHideArrow()
    {
      TypeRepository.Register(typeof(DramaActionHideArrow), new MergedChildTypeInfo(typeof(DramaActionHideArrow), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(DramaFocus), "focus", 1)
      }, 1415684849, New, 5));
    }

    static DramaActionHideArrow New()
    {
      return new DramaActionHideArrow();
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.Focus;
      }
      return null;
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      // Unlike the constructor, Set stores the given focus reference without cloning it.
      case 1: this.Focus = (DramaFocus)value; break;
      }
    }
  }
}
