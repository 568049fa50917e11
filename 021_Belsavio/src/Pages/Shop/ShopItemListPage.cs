/*
 * Shows the shop item list for a shop group. It stores the ShopGroupModel on each context change,
 * builds a new ShopItemListViewModel from it during initialization, and passes the view's return
 * wait through to the navigator.
 */
namespace Belsavio.Pages.Shop
{
    using System.Collections;


    using UnityEngine;

    using WelneLio;
    using WelneLio.UI.Controls;
    
    public class ShopItemListPage : CustomPageBase
    {

        private ShopGroupModel _data;

        [SerializeField]
        private ShopItemListView _shopItemListView;

        #region overridables
        protected override void OnDataContextChanged()
        {
            // A direct cast, so any other non-null context type throws.
            _data = (ShopGroupModel)DataContext;
        }

        protected override CommonView View { get { return _shopItemListView; } }

        protected override IEnumerator InitializeIterator(System.Threading.CancellationToken ct)
        {
            // A new view model is built on every initialization, from the group model stored at
            // the last context change.
            var viewmodel = new ShopItemListViewModel(_data);
            
            _shopItemListView.DataContext = viewmodel;

            yield break;
        }
        #endregion

        public System.Threading.Tasks.Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            return _shopItemListView.AwaitReturn(ct);
        }
    }
}
