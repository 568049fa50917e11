/*
 * Represents a drama step that carries no data of its own beyond the inherited Duration, so its
 * registered field table and all four accessors handle position 0 alone. Its Discriminator value
 * is what tells it apart from the other DramaAction subclasses.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Reflection;

public class DramaActionReviewApplication : DramaAction, IRecordAccessor, IRecordNumberAccessor
{
    public override DramaActionType Discriminator => DramaActionType.ReviewApplication;

    public DramaActionReviewApplication()
    {
    }

    /// <summary>
    /// Sets only the inherited Duration; null is allowed since the field is double?.
    /// </summary>
    public DramaActionReviewApplication(double? duration)
    {
        base.Duration = duration;
    }

    static DramaActionReviewApplication()
    {
        TypeRepository.Register(
            typeof(DramaActionReviewApplication),
            new MergedChildTypeInfo(
                typeof(DramaActionReviewApplication),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                ],
                -1359652761,
                () => new DramaActionReviewApplication(),
                25));
    }

    /// <summary>
    /// Any index other than 0 returns null here and default(Number) in GetNumber, and it is ignored
    /// by both setters.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            default:
                return null;
        }
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return (Number)this.Duration;
            default:
                return default;
        }
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
        }
    }
}
