/*
 * Wraps one RankingEventPlan as an indexed record for the generic serializer and passes only a
 * master repository down to it. Field 0 is handled as an object, and the Number accessors never
 * touch it.
 */
namespace Belsavio.DataModels {
  public struct GetRankingEventPlanResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
  {
    public global::Belsavio.DataModels.RankingEventPlan Detail { get; set; }
    public GetRankingEventPlanResponse(global::Belsavio.DataModels.RankingEventPlan detail)
    {
      Detail = detail;
    }
    static GetRankingEventPlanResponse()
    {
      // The single field, wire name "detail", is flagged false. For that case GetNumber returns
      // the default Number and SetNumber does nothing.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventPlanResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventPlanResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.RankingEventPlan), "detail", 0, false)}, -608229964, () => default(GetRankingEventPlanResponse), null));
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
        // Index 0 returns the same default as an unknown index, since the plan has no numeric
        // form.
        case 0: return default(global::GeneratedCommon.Serialization.Number);
      }
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
        case 0: Detail = (global::Belsavio.DataModels.RankingEventPlan)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      }
    }
    /// <summary>
    /// This struct implements IDependent only for MasterRepository, so a sync repository is never
    /// forwarded to the plan. A null Detail skips the call.
    /// </summary>
    void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
    {
      if (Detail != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.MasterRepository>(Detail, repository);
    }
  }
}
