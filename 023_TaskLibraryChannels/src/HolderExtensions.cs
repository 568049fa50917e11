using WelneLio;
using System;
using System.Linq;

namespace TaskLibrary.Channels
{
    public static class HolderExtensions
    {
        public static T GetResponsiveMessage<T>(this Holder<T> h, int address)
        {
            var array = h.Array;
            // A null array means the holder carries a single value, which is returned without any
            // address check.
            if (array == null)
            {
                return h.Value;
            }
            else
            {
                // Returns default(T) when no element matches the address or the array is empty,
                // and the first match wins if several share an address.
                return array.FirstOrDefault(x =>
                {
                    var m = x as IDistributiveMessage;
                    if (m == null)
                    {
                        return false;
                    }
                    else
                    {
                        return m.Address == address;
                    }
                });
            }
        }

        public static void Apply<T>(this Holder<T> h, Action<T> action)
        {
            var array = h.Array;
            if (array == null)
            {
                action(h.Value);
            }
            else
            {
                // OfType skips null elements, so the action never receives a null from the array.
                foreach (var item in array.OfType<T>())
                {
                    action(item);
                }
            }
        }
    }
}
