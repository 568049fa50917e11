/*
 * Exposes a read-only global position for objects that carry coordinates.
 */
namespace Belsavio.DataModels
{
  /// <summary>
  /// 座標を持つオブジェクトのインターフェイス。
  /// </summary>
  public interface IPositionalReport
  {
    GlobalPosition Position
    {
      get;
    }
  }

}
