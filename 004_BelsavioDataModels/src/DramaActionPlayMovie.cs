/*
 * Models a drama action that plays a movie by name and records whether it is horizontal, plus the
 * inherited duration. The static constructor registers duration, movie_name and is_horizontal at
 * indices 0 to 2 with TypeRepository and the New factory, and Get and Set map the same indices to
 * the properties.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionPlayMovie : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.PlayMovie;
    public string MovieName { get; set; } = default(string);
    /// <summary>
    /// A non-nullable bool, so it stays false when a record never sets it.
    /// </summary>
    public bool IsHorizontal { get; set; } = default(bool);

    public DramaActionPlayMovie()
    {
    }

    public DramaActionPlayMovie(double? duration, string movieName, bool isHorizontal)
    {
      this.Duration = duration;
      this.MovieName = movieName;
      this.IsHorizontal = isHorizontal;
    }

    public DramaActionPlayMovie(DramaActionPlayMovie x):this(x.Duration, x.MovieName, x.IsHorizontal)
    {
    }
  }

  public partial class DramaActionPlayMovie:IRecordAccessor
  {
    static DramaActionPlayMovie()
    {
      TypeRepository.Register(typeof(DramaActionPlayMovie), new MergedChildTypeInfo(typeof(DramaActionPlayMovie), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(string), "movie_name", 1)
        ,new RecordFieldInfo(typeof(bool), "is_horizontal", 2)
      }, 976515260, New, 23));
    }

    static DramaActionPlayMovie New()
    {
      return new DramaActionPlayMovie();
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.MovieName;
      case 2: return this.IsHorizontal;
      default: return null;
      }
    }
    /// <summary>
    /// At index 2 a null value throws NullReferenceException on unboxing, since IsHorizontal cannot
    /// hold null.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      case 1: this.MovieName = (string)value; break;
      case 2: this.IsHorizontal = (bool)value; break;
      }
    }
  }
}
