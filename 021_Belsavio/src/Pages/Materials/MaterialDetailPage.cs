/*
 * Page that shows one material's detail. On initialization it asks the shared MaterialGroupModel
 * for a detail view model and waits for the material image to preload before binding it to the
 * view. Recipe selections become navigation to the Smithy, using a group model built by the data
 * bag's GroupModelFactory. MaterialNavigator leaves this page through AwaitReturn or the page's
 * own navigation.
 */
using System;
using System.Collections;
using System.Reactive.Linq;
using System.Threading;
using Belsavio.Pages.SmithyCombineMaterial;
using TaskNavigation.Behaviours;
using WelneLio.UI.Controls;
using TaskStateMachine;
using UnityEngine;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Materials
{
    /// <summary>
    /// 素材詳細のページ
    /// </summary>
    public class MaterialDetailPage : CustomPageBase, IComposite
    {
        private MaterialGroupModel _data;

        [SerializeField]
        private MaterialDetailView _materialsDetailView;

        protected override void OnDataContextChanged()
        {
            _data = (MaterialGroupModel)DataContext;
        }

        protected override WelneLio.UI.Controls.CommonView View
        {
            get { return _materialsDetailView; }
        }

        #region Unity Hook
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Needs SelectedMaterialId to be set, because the view model is built from its value.
            var vm = _data.CreateMaterialDetailViewModel();
            yield return _materialsDetailView.PreloadMaterialTextureAsync(vm.Material.ImageId);
            _materialsDetailView.DataContext = vm;

            // The subscription goes into DataContextDisposables, which ties it to the current data
            // context rather than to the page.
            DataContextDisposables.Add(
                _materialsDetailView.ReceipeSelected.Subscribe(x => NavigateTo(new TransitionKey("Smithy", this.GetDataBagValue<GroupModelFactory>().CreateSmithy(x)))));
        }

        public System.Threading.Tasks.Task AwaitReturn(CancellationToken ct)
        {
            return _materialsDetailView.AwaitReturn(ct);
        }

        public void AllowMoveMaterialIndex()
        {
            _materialsDetailView.AllowMoveMaterialIndex();
        }
        #endregion
    }
}
