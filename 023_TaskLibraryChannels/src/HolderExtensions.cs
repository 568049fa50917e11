/*
 * Extension methods that read a Holder either as its single Value, used when Array is null, or as
 * its Array of items: one picks an item by address, the other runs an action on each item.
 */
using WelneLio;
using System;
using System.Linq;

namespace TaskLibrary.Channels
{
    public static class HolderExtensions
    {
        public static T GetResponsiveMessage<T>(this Holder<T> holder, int address)
        {
            var array = holder.Array;
            if (array == null)
            {
                return holder.Value;
            }
            else
            {
                // Only elements implementing IDistributiveMessage can match; if none has the given
                // address, FirstOrDefault yields default(T), such as null for a class type.
                return array.FirstOrDefault(x =>
                {
                    var message = x as IDistributiveMessage;
                    if (message == null)
                    {
                        return false;
                    }
                    else
                    {
                        return message.Address == address;
                    }
                });
            }
        }

        public static void Apply<T>(this Holder<T> holder, Action<T> action)
        {
            var array = holder.Array;
            if (array == null)
            {
                action(holder.Value);
            }
            else
            {
                // OfType skips null elements, so the action never gets a null from the array.
                foreach (var item in array.OfType<T>())
                {
                    action(item);
                }
            }
        }
    }
}
