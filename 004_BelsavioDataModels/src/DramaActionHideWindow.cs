/*
 * Models a drama action that hides a window and carries nothing but the inherited duration. Its
 * static constructor registers that single field at index 0 with TypeRepository and the New
 * factory, and the IRecordAccessor methods expose only that index.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionHideWindow : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.HideWindow;

    public DramaActionHideWindow()
    {
    }

    public DramaActionHideWindow(double? duration)
    {
      this.Duration = duration;
    }

    public DramaActionHideWindow(DramaActionHideWindow x):this(x.Duration)
    {
    }
  }

  public partial class DramaActionHideWindow:IRecordAccessor
  {
    static DramaActionHideWindow()
    {
      TypeRepository.Register(typeof(DramaActionHideWindow), new MergedChildTypeInfo(typeof(DramaActionHideWindow), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
      }, 2010234458, New, 8));
    }

    static DramaActionHideWindow New()
    {
      return new DramaActionHideWindow();
    }

    /// <summary>
    /// Any index other than 0 returns null.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      }
      return null;
    }
    /// <summary>
    /// Any index other than 0 is ignored; a null value clears Duration.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      }
    }
  }
}
