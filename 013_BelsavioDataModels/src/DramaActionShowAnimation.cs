/*
 * Represents a drama step that plays an animation, given by an animation id plus an optional
 * layer, a Position, an optional scale and a trigger string. The registered table lists six
 * positions. The two non-numeric ones, position at 3 and trigger at 5, are flagged false and are
 * exactly the ones GetNumber and SetNumber skip. The parameterless constructor is the one the
 * registered factory lambda calls.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Reflection;

public class DramaActionShowAnimation : DramaAction, IRecordAccessor, IRecordNumberAccessor
{
    public override DramaActionType Discriminator => DramaActionType.ShowAnimation;
    public int AnimationId { get; set; }
    public int? Layer { get; set; }
    public DataModels.Position Position { get; set; }
    public double? Scale { get; set; }
    public string Trigger { get; set; }

    public DramaActionShowAnimation()
    {
    }

    public DramaActionShowAnimation(double? duration, int animationId, int? layer, DataModels.Position position, double? scale, string trigger)
    {
        base.Duration = duration;
        this.AnimationId = animationId;
        this.Layer = layer;
        this.Position = position;
        this.Scale = scale;
        this.Trigger = trigger;
    }

    static DramaActionShowAnimation()
    {
        TypeRepository.Register(
            typeof(DramaActionShowAnimation),
            new MergedChildTypeInfo(
                typeof(DramaActionShowAnimation),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                    new RecordFieldInfo(typeof(int), "animation_id",1, true),
                    new RecordFieldInfo(typeof(int?), "layer",2, true),
                    new RecordFieldInfo(typeof(DataModels.Position), "position",3, false),
                    new RecordFieldInfo(typeof(double?), "scale",4, true),
                    new RecordFieldInfo(typeof(string), "trigger",5, false),
                ],
                524312369,
                () => new DramaActionShowAnimation(),
                13));
    }

    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            case 1: return this.AnimationId;
            case 2: return this.Layer;
            case 3: return this.Position;
            case 4: return this.Scale;
            case 5: return this.Trigger;
            default:
                return null;
        }
    }

    /// <summary>
    /// Serves positions 0, 1, 2 and 4; AnimationId is a plain int, while Layer and Scale are
    /// nullable. Positions 3, 5 and any unknown index return default(Number).
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return (Number)this.Duration;
            case 1: return (Number)this.AnimationId;
            case 2: return (Number)this.Layer;
            case 4: return (Number)this.Scale;
            default:
                return default;
        }
    }

    /// <summary>
    /// Set(1, null) throws NullReferenceException because AnimationId is a plain int, whereas
    /// Set(2, null) and Set(5, null) simply clear Layer and Trigger. A wrongly typed boxed value at
    /// any index throws InvalidCastException.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.AnimationId = (int)value; break;
            case 2: this.Layer = (int?)value; break;
            case 3: this.Position = (DataModels.Position)value; break;
            case 4: this.Scale = (double?)value; break;
            case 5: this.Trigger = (string)value; break;
        }
    }

    /// <summary>
    /// Positions 3 and 5 and any unknown index are ignored, so SetNumber can never change Position
    /// or Trigger.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.AnimationId = (int)value; break;
            case 2: this.Layer = (int?)value; break;
            case 4: this.Scale = (double?)value; break;
        }
    }
}
