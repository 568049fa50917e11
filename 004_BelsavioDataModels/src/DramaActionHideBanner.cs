/*
 * Models a drama action that hides a banner named by a string, plus the inherited duration. The
 * static constructor registers duration at index 0 and banner_name at index 1 with TypeRepository
 * and the New factory; Get and Set read and write those two fields through the same indices.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionHideBanner : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.HideBanner;
    public string BannerName { get; set; } = default(string);

    public DramaActionHideBanner()
    {
    }

    public DramaActionHideBanner(double? duration, string bannerName)
    {
      this.Duration = duration;
      this.BannerName = bannerName;
    }

    /// <summary>
    /// Copying shares the BannerName string with x, which has no side effects because strings are
    /// immutable.
    /// </summary>
    public DramaActionHideBanner(DramaActionHideBanner x):this(x.Duration, x.BannerName)
    {
    }
  }

  public partial class DramaActionHideBanner:IRecordAccessor
  {
    static DramaActionHideBanner()
    {
      TypeRepository.Register(typeof(DramaActionHideBanner), new MergedChildTypeInfo(typeof(DramaActionHideBanner), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(string), "banner_name", 1)
      }, -599896046, New, 28));
    }

    static DramaActionHideBanner New()
    {
      return new DramaActionHideBanner();
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.BannerName;
      }
      return null;
    }
    /// <summary>
    /// A non-string value at index 1 throws InvalidCastException; null is accepted and clears the
    /// name.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.BannerName = (string)value; break;
      }
    }
  }
}
