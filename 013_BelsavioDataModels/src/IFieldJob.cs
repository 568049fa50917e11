namespace Belsavio.DataModels
{
  /// <summary>
  /// 作業で、生成されたジョブオブジェクトであるフィールド作業の基底インターフェース。
  /// </summary>
  public interface IFieldJob
  {
    /// <summary>
    /// 作業が完了しており妨害されている状態かどうか
    /// </summary>
    bool IsBarriered
    {
      get;
    }
    /// <summary>
    /// 作業が完了しており妨害されていない状態の場合の勝利かどうか。
    /// <para xml:lang="ja"><c>true</c>の場合は勝利。<c>false</c>の場合は敗北。<c>null</c>の場合はこの値が参照できないことを表す。</para>
    /// </summary>
    System.Nullable<bool> IsVictory
    {
      // Null means the result cannot be read, so callers must check HasValue before treating false
      // as a defeat.
      get;
    }
    /// <summary>
    /// フィールド作業の一括方式を取得する。
    /// </summary>
    JobCollection JobCollection
    {
      // Also redeclared with new in IFieldResource, so which getter runs depends on the static
      // type used.
      get;
    }
    /// <summary>
    /// The field's jobs: its job collection, when it has one.
    /// </summary>
    System.Collections.Generic.IEnumerable<Job> Jobs => JobCollection == null ? null : new Job[] { JobCollection };

  }

}
