/*
 * Test page that shows the view model's Thumbnails in a virtualizing grid, assigning them at start
 * and again on each data context change. AwaitReturn completes on the first return button click.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using JetBrains.Annotations;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.TestResources
{
    [DataContextType(typeof(TestResourcesThumbnailPageModel))]
    public class TestResourcesThumbnailPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField] private VirtualizingGridListView _thumbnailsVirtualizingGridListView;
        [SerializeField] private CommonButton _returnButton;

        Type IDataContextType.DataContextType => typeof(TestResourcesThumbnailPageModel);

        [CanBeNull]
        public TestResourcesThumbnailPageModel ViewModel => (TestResourcesThumbnailPageModel) DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                // A cleared context returns early, so the grid keeps its previous thumbnails.
                _thumbnailsVirtualizingGridListView.DataContext = ViewModel?.Thumbnails;
            });

            if (ViewModel == null)
            {
                return;
            }

            _thumbnailsVirtualizingGridListView.DataContext = ViewModel?.Thumbnails;
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
