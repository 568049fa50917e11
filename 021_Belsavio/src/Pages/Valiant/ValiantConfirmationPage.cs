using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Page for the hero change confirmation; the view shows the chosen template and makes the
    /// change.
    /// </summary>
    [DataContextType(typeof(ValiantConfirmationPageModel))]
    public class ValiantConfirmationPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private ValiantConfirmationView _valiantConfirmationView = null;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _valiantConfirmationView.DataContext = DataContext;
            yield break;
        }

        /// <summary>
        /// Completes once the hero is changed, with whether the summon movie is to play.
        /// </summary>
        public Task<bool> AwaitSelect(CancellationToken ct) => _valiantConfirmationView.AwaitDecide(ct);

        public Task AwaitReturn(CancellationToken ct) => _valiantConfirmationView.AwaitReturn(ct);
    }
}
