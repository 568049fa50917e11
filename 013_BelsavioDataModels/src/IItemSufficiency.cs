/*
 * Exposes an item of type T, a long quantity, and an enough flag.
 */
namespace Belsavio.DataModels
{
  public interface IItemSufficiency<T>
  {
    bool IsEnough
    {
      get;
    }
    
    long Quantity
    {
      get;
    }

    T Item
    {
      get;
    }
  }
}
