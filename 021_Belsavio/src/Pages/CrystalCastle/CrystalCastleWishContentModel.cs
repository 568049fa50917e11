/*
 * Wraps one world ability master for a wish entry; TestText joins the master's name and
 * description with a newline and reads both on every get.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.CrystalCastle
{
    public class CrystalCastleWishContentModel : DisposeOnDetachingBindableBase
    {
        public WorldAbilityMaster AbilityMaster { get; private set; }

        public CrystalCastleWishContentModel(WorldAbilityMaster abilityMaster)
        {
            AbilityMaster = abilityMaster;
        }

        public string TestText
        {
            get
            {
                return AbilityMaster.Name + "\n" + AbilityMaster.Description;
            }
        }
    }
}
