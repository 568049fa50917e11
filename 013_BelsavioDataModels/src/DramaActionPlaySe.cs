/*
 * Models a sound-effect step of a drama with the same shape as the background-music step:
 * duration, wait, a name, loop count and volume at table positions 0 to 4. The static constructor
 * hands the registry the field table and a factory for empty instances. The explicit interface
 * methods read and write fields by those positions. SeName at position 2 is a string and the only
 * entry flagged false, which is why position 2 is skipped by GetNumber and SetNumber.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Reflection;

public class DramaActionPlaySe : DramaAction, IRecordAccessor, IRecordNumberAccessor
{
    public override DramaActionType Discriminator => DramaActionType.PlaySe;
    public double? WaitSeconds { get; set; }
    public string SeName { get; set; }
    public int? LoopCount { get; set; }
    public double? Volume { get; set; }

    public DramaActionPlaySe()
    {
    }

    public DramaActionPlaySe(double? duration, double? waitSeconds, string seName, int? loopCount, double? volume)
    {
        base.Duration = duration;
        this.WaitSeconds = waitSeconds;
        this.SeName = seName;
        this.LoopCount = loopCount;
        this.Volume = volume;
    }

    /// <summary>
    /// The C# runtime runs this once, before the first instance is made or a static member is used,
    /// so no registration exists for this type until then.
    /// </summary>
    static DramaActionPlaySe()
    {
        TypeRepository.Register(
            typeof(DramaActionPlaySe),
            new MergedChildTypeInfo(
                typeof(DramaActionPlaySe),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                    new RecordFieldInfo(typeof(double?), "wait_seconds",1, true),
                    new RecordFieldInfo(typeof(string), "se_name",2, false),
                    new RecordFieldInfo(typeof(int?), "loop_count",3, true),
                    new RecordFieldInfo(typeof(double?), "volume",4, true),
                ],
                241992290,
                () => new DramaActionPlaySe(),
                17));
    }

    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            case 1: return this.WaitSeconds;
            case 2: return this.SeName;
            case 3: return this.LoopCount;
            case 4: return this.Volume;
            default:
                return null;
        }
    }

    /// <summary>
    /// Serves only the numeric positions 0, 1, 3 and 4. Index 2 and any unknown index fall through
    /// to default(Number) rather than failing.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return (Number)this.Duration;
            case 1: return (Number)this.WaitSeconds;
            case 3: return (Number)this.LoopCount;
            case 4: return (Number)this.Volume;
            default:
                return default;
        }
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.WaitSeconds = (double?)value; break;
            case 2: this.SeName = (string)value; break;
            case 3: this.LoopCount = (int?)value; break;
            case 4: this.Volume = (double?)value; break;
        }
    }

    /// <summary>
    /// Index 2 and unknown indexes are ignored, so a Number sent to the name position changes
    /// nothing.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.WaitSeconds = (double?)value; break;
            case 3: this.LoopCount = (int?)value; break;
            case 4: this.Volume = (double?)value; break;
        }
    }
}
