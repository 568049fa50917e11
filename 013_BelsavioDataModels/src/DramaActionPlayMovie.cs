/*
 * Describes a movie-playback step of a drama and lets the serialization layer read and write its
 * three fields by position. The positions in the registered table (0 duration, 1 movie_name, 2
 * is_horizontal) are the case labels of every accessor, and only the true-flagged positions 0 and
 * 2 appear in the Number accessors.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Reflection;

public class DramaActionPlayMovie : DramaAction, IRecordAccessor, IRecordNumberAccessor
{
    public override DramaActionType Discriminator => DramaActionType.PlayMovie;
    public string MovieName { get; set; }
    public bool IsHorizontal { get; set; }

    public DramaActionPlayMovie()
    {
    }

    /// <summary>
    /// Duration is declared on DramaAction, hence the base. prefix.
    /// </summary>
    public DramaActionPlayMovie(double? duration, string movieName, bool isHorizontal)
    {
        base.Duration = duration;
        this.MovieName = movieName;
        this.IsHorizontal = isHorizontal;
    }

    static DramaActionPlayMovie()
    {
        TypeRepository.Register(
            typeof(DramaActionPlayMovie),
            new MergedChildTypeInfo(
                typeof(DramaActionPlayMovie),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                    new RecordFieldInfo(typeof(string), "movie_name",1, false),
                    new RecordFieldInfo(typeof(bool), "is_horizontal",2, true),
                ],
                -888447635,
                () => new DramaActionPlayMovie(),
                23));
    }

    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            case 1: return this.MovieName;
            // IsHorizontal is a plain bool, so index 2 always returns a boxed bool and never null,
            // unlike the nullable position 0.
            case 2: return this.IsHorizontal;
            default:
                return null;
        }
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return (Number)this.Duration;
            case 2: return (Number)this.IsHorizontal;
            default:
                return default;
        }
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.MovieName = (string)value; break;
            // Unboxing null to bool throws NullReferenceException, so Set(2, null) fails while
            // Set(1, null) just clears MovieName.
            case 2: this.IsHorizontal = (bool)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 2: this.IsHorizontal = (bool)value; break;
        }
    }
}
