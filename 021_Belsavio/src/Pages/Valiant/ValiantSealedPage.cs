/*
 * Page for a sealed hero with two buttons, hero change and story, whose localized labels are set
 * at start. The navigator learns of a press by awaiting AwaitValiantSelectionButton or
 * AwaitStoryButtonAsync. Each is built from its button's Click stream with ToFirstTask and the
 * given ct.
 */
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Controls;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Page for a sealed hero; it only offers the hero change and the story list.
    /// </summary>
    [DataContextType(typeof(ValiantSealedPageModel))]
    public class ValiantSealedPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private CommonButton _valiantSelectionButton = null;
        [SerializeField]
        private CommonButton _storyButton = null;

        protected override void StartInternal()
        {
            _valiantSelectionButton.Label = ScriptLocalization.TermDefinition_Common.ChangeHero;
            _storyButton.Label = ScriptLocalization.TermDefinition_Common.Story;
        }

        public Task AwaitValiantSelectionButton(CancellationToken ct) => _valiantSelectionButton.Click.ToFirstTask(ct);

        public Task AwaitStoryButtonAsync(CancellationToken ct) => _storyButton.Click.ToFirstTask(ct);
    }
}
