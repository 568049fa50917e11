/*
 * Models a drama action that plays background music, with a track name, an optional wait, loop
 * count and volume, and the inherited duration. The static constructor registers all five fields
 * at indices 0 to 4 with TypeRepository and the New factory, and the IRecordAccessor switches use
 * the same numbering. Each of the four fields declared here can hold null, so a record can leave
 * any of them unset.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionPlayBgm : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.PlayBgm;
    public double? WaitSeconds { get; set; } = default(double?);
    public string BgmName { get; set; } = default(string);
    public int? LoopCount { get; set; } = default(int?);
    public double? Volume { get; set; } = default(double?);

    public DramaActionPlayBgm()
    {
    }

    public DramaActionPlayBgm(double? duration, double? waitSeconds, string bgmName, int? loopCount, double? volume)
    {
      this.Duration = duration;
      this.WaitSeconds = waitSeconds;
      this.BgmName = bgmName;
      this.LoopCount = loopCount;
      this.Volume = volume;
    }

    /// <summary>
    /// The copy takes all five values from x; the only reference among them is the immutable
    /// BgmName string.
    /// </summary>
    public DramaActionPlayBgm(DramaActionPlayBgm x):this(x.Duration, x.WaitSeconds, x.BgmName, x.LoopCount, x.Volume)
    {
    }
  }

  public partial class DramaActionPlayBgm:IRecordAccessor
  {
    static DramaActionPlayBgm()
    {
      TypeRepository.Register(typeof(DramaActionPlayBgm), new MergedChildTypeInfo(typeof(DramaActionPlayBgm), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(double?), "wait_seconds", 1)
        ,new RecordFieldInfo(typeof(string), "bgm_name", 2)
        ,new RecordFieldInfo(typeof(int?), "loop_count", 3)
        ,new RecordFieldInfo(typeof(double?), "volume", 4)
      }, 1619058560, New, 16));
    }

    static DramaActionPlayBgm New()
    {
      return new DramaActionPlayBgm();
    }

    /// <summary>
    /// Returns the value boxed; a null nullable comes back as a plain null, as does any index
    /// outside 0–4.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.WaitSeconds;
      case 2: return this.BgmName;
      case 3: return this.LoopCount;
      case 4: return this.Volume;
      default: return null;
      }
    }
    /// <summary>
    /// Boxed int and double values unbox into the nullable properties, and null clears them; a
    /// boxed value of another numeric type, such as a float for Volume, throws
    /// InvalidCastException.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.WaitSeconds = (double?)value; break;
      case 2: this.BgmName = (string)value; break;
      case 3: this.LoopCount = (int?)value; break;
      case 4: this.Volume = (double?)value; break;
      }
    }
  }
}
