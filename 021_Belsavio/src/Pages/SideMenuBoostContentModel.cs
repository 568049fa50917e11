/*
 * Stores a parameter code and consumable type, and derives both its numeric Id and its
 * IIdentifiable identity from the code's ParameterIndex, so two instances with the same index
 * report the same identity.
 */
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio;
using Belsavio.DataModels;

namespace Belsavio.Pages
{
    public class SideMenuBoostContentModel : DisposeOnDetachingBindableBase, IIdentifiable
    {
        public SideMenuBoostContentModel(ParameterCode code, ConsumableType consumableType)
        {
            ParameterCode = code;
            ConsumableType = consumableType;
        }

        /// <summary>
        /// Explicit implementation, so the converted identity is reached only through an
        /// IIdentifiable reference.
        /// </summary>
        Identity IIdentifiable.Id { get { return this.Id.ToIdentity(); } }

        public ParameterCode ParameterCode { get; private set; }
        public ConsumableType ConsumableType { get; private set; }
        public int Id { get { return ParameterCode.ParameterIndex; } }
    }
}
