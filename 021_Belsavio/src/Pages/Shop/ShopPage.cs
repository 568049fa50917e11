/*
 * Shows the shop's top view. It hands the ShopGroupModel itself to the view as DataContext and
 * passes through the view's two waits, the consumable group choice and the return, for the
 * navigator's transitions.
 */
namespace Belsavio.Pages.Shop
{
    using System.Collections;

    using UnityEngine;

    using WelneLio.UI.Controls;
    using Belsavio.DataModels;
    
    public class ShopPage : CustomPageBase
    {
        private ShopGroupModel _data;

        [SerializeField]
        private ShopView _shopView;

        #region overridables
        protected override void OnDataContextChanged()
        {
            // A direct cast, so any other non-null context type throws.
            _data = (ShopGroupModel)DataContext;
        }
        
        protected override CommonView View { get { return _shopView; } }

        protected override IEnumerator InitializeIterator(System.Threading.CancellationToken ct)
        {
            // The view gets the group model itself, so view changes affect the state shared with
            // the navigator.
            _shopView.DataContext = _data;

            yield break;
        }
        #endregion

        public System.Threading.Tasks.Task<ConsumableGroupType> AwaitShowConsumableGroup(System.Threading.CancellationToken ct)
        {
            return _shopView.AwaitShowConsumableGroup(ct);
        }

        public System.Threading.Tasks.Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            return _shopView.AwaitReturn(ct);
        }
    }
}
