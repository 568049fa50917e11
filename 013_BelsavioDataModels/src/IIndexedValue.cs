/*
 * Pairs a long index with a long value, both read-only.
 */
namespace Belsavio.DataModels
{
  /// <summary>
  /// パラメータインデックス番号と数値のペアのインターフェイス。
  /// </summary>
  public interface IIndexedValue
  {
    long Index
    {
      get;
    }
    long LongValue
    {
      get;
    }

  }

}
