/*
 * Page that hosts the boost view. It stores its group model when the data context changes, and
 * during initialization it gives the view a newly built view model. It also exposes the view's
 * return task to the navigator.
 */
using System.Collections;
using WelneLio;
using WelneLio.UI.Controls;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Pages.Boost
{


    public class BoostPage : CustomPageBase
    {

        private BoostGroupModel _data;

        [UnityEngine.SerializeField]
        private BoostView _boostView;

        protected override void OnDataContextChanged()
        {
            this._data = (BoostGroupModel)this.DataContext;
        }

        protected override CommonView View
            => this._boostView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Relies on OnDataContextChanged having stored _data first; initialization ends right
            // after the view model is assigned.
            var vm = this._data.CreateItemConsumable(ct);
            this._boostView.DataContext = vm;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return this._boostView.AwaitReturn(ct);
        }
    }

}
