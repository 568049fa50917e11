/*
 * Request record with one nullable int field "memorial_title_id" at index 0, registered with
 * TypeRepository and accessed by index through IRecordAccessor.
 */
namespace Belsavio.DataModels
{
  using GeneratedCommon.Reflection;

  public class UpdateUserMemorialTitleRequest
    : IRecordAccessor
  {


    public int? MemorialTitleId {get; set;}

    public UpdateUserMemorialTitleRequest() {}

    public UpdateUserMemorialTitleRequest(int? memorialTitleId)
    {
      MemorialTitleId = memorialTitleId;
    }

    public UpdateUserMemorialTitleRequest(UpdateUserMemorialTitleRequest x) : this(x.MemorialTitleId) {}

    static UpdateUserMemorialTitleRequest()
    {
      GeneratedCommon.Reflection.TypeRepository.Register(
          typeof(UpdateUserMemorialTitleRequest)
        , new GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(UpdateUserMemorialTitleRequest)
          , new []
            {
              new RecordFieldInfo(typeof(int?), "memorial_title_id", 0)
            }
          , 1707056376, New
          ));
    }

    static private UpdateUserMemorialTitleRequest New() => new UpdateUserMemorialTitleRequest();

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        // A null MemorialTitleId returns null, the same result as an unknown index, so the return
        // value alone cannot tell the two apart.
        case 0: return MemorialTitleId;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        // Casting to int? accepts null, which clears the id, as well as a boxed int; any other
        // type throws InvalidCastException.
        case 0: MemorialTitleId = (int?)value; break;
      }
    }
  }
}
