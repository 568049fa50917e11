/*
 * Thumbnail model for a slot with no equipment, which still shows that slot's enhancers.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using System.Linq;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentEmptyContentModel : ThumbnailContentModelBase
    {
        public EquipmentEmptyContentModel(EnhancerSlot[] enhancers)
            : base()
        {
            // A null array becomes an empty one. ToArray copies the array, so later changes by the
            // caller are not seen here.
            Enhancers = enhancers != null ? enhancers.ToArray() : new EnhancerSlot[0];
        }
        
        public EnhancerSlot[] Enhancers { get; private set; }
    }
}
