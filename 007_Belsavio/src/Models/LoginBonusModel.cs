/*
 * Exposes the acquired login bonuses held in the parent repository, filtered by the kind of their
 * bonus master, and forwards the request that marks a bonus as read to the API.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;
using Belsavio.DataModels;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class LoginBonusModel : ChildModelBase
    {
        public INotifyItemChangedInventory<AcquiredLoginBonus> AcquiredLoginBonuses
        {
            get { return Parent.Repository.AcquiredLoginBonuses; }
        }
        
        private ILoginBonusApi Api => Parent.Api;

        /// <summary>
        /// Only forwards the master id; the task returned is the API's own.
        /// </summary>
        public Task ReadLoginBonusAsync(int masterId) => Api.ReadLoginBonusAsync(masterId);
        
        // ログインボーナスは１種類あればいいが、まれに2種類ログインボーナスが存在することがあって2つ返却される。
        public IEnumerable<AcquiredLoginBonus> GetAcquiredDailyBonus() =>
            AcquiredLoginBonuses.Items.Where(
                x => x.LoginBonusMaster.Discriminator == LoginBonusMasterType.NormalDaily
                     || x.LoginBonusMaster.Discriminator == LoginBonusMasterType.FirstTimeDaily);

        /// <summary>
        /// Limited bonuses are picked by the master's IsLimited check rather than by one
        /// discriminator value.
        /// </summary>
        public IEnumerable<AcquiredLoginBonus> GetAcquiredLimitedBonus() =>
            AcquiredLoginBonuses.Items.Where(x => x.LoginBonusMaster.IsLimited());
        /// <summary>
        /// Each getter uses a deferred Where, so every enumeration filters the repository's current
        /// items again.
        /// </summary>
        public IEnumerable<AcquiredLoginBonus> GetAcquiredUserReturnedBonus() =>
            AcquiredLoginBonuses.Items.Where(x => x.LoginBonusMaster.Discriminator == LoginBonusMasterType.OnlyOnceAfterLastAccess);
        public IEnumerable<AcquiredLoginBonus> GetAcquiredStampsLimitedBonus() =>
            AcquiredLoginBonuses.Items.Where(x => x.LoginBonusMaster.Discriminator == LoginBonusMasterType.StampsLimited);
    }
}
