/*
 * Holds one background-music step of a drama as a DramaAction subclass and exposes its five fields
 * to a generic serialization layer by position. The static constructor registers a field table
 * whose positions 0 to 4 are the same numbers used as case labels in the four explicit accessor
 * methods, so the table, Get/Set and GetNumber/SetNumber have to be changed together. BgmName, the
 * string at position 2 and the only entry flagged false, is the one field the Number accessors
 * skip.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Reflection;

public class DramaActionPlayBgm : DramaAction, IRecordAccessor, IRecordNumberAccessor
{
    public override DramaActionType Discriminator => DramaActionType.PlayBgm;
    public double? WaitSeconds { get; set; }
    public string BgmName { get; set; }
    public int? LoopCount { get; set; }
    public double? Volume { get; set; }

    public DramaActionPlayBgm()
    {
    }

    public DramaActionPlayBgm(double? duration, double? waitSeconds, string bgmName, int? loopCount, double? volume)
    {
        base.Duration = duration;
        this.WaitSeconds = waitSeconds;
        this.BgmName = bgmName;
        this.LoopCount = loopCount;
        this.Volume = volume;
    }

    /// <summary>
    /// The runtime runs this once, when it first initializes the type, so the registration exists
    /// only after something has touched this class. The lambda gives the registry a way to build
    /// empty instances through the parameterless constructor.
    /// </summary>
    static DramaActionPlayBgm()
    {
        TypeRepository.Register(
            typeof(DramaActionPlayBgm),
            new MergedChildTypeInfo(
                typeof(DramaActionPlayBgm),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                    new RecordFieldInfo(typeof(double?), "wait_seconds",1, true),
                    new RecordFieldInfo(typeof(string), "bgm_name",2, false),
                    new RecordFieldInfo(typeof(int?), "loop_count",3, true),
                    new RecordFieldInfo(typeof(double?), "volume",4, true),
                ],
                -395774096,
                () => new DramaActionPlayBgm(),
                16));
    }

    /// <summary>
    /// Returns the field at a table position, boxed. A null nullable boxes to null, and an unknown
    /// index such as 5 also yields null, so a caller cannot tell the two apart.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            case 1: return this.WaitSeconds;
            case 2: return this.BgmName;
            case 3: return this.LoopCount;
            case 4: return this.Volume;
            default:
                return null;
        }
    }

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

    /// <summary>
    /// Unboxing must match the exact type: Set(3, 2) stores LoopCount 2 and Set(3, null) clears it,
    /// but a boxed long at 3 throws InvalidCastException. Unknown indexes are silently ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.WaitSeconds = (double?)value; break;
            case 2: this.BgmName = (string)value; break;
            case 3: this.LoopCount = (int?)value; break;
            case 4: this.Volume = (double?)value; break;
        }
    }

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
