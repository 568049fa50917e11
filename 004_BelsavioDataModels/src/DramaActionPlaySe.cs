/*
 * Models a drama action that plays a sound effect, shaped like DramaActionPlayBgm: an effect name,
 * an optional wait, loop count and volume, and the inherited duration. The static constructor
 * registers the five fields at indices 0 to 4 with TypeRepository and the New factory, and the
 * IRecordAccessor switches read and write them by that index.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionPlaySe : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.PlaySe;
    public double? WaitSeconds { get; set; } = default(double?);
    public string SeName { get; set; } = default(string);
    public int? LoopCount { get; set; } = default(int?);
    public double? Volume { get; set; } = default(double?);

    public DramaActionPlaySe()
    {
    }

    public DramaActionPlaySe(double? duration, double? waitSeconds, string seName, int? loopCount, double? volume)
    {
      this.Duration = duration;
      this.WaitSeconds = waitSeconds;
      this.SeName = seName;
      this.LoopCount = loopCount;
      this.Volume = volume;
    }

    /// <summary>
    /// Copies all five values from x; SeName is a shared immutable string and the rest are values.
    /// </summary>
    public DramaActionPlaySe(DramaActionPlaySe x):this(x.Duration, x.WaitSeconds, x.SeName, x.LoopCount, x.Volume)
    {
    }
  }

  public partial class DramaActionPlaySe:IRecordAccessor
  {
    static DramaActionPlaySe()
    {
      TypeRepository.Register(typeof(DramaActionPlaySe), new MergedChildTypeInfo(typeof(DramaActionPlaySe), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(double?), "wait_seconds", 1)
        ,new RecordFieldInfo(typeof(string), "se_name", 2)
        ,new RecordFieldInfo(typeof(int?), "loop_count", 3)
        ,new RecordFieldInfo(typeof(double?), "volume", 4)
      }, 344485831, New, 17));
    }

    static DramaActionPlaySe New()
    {
      return new DramaActionPlaySe();
    }

    /// <summary>
    /// Indices outside 0–4 return null, which callers cannot tell apart from an unset field.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.WaitSeconds;
      case 2: return this.SeName;
      case 3: return this.LoopCount;
      case 4: return this.Volume;
      default: return null;
      }
    }
    /// <summary>
    /// A null value clears any of the five fields; a boxed value of the wrong type, such as a long
    /// for LoopCount, throws InvalidCastException; unknown indices are ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.WaitSeconds = (double?)value; break;
      case 2: this.SeName = (string)value; break;
      case 3: this.LoopCount = (int?)value; break;
      case 4: this.Volume = (double?)value; break;
      }
    }
  }
}
