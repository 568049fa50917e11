/*
 * Describes a drama step that shows an arrow, with an optional await-tap flag and direction plus
 * DramaFocus and DramaMask objects. Its field table puts duration, await_tap, focus, direction and
 * mask at positions 0 to 4, and the Number accessors cover only the true-flagged positions 0, 1
 * and 3. As an IDependent<MasterRepository>, it keeps the repository it is given and hands it on
 * to its focus.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

public class DramaActionShowArrow : DramaAction, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
{
    public override DramaActionType Discriminator => DramaActionType.ShowArrow;
    public bool? AwaitTap { get; set; }
    public DramaFocus Focus { get; set; }
    public ArrowDirection? Direction { get; set; }
    public DramaMask Mask { get; set; }

    public DramaActionShowArrow()
    {
    }

    public DramaActionShowArrow(double? duration, bool? awaitTap, DramaFocus focus, ArrowDirection? direction, DramaMask mask)
    {
        base.Duration = duration;
        this.AwaitTap = awaitTap;
        this.Focus = focus;
        this.Direction = direction;
        this.Mask = mask;
    }

    static DramaActionShowArrow()
    {
        TypeRepository.Register(
            typeof(DramaActionShowArrow),
            new MergedChildTypeInfo(
                typeof(DramaActionShowArrow),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                    new RecordFieldInfo(typeof(bool?), "await_tap",1, true),
                    new RecordFieldInfo(typeof(DramaFocus), "focus",2, false),
                    new RecordFieldInfo(typeof(ArrowDirection?), "direction",3, true),
                    new RecordFieldInfo(typeof(DramaMask), "mask",4, false),
                ],
                996415147,
                () => new DramaActionShowArrow(),
                4));
    }

    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            case 1: return this.AwaitTap;
            case 2: return this.Focus;
            case 3: return this.Direction;
            case 4: return this.Mask;
            default:
                return null;
        }
    }

    /// <summary>
    /// Direction is cast to int? before the conversion to Number, matching SetNumber, which casts
    /// back through int? to ArrowDirection?.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return (Number)this.Duration;
            case 1: return (Number)this.AwaitTap;
            case 3: return (Number)(int?)this.Direction;
            default:
                return default;
        }
    }

    /// <summary>
    /// Focus and Mask are assigned as the same instances received. Null clears Duration, AwaitTap,
    /// Focus or Direction, and a boxed value of the wrong type at any index throws
    /// InvalidCastException.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.AwaitTap = (bool?)value; break;
            case 2: this.Focus = (DramaFocus)value; break;
            case 3: this.Direction = (ArrowDirection?)value; break;
            case 4: this.Mask = (DramaMask)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            case 1: this.AwaitTap = (bool?)value; break;
            case 3: this.Direction = (ArrowDirection?)(int?)value; break;
        }
    }

    /// <summary>
    /// Sets the inherited _masters first and then passes the repository to Focus, skipping that
    /// call when Focus is null.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        this._masters = repository;
        this.Focus?.SetRepository(repository);
    }
}
