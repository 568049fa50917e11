/*
 * Pairs an enhancer with a quantity display mode for a single content view, and turns a sequence
 * of enhancers into thumbnail models for lists.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerContentModel
    {
        public EnhancerContentModel(Belsavio.DataModels.Enhancer enhancer, QuantityDisplayMode displayMode = QuantityDisplayMode.Hidden)
        {
            Enhancer = enhancer;
            DisplayMode = displayMode;
        }

        public Belsavio.DataModels.Enhancer Enhancer { get; private set;}
        public QuantityDisplayMode DisplayMode { get; private set;}
    }

    public static class EnhancerContentModelExtensions
    {
        public static IEnumerable<EnhancerThumbnailContentModel> ToContentModels(
            this IEnumerable<Belsavio.DataModels.Enhancer> enhancers, QuantityDisplayMode displayMode = QuantityDisplayMode.Hidden, bool navigatedFromEmptySlot = false, bool isAlwaysShowQuantity = false)
        {
            // Select is deferred, so nothing is built until the caller enumerates. Each
            // enumeration makes new model instances, so callers that need a stable list
            // materialize it with ToArray.
            return enhancers.Select(x => new EnhancerThumbnailContentModel(x, displayMode, navigatedFromEmptySlot, isAlwaysShowQuantity));
        }
    }
}
