/*
 * Builds the view model for an operation's detail dialog. A nullable watchtower ability decides
 * which parts may be shown: the valiant, the total soldier count and the soldier rows. The
 * constructor then derives the hero thumbnail, the summed quantity and one row model per soldier.
 * All values are computed once at construction and the setters are private, so the model does not
 * change afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Views.Hero;

namespace Belsavio.Common.Operation
{
    public class OperationDetailDialogModel
    {
        /// <summary>
        /// A null ability means no watchtower filtering, so every section is visible. Otherwise
        /// each flag is tested on its own: ShowValiant | ShowEnemyQuantity shows the valiant and
        /// the total but not the details.
        /// </summary>
        public OperationDetailDialogModel(ValiantInfo valiant, Soldier[] soldiers, WatchtowerAbility? ability, IUser user = null)
        {
            if (ability != null)
            {
                ValiantVisible = ((WatchtowerAbility)ability).HasFlag(WatchtowerAbility.ShowValiant);
                SoldierQuantityVisible = ((WatchtowerAbility)ability).HasFlag(WatchtowerAbility.ShowEnemyQuantity);
                SoldierDetailsVisible = ((WatchtowerAbility)ability).HasFlag(WatchtowerAbility.ShowEnemyDetail);
            }
            else
            {
                ValiantVisible = true;
                SoldierQuantityVisible = true;
                SoldierDetailsVisible = true;
            }

            ToHeroContentModel(valiant, user);
            // Null soldiers give 0; two soldiers with quantities 3 and 5 give 8.
            SoldierQuantity = soldiers != null ? soldiers.Select(x => x.Quantity).Sum() : 0;
            SoldierContentModels = ToSoldierContentModels(soldiers, SoldierDetailsVisible);
        }

        public bool ValiantVisible { get; private set; }

        public bool SoldierQuantityVisible { get; private set; }

        public bool SoldierDetailsVisible { get; private set; }

        public HeroThumbnailContentModel Valiant { get; private set; }

        public long SoldierQuantity { get; private set; }

        public OperationDetailSoldierContentModel[] SoldierContentModels { get; private set; }

        private HeroThumbnailContentModel ToHeroContentModel(ValiantInfo valiant, IUser user)
        {
            // Assigns Valiant as well as returning it, and the constructor relies on that
            // assignment; a null valiant leaves Valiant null.
            return Valiant = valiant == null ? null : new HeroThumbnailContentModel(valiant, user: user, clickable: true, isVisibleLevel: true);
        }

        private OperationDetailSoldierContentModel[] ToSoldierContentModels(IEnumerable<Soldier> soldiers, bool visible)
        {
            return soldiers == null ? null : soldiers.Select((x, i) => new OperationDetailSoldierContentModel(x, i)).ToArray();
        }
    }
}
