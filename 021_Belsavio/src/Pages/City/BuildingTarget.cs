using WelneLio;
using Belsavio.Models;

namespace Belsavio.Pages.City
{
    /// <summary>
    /// Build a new building or upgrade a existed building.
    /// </summary>
    public struct BuildingTarget
    {
        /// <summary>
        /// A null isCreate counts as false, so IsBlank is true only when true is passed explicitly.
        /// </summary>
        public BuildingTarget(int masterId, bool? isCreate)
        {
            MasterId = masterId;
            IsBlank = isCreate ?? false;
        }

        public int MasterId { get; private set; }

        public bool IsBlank { get; private set; }
    }
}
