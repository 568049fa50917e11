/*
 * Hosts the announcement list. It caches the group model from the data context and, on
 * initialization, loads a view model at the saved view position, preloads banner textures and
 * binds the view. Dispose writes the view's current position back to the group model, so the next
 * load starts there. Item click, banner click and return waits are forwarded to the view.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Belsavio.Pages.Announcement
{
    public class AnnouncementPage : CustomPageBase, IDisposable, IComposite, IAssetConsumer, IAudioConsumer
    {
        AnnouncementGroupModel _data;

        [SerializeField]
        private AnnouncementView _announcementView;

        public AnnouncementPage()
            : base()
        {
        }

        protected override void OnDataContextChanged()
        {
            // The cast requires the data context to be an AnnouncementGroupModel, as
            // RunAnnouncementForStartUpTransition supplies.
            _data = (AnnouncementGroupModel)DataContext;
        }

        protected override CommonView View => _announcementView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Music starts without waiting. Loading must finish before textures are preloaded, and
            // the data context is set last, so the view is bound only after its banners are
            // loaded.
            this.Play(MusicNames.City).FireAndForget();
            var vm = _data.CreateAnnouncementViewModel();
            var t = vm.LoadAsync(_data.ViewPosition, ct);
            yield return t;

            // The preload is skipped when the loaded view model has no image ids.
            if (vm.AnnouncementImageIds.Any())
            {
                yield return _announcementView.PreloadBannerTexturesAsync(WWWBannerTextureType.Announcement, vm.AnnouncementImageIds);
            }
            _announcementView.DataContext = vm;
        }

        public Task<int> AwaitItemClick(CancellationToken ct)
        {
            return _announcementView.AwaitItemClick(ct);
        }

        public Task<TransitionAction> AwaitBannerClick(CancellationToken ct)
        {
            return _announcementView.AwaitBannerClick(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _announcementView.AwaitReturn(ct);
        }

        public void Dispose()
        {
            // _data stays null if no data context arrived, and the UnityEngine.Object bool check
            // fails once the view is destroyed. In either case the position is not saved.
            if (_data != null && _announcementView)
            {
                _data.ViewPosition = _announcementView.ViewPosition;
            }
        }
    }
}
