/*
 * Request record with a single int field "id" at index 0, registered with TypeRepository and read
 * or written by index through IRecordAccessor.
 */
namespace Belsavio.DataModels
{
  using GeneratedCommon.Reflection;

  public class UpdateUserIconRequest
    : IRecordAccessor
  {


    public int Id {get; set;}

    public UpdateUserIconRequest() {}

    public UpdateUserIconRequest(int id)
    {
      Id = id;
    }

    public UpdateUserIconRequest(UpdateUserIconRequest x) : this(x.Id) {}

    static UpdateUserIconRequest()
    {
      GeneratedCommon.Reflection.TypeRepository.Register(
          typeof(UpdateUserIconRequest)
        , new GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(UpdateUserIconRequest)
          , new []
            {
              new RecordFieldInfo(typeof(int), "id", 0)
            }
          , 1507674505, New
          ));
    }

    static private UpdateUserIconRequest New() => new UpdateUserIconRequest();

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        // Returns the int boxed; any index other than 0 gets null instead.
        case 0: return Id;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        // Unboxing needs a boxed int: null throws NullReferenceException and any other type throws
        // InvalidCastException.
        case 0: Id = (int)value; break;
      }
    }
  }
}
