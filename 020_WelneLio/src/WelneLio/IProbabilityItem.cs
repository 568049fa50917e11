/*
 * Declares a readable probability, and a generic variant that also carries a typed item.
 */
namespace WelneLio
{
    public interface IProbabilityItem
    {
        double Probability { get; }
    }

    public interface IProbabilityItem<T> : IProbabilityItem
    {
        T Item { get; }
    }
}
