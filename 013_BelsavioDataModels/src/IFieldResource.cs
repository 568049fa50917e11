namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="FieldDetailResource"/>で、作業から生成されたオブジェクトであるフィールドの資源オブジェクトのインターフェイス。
  /// </summary>
  public interface IFieldResource : IFieldJob
  {
    /// <summary>
    /// 資源の内容を取得する。
    /// </summary>
    ParameterIndexedValue Resource
    {
      get;
    }
    /// <summary>
    /// フィールド作業の一括方式を取得する。
    /// </summary>
    new JobCollection JobCollection
    {
      // Hides IFieldJob.JobCollection; implementers may need explicit implementations if the two
      // should differ.
      get;
    }
    /// <summary>
    /// 目標への残り時間を取得する。
    /// </summary>
    System.TimeSpan RemainderTime
    {
      // Not tied to IFieldDetailTrace, so resources expose the remaining time without a progress
      // value.
      get;
    }

  }

}
