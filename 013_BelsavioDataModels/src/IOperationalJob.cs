namespace Belsavio.DataModels
{
  /// <summary>
  /// 活動の基底となる運用作業のインターフェイス。
  /// </summary>
  public interface IOperationalJob : IBattleJob, IExpiration, IJobSoldier, WelneLio.Inventories.IIdentifiable
  {
    /// <summary>
    /// 所定の実装クラスのための識別子を取得する。
    /// </summary>
    new JobType Discriminator
    {
      // Hides the inherited Discriminator with a JobType, which selects the implementing class.
      get;
    }
    /// <summary>
    /// 目的地を取得する。
    /// </summary>
    PositionIndex Destination
    {
      get;
    }
    /// <summary>
    /// 出撃している動作の位置を取得する。
    /// </summary>
    PositionVector GetPosition();
    /// <summary>
    /// 動作の種類を取得する。
    /// </summary>
    OperationType OperationType
    {
      get;
    }
  }

}
