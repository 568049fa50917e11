using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Controls;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Page for the hero's affinity stories; the view only gets its data context once the stories
    /// have loaded. The skin button shows when the hero has a skin to pick.
    /// </summary>
    [DataContextType(typeof(ValiantFriendshipPointStoryPageModel))]
    public class ValiantFriendshipPointStoryPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private ValiantFriendshipPointStoryView _valiantFriendshipPointStoryView = null;
        [SerializeField]
        private CommonButton _skinButton = null;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (ValiantFriendshipPointStoryPageModel)DataContext;
            yield return vm.LoadAsync();
            _valiantFriendshipPointStoryView.DataContext = vm;
            _skinButton.gameObject.SetActive(vm.HasVisibleSkin);
        }

        public Task AwaitReturn(CancellationToken ct) => _valiantFriendshipPointStoryView.AwaitReturn(ct);

        public Task AwaitSelectSkin(CancellationToken ct) => _skinButton.Click.ToFirstTask(ct);
    }
}
