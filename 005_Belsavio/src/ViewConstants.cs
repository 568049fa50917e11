/*
 * Holds UI character limits and fixed orderings for views, plus an extension that reshapes a
 * resource list into the ResourceTypes order.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio
{
    public static class ViewConstants
    {
        /// <summary>
        /// The output always has one entry per ResourceTypes member, in that order: either the
        /// first input entry of that type or a new zero-valued one. For example, input holding only
        /// Wood 50 gives Food 0, Wood 50, Stone 0, Ore 0, Coin 0. Duplicates after the first, and
        /// types outside the list, are dropped.
        /// </summary>
        public static IEnumerable<ParameterIndexedValue> ToViewResources(this IEnumerable<ParameterIndexedValue> resources)
        {
            return ResourceTypes
                .Select(x =>
                {
                    // Select is deferred, so each enumeration searches resources again and creates
                    // fresh zero entries. A null resources throws only once the result is
                    // enumerated.
                    return resources.FirstOrDefault(y => y.Code.ResourceType == x)
                           ?? new ParameterIndexedValue(new ParameterCode(x), 0);
                });
        }

        /// <summary>
        /// Several limits here are plain mutable statics rather than readonly, so any assignment
        /// changes them for every caller.
        /// </summary>
        public static int UserNameCharacterLimit = 12;
        public static int UserCommentCharacterLimit = 72;
        public static int AllianceNameCharacterLimit = 12;
        public static int AllianceTagCharacterRequiredCount = 3;
        public static int AllianceDescriptionCharacterLimit = 240;
        public static int AllianceRecruitmentCommentCharacterLimit = 48;
        public static readonly int AllianceBoardSubjectCharacterLimit = 20;
        public static readonly int AllianceBoardBodyCharacterLimit = 250;
        public static int InducementMessageLimit = 72;
        public static int ChatMessageCharacterLimit = 100;
        public static int BookmarkNameCharacterLimit = 22;
        public static readonly int PortableAccountIdCharacterLowerLimit = 4;
        public static readonly int PortableAccountIdCharacterUpperLimit = 16;
        public static readonly int PortableAccountPasswordCharacterLowerLimit = 8;
        public static readonly int PortableAccountPasswordCharacterUpperLimit = 16;
        public static readonly int PortableAccountHistoryDisplayMax = 10;
        /// <summary>
        /// This order sets the order of the ToViewResources output.
        /// </summary>
        public static readonly IEnumerable<ResourceType> ResourceTypes = new[]
        {
            ResourceType.Food,
            ResourceType.Wood,
            ResourceType.Stone,
            ResourceType.Ore,
            ResourceType.Coin,
        };
        public static readonly IEnumerable<SoldierType> SoldierTypes = new[]
        {
            SoldierType.Infantry,
            SoldierType.Ranged,
            SoldierType.Cavalry,
        };
        public static readonly int AllianceSymbolImageCount = 20;

        public static readonly int ReportMailSubjectCharacterLimit = 20;
        public static readonly int ReportMailBodyCharacterLimit = 250;
        public static readonly int ReportMailAddressMaxSelectionCount = 10;

        public static float HeroExpSliderMaxtValue = 0.36f;
        public static float JobSliderMinValue = 0.75f;

        /// <summary>
        /// The body part of each equipment tab, in the tabs' order; the equipment inventory's All tab (Any) follows the
        /// five parts that the smithy's tabs have.
        /// </summary>
        public static readonly BodyPart[] BodyTabIndex = { BodyPart.RightHand, BodyPart.Head, BodyPart.Body, BodyPart.Legs, BodyPart.Accessory, BodyPart.Any };
    }
}
