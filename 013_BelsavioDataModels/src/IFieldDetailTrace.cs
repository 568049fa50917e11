/*
 * Exposes read-only remaining time and a float progress value for field-detail objects.
 */
namespace Belsavio.DataModels
{
  /// <summary>
  /// 対象に対する残り時間や進捗度を持つ、フィールドの詳細情報に含まれるオブジェクトのインターフェイス
  /// </summary>
  public interface IFieldDetailTrace
  {
    System.TimeSpan RemainderTime
    {
      get;
    }
    float Progress
    {
      get;
    }

  }

}
