/*
 * Page that lists the materials inventory. On initialization it binds the view to a view model
 * from the shared MaterialGroupModel. The navigator waits through the view for a return or an item
 * click. Disposing the page saves the view's scroll position back to the group model.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using UnityEngine;
using Belsavio.DataModels;

namespace Belsavio.Pages.Materials
{
    /// <summary>
    /// 素材インベントリのページ
    /// </summary>
    public class MaterialInventoryPage : CustomPageBase, IDisposable
    {
        [SerializeField]
        private MaterialInventoryView _materialInventoryView;

        protected override void OnDataContextChanged()
        {
            _data = (MaterialGroupModel)DataContext;
        }

        protected override WelneLio.UI.Controls.CommonView View {
            get { return _materialInventoryView; }
        }

        #region Unity Hooks

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _materialInventoryView.DataContext = _data.CreateMaterialInventoryViewModel();
            // Nothing needs loading, so the iterator ends right after the binding.
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _materialInventoryView.AwaitReturn(ct);
        }

        public Task<DataModels.Material> AwaitItemClick(CancellationToken ct)
        {
            return _materialInventoryView.AwaitItemClick(ct);
        }

        public void Dispose()
        {
            // Keeps the scroll position on the shared group model after this page is gone.
            _data.InventoryViewPosition = _materialInventoryView.ViewPosition;
        }

        #endregion

        private MaterialGroupModel _data;
    }
}
