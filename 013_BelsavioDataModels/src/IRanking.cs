namespace Belsavio.DataModels
{
  /// <summary>
  /// ランキング情報のインターフェイス。
  /// </summary>
  public interface IRanking
  {
    /// <summary>
    /// ランキングポイントを取得する。
    /// </summary>
    string Point
    {
      // A string rather than a number, so it may carry a suffix; see HasPointSuffix.
      get;
    }
    
    /// <summary>
    /// ランキングの順位を取得する。
    /// </summary>
    int Rank
    {
      get;
    }

    /// <summary>
    /// ランキング対象が所属する同盟の概要を取得する。
    /// </summary>
    AllianceSummary Alliance
    {
      get;
    }

    /// <summary>
    /// ランキング対象の名前を取得する。
    /// </summary>
    string Name
    {
      get;
    }

    /// <summary>
    /// ランキング対象の画像IDを取得する。
    /// </summary>
    System.Nullable<int> ImageId
    {
      // Null when the ranked entry has no image.
      get;
    }

    /// <summary>
    /// ランキング対象が操作プレーヤー自身かどうかを取得する。
    /// </summary>
    bool IsSelf
    {
      // Lets the list highlight the viewing player's own row.
      get;
    }

    /// <summary>
    /// ランキングの種類を取得する。
    /// </summary>
    RankingType Type
    {
      get;
    }

    /// <summary>
    /// ランキングポイントにサフィックスが存在するかどうかを取得する。
    /// </summary>
    bool HasPointSuffix
    {
      // When true, Point includes a suffix and cannot be parsed as a plain number.
      get;
    }
    
    /// <summary>
    /// ランキング対象のプレーヤーを取得する。
    /// </summary>
    IUser User
    {
      // Player behind the entry; non-player ranking types may not have one.
      get;
    }

    /// <summary>
    /// Whether the entry stands among the first ten ranks.
    /// </summary>
    bool IsInTopTen => Rank >= 1 && Rank <= 10;

    /// <summary>
    /// The rows of the ranking that this entry stands for; none for a single row.
    /// </summary>
    System.Collections.Generic.IEnumerable<IRanking> Items => System.Linq.Enumerable.Empty<IRanking>();
  }

}
