/*
 * Models a drama action that opens a URL, keeping one address for iOS and one for Android beside
 * the inherited duration. The static constructor registers duration, ios_url and android_url at
 * indices 0 to 2 with TypeRepository and the New factory, while Get and Set address the same
 * indices.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionOpenUrl : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.OpenUrl;
    public string IosUrl { get; set; } = default(string);
    public string AndroidUrl { get; set; } = default(string);

    public DramaActionOpenUrl()
    {
    }

    public DramaActionOpenUrl(double? duration, string iosUrl, string androidUrl)
    {
      this.Duration = duration;
      this.IosUrl = iosUrl;
      this.AndroidUrl = androidUrl;
    }

    /// <summary>
    /// Both URL strings are shared with x; either may be null, and nothing here checks their
    /// contents.
    /// </summary>
    public DramaActionOpenUrl(DramaActionOpenUrl x):this(x.Duration, x.IosUrl, x.AndroidUrl)
    {
    }
  }

  public partial class DramaActionOpenUrl:IRecordAccessor
  {
    static DramaActionOpenUrl()
    {
      TypeRepository.Register(typeof(DramaActionOpenUrl), new MergedChildTypeInfo(typeof(DramaActionOpenUrl), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(string), "ios_url", 1)
        ,new RecordFieldInfo(typeof(string), "android_url", 2)
      }, -1101232593, New, 24));
    }

    static DramaActionOpenUrl New()
    {
      return new DramaActionOpenUrl();
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.IosUrl;
      case 2: return this.AndroidUrl;
      default: return null;
      }
    }
    /// <summary>
    /// Index 1 is the iOS address and index 2 the Android one; swapping them in either switch would
    /// swap the platforms.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.IosUrl = (string)value; break;
      case 2: this.AndroidUrl = (string)value; break;
      }
    }
  }
}
