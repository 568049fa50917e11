/*
 * Exposes a read-only actual position for objects in field details.
 */
namespace Belsavio.DataModels
{
  /// <summary>
  /// 実座標を持つ、フィールドの詳細情報に含まれるオブジェクトのインターフェイス
  /// </summary>
  public interface IFieldDetailActualPositioner
  {
    PositionIndex ActualPosition
    {
      get;
    }

  }

}
