/*
 * Result of choosing an enhancer for an equipment slot, with values that can only be set at
 * construction. The parameterless constructor leaves Equipment and Enhancer null and Slot at zero,
 * so HasEnhancer is false.
 */
using Belsavio.DataModels;
using Enhancer = Belsavio.DataModels.Enhancer;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerSelectionResult
    {
        public EnhancerSelectionResult() { }
        public EnhancerSelectionResult(
            DataModels.Equipment equipment,
            int slot,
            DataModels.Enhancer enhancer)
        {
            this.Equipment = equipment;
            this.Slot = slot;
            this.Enhancer = enhancer;
        }

        public DataModels.Equipment Equipment { get; private set; }

        public int Slot { get; private set; }

        public DataModels.Enhancer Enhancer { get; private set; }

        public bool HasEnhancer
        {
            get
            {
                return this.Enhancer != null;
            }
        }
    }
}
