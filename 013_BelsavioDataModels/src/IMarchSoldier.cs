using Belsavio.DataModels;
using WelneLio;

namespace Belsavio.DataModels
{
  /// <summary>
  /// マーチ向け輸送兵力のインターフェイス。
  /// </summary>
  public interface IMarchSoldier
  {
    /// <summary>
    /// 範囲内にあるかどうかを取得する。
    /// </summary>
    bool IsInRange
    {
      // Whether the march is within range, which can decide if it is shown.
      get;
    }

    /// <summary>
    /// 到着地点へ向かう方向へ回転するための角度を取得する。
    /// </summary>
    Angle Direction
    {
      // Angle used to rotate the march toward its arrival point.
      get;
    }

    /// <summary>
    /// ジョブの状態の種類を取得する。
    /// </summary>
    JobMarchStatusType Type
    {
      get;
    }

    /// <summary>
    /// マーチの到着結果種別を取得する。
    /// </summary>
    MarchArrivalResult ArrivalResult
    {
      // Arrival result kind for the march.
      get;
    }
   
    /// <summary>
    /// マーチの種類を取得する。
    /// </summary>
    MarchType MarchType
    {
      get;
    }
   
    /// <summary>
    /// マーチの行動に用いる動作IDを取得する。
    /// </summary>
    int AnimationId
    {
      // Animation ID that drives the march's motion.
      get;
    }

    /// <summary>
    /// マーチに対するビューワープレイヤーの関係性を取得する。
    /// </summary>
    UserRelationship Relationship
    {
      // Relationship is measured from the viewing player, so the same march differs per viewer.
      get;
    }

    /// <summary>
    /// マーチが敵かどうかを取得する。
    /// </summary>
    bool IsEnemy
    {
      // Enemy flag, kept separately from Relationship.
      get;
    }
   
    /// <summary>
    /// マーチが擬似的なものかどうかを取得する。
    /// </summary>
    bool IsDummy
    {
      // Dummy marches are pseudo entries, not real server-side marches.
      get;
    }
  }

}
