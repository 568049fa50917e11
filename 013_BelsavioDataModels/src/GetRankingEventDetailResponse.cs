/*
 * Wraps one RankingEventDetail as an indexed record for the generic serializer and passes sync and
 * master repositories down to it. Field 0 is read and written only as an object, and the Number
 * accessors treat it as absent. The two SetRepository methods are independent entry points, and
 * each forwards to the detail only when one is set.
 */
namespace Belsavio.DataModels {
  public struct GetRankingEventDetailResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
  {
    public global::Belsavio.DataModels.RankingEventDetail Detail { get; set; }
    public GetRankingEventDetailResponse(global::Belsavio.DataModels.RankingEventDetail detail)
    {
      Detail = detail;
    }
    static GetRankingEventDetailResponse()
    {
      // Field 0, wire name "detail", is registered with its flag false, the same case the Number
      // accessors leave unhandled. The factory lambda yields a default response with no detail
      // assigned.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventDetailResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventDetailResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.RankingEventDetail), "detail", 0, false)}, -1776003788, () => default(GetRankingEventDetailResponse), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
        case 0: return Detail;
      }
      return null;
    }
    global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
        case 0: return default(global::GeneratedCommon.Serialization.Number);
      }
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
        // A value of another type makes the cast throw, and any index other than 0 is ignored
        // without error. Because this struct is reached here only through the interface, the write
        // lands on the boxed copy the caller holds, not on an unboxed original.
        case 0: Detail = (global::Belsavio.DataModels.RankingEventDetail)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      }
    }
    void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
    {
      // The null check lets a default response, which has no detail, accept a repository without
      // doing anything.
      if (Detail != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncRepository>(Detail, repository);
    }
    void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
    {
      if (Detail != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.MasterRepository>(Detail, repository);
    }
  }
}
