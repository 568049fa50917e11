/*
 * Pairs an item with a probability that only code in its own assembly can change.
 */
namespace WelneLio
{
    public class ProbabilityItem<T> : IProbabilityItem<T>, IProbabilityItem
    {
        public double Probability { get; internal set; }

        public T Item { get; }

        public ProbabilityItem(double probability, T item) => (Probability, Item) = (probability, item);
    }
}
