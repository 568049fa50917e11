/*
 * Page for sending a march: its model reaches the MarchView during initialization, and the page
 * then waits on that view. A march start waits for the view's start signal and then sends the
 * chosen troops through MarchPageModel.MarchAsync. Return and page transit pass the view's tasks
 * through unchanged.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using Belsavio.DataModels;

namespace Belsavio.Pages.March
{
    /// <summary>
    /// The march page: its view chooses the troops; a march start sends them and gives the started march.
    /// </summary>
    public class MarchPage : CustomPageBase
    {
        private MarchPageModel _data;

        [UnityEngine.SerializeField]
        private MarchView _marchView;

        protected override void OnDataContextChanged()
        {
            // OnDataContextChanged must run before InitializeIterator, which hands _data to the
            // view.
            this._data = (MarchPageModel)this.DataContext;
        }

        protected override CommonView View
            => this._marchView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            this._marchView.DataContext = this._data;
            yield break;
        }

        public async Task<JobMarch> AwaitMarchStart(CancellationToken ct)
        {
            // Troops are sent only after the view signals a start. A failure of MarchAsync
            // surfaces to the caller of this method.
            await this._marchView.AwaitMarchStart(ct);
            return await this._data.MarchAsync();
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return this._marchView.AwaitReturn(ct);
        }

        public Task<string> AwaitTransitPage(CancellationToken ct)
        {
            return this._marchView.AwaitTransitPage(ct);
        }
    }
}
