/*
 * Models a drama action that opens a shutter of a given ShutterType and Color, plus the inherited
 * duration. The static constructor registers duration, shutter_type and color at indices 0 to 2
 * with TypeRepository and the New factory. The IRecordAccessor switches map those same indices
 * onto the properties, so the registration and both switches must stay aligned.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionOpenShutter : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.OpenShutter;
    public ShutterType ShutterType { get; set; } = default(ShutterType);
    public Color Color { get; set; } = default(Color);

    public DramaActionOpenShutter()
    {
    }

    public DramaActionOpenShutter(double? duration, ShutterType shutterType, Color color)
    {
      this.Duration = duration;
      this.ShutterType = shutterType;
      // Deep-clones the colour, so the action and the caller do not share one Color instance; a
      // null colour leaves Color null.
      if(color != null) this.Color = color.DeepClone();
    }

    public DramaActionOpenShutter(DramaActionOpenShutter x):this(x.Duration, x.ShutterType, x.Color)
    {
    }
  }

  public partial class DramaActionOpenShutter:IRecordAccessor
  {
    static DramaActionOpenShutter()
    {
      TypeRepository.Register(typeof(DramaActionOpenShutter), new MergedChildTypeInfo(typeof(DramaActionOpenShutter), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(ShutterType), "shutter_type", 1)
        ,new RecordFieldInfo(typeof(Color), "color", 2)
      }, 2129400767, New, 12));
    }

    static DramaActionOpenShutter New()
    {
      return new DramaActionOpenShutter();
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.ShutterType;
      case 2: return this.Color;
      default: return null;
      }
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.ShutterType = (ShutterType)value; break;
      // Stores the supplied Color as it is, without the clone the constructor makes.
      case 2: this.Color = (Color)value; break;
      }
    }
  }
}
