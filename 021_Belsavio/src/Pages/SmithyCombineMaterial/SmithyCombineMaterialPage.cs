/*
 * Hosts the combine view for the selected material and turns its combine button clicks into smithy
 * combine calls. Initialization wires the click stream and gives the view a page model built from
 * the selected material holder, so SelectedMaterialId must be set before this page starts. Return
 * and detail requests are passed through from the view for the navigator to await.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using UnityEngine;
using GeneratedCommon.Tasks;
using TaskInteraction;

namespace Belsavio.Pages.SmithyCombineMaterial
{
    public partial class SmithyCombineMaterialPage : PageViewBase<MainScene>, IComposite, IDialogUser
    {
        [SerializeField]
        private SmithyCombineMaterialView _materialsComparisonView = null;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _materialsComparisonView.CombineButtonClicked.Subscribe(isAllAtOnce =>
            {
                // Each click starts a separate coroutine that nothing here awaits.
                TaskHelper.StartCoroutine(CombineMaterialAsync(isAllAtOnce.Value), null).FireAndForget();
            });

            // 컴포지트 DataContext 설정
            var vm = DataContext as SmithyCombineMaterialPageModel;
            _materialsComparisonView.DataContext = vm.GroupModel.CreateMaterialsCombinationViewModel();           
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _materialsComparisonView.AwaitReturn(ct);
        }

        public Task<DataModels.Material> AwaitDetail(CancellationToken ct)
        {
            return _materialsComparisonView.AwaitMaterialSelected(ct);
        }

        /// <summary>
        /// Combines the selected material: one, or every one held when all at once.
        /// </summary>
        IEnumerator CombineMaterialAsync(bool isAllAtOnce)
        {
            var groupModel = ((SmithyCombineMaterialPageModel)DataContext).GroupModel;
            var material = groupModel.Smithy.Stackables.GetMaterialHolder(groupModel.SelectedMaterialId.Value).Item;
            // All at once sends the whole available quantity, otherwise exactly one; with 7
            // available, true requests 7 and false requests 1.
            var task = groupModel.Smithy.CombineMaterialAsync(material.Create(isAllAtOnce ? material.AvailableQuantity : 1));
            // Polls once per frame until the smithy task finishes, keeping the coroutine alive for
            // the task's duration.
            while (!task.IsCompleted)
            {
                yield return null;
            }
        }
    }
}
