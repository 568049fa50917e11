/*
 * Holds an equipment slot given at construction and exposes it read-only for derived content
 * models.
 */
using WelneLio.Inventories;
using Belsavio.DataModels;
using System.Reactive.Linq;

namespace Belsavio.Pages.Valiant
{
    public class ValiantEquipmentContentModelBase
    {
        public ValiantEquipmentContentModelBase(EquipmentSlot slot)
        {
            this.Slot = slot;
        }

        public EquipmentSlot Slot { get; private set; }
    }
}
