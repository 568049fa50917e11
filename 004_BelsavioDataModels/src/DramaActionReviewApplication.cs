/*
 * Models a drama action of the ReviewApplication kind that carries no data beyond the inherited
 * duration. The static constructor registers that one field at index 0 with TypeRepository and the
 * New factory, and the IRecordAccessor methods handle only that index.
 */
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionReviewApplication : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.ReviewApplication;

    public DramaActionReviewApplication()
    {
    }

    public DramaActionReviewApplication(double? duration)
    {
      this.Duration = duration;
    }

    public DramaActionReviewApplication(DramaActionReviewApplication x):this(x.Duration)
    {
    }
  }

  public partial class DramaActionReviewApplication:IRecordAccessor
  {
    static DramaActionReviewApplication()
    {
      TypeRepository.Register(typeof(DramaActionReviewApplication), new MergedChildTypeInfo(typeof(DramaActionReviewApplication), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
      }, 300371987, New, 25));
    }

    /// <summary>
    /// Factory passed to TypeRepository, so the registry can create an instance through the
    /// parameterless constructor.
    /// </summary>
    static DramaActionReviewApplication New()
    {
      return new DramaActionReviewApplication();
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      }
      return null;
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      }
    }
  }
}
