/*
 * Returns an array of RankingOutline entries as a one-field record and forwards both sync and
 * master repositories to that array. The field has no numeric form, so the Number accessors treat
 * index 0 like an unknown index.
 */
namespace Belsavio.DataModels {
  public struct GetRankingOutlinesResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
  {
    public global::Belsavio.DataModels.RankingOutline[] Outlines { get; set; }
    public GetRankingOutlinesResponse(global::Belsavio.DataModels.RankingOutline[] outlines)
    {
      Outlines = outlines;
    }
    static GetRankingOutlinesResponse()
    {
      // Wire name "outlines" at index 0 with flag false; the factory gives a response whose array
      // is unset.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingOutlinesResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingOutlinesResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.RankingOutline[]), "outlines", 0, false)}, 605979547, () => default(GetRankingOutlinesResponse), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
        // Returns the array reference itself, not a copy, so a caller editing it changes the
        // response's contents.
        case 0: return Outlines;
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
        // A null value sets Outlines to null, which the SetRepository methods then skip; a value
        // of another type throws InvalidCastException.
        case 0: Outlines = (global::Belsavio.DataModels.RankingOutline[])value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      }
    }
    void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
    {
      // Only the array as a whole is null-checked here; its elements are handed to
      // DependentExtensions without being checked.
      if (Outlines != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.RankingOutline, global::Belsavio.DataModels.SyncRepository>(Outlines, repository);
    }
    void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
    {
      // Same forwarding for the master repository. The two methods are independent, so a caller
      // that needs both repositories set must call each one.
      if (Outlines != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.RankingOutline, global::Belsavio.DataModels.MasterRepository>(Outlines, repository);
    }
  }
}
