/*
 * Hosts the watchtower view and gives it a WatchtowerViewModel built from the group model's job
 * model and building repository. Both a data-context change and page initialization create a fresh
 * view model, so _data must be assigned before InitializeIterator runs. The two await methods pass
 * straight through to the view for the navigator.
 */
using WelneLio.UI;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Belsavio.Models;

namespace Belsavio.Pages.Watchtower
{
    public class WatchtowerPage : CustomPageBase, IComposite, IAssetConsumer, IAudioConsumer
    {
        private WatchtowerGroupModel _data;

        [SerializeField]
        private WatchtowerView _watchtowerView;

        protected override void OnDataContextChanged()
        {
            // The cast throws if the data context is not a WatchtowerGroupModel.
            _data = (WatchtowerGroupModel)this.DataContext;
            InitializeData();
        }

        protected override CommonView View => _watchtowerView;

        protected override System.Collections.IEnumerator InitializeIterator(CancellationToken ct)
        {
            InitializeData();
            yield break;
        }

        private void InitializeData()
        {
            // Each call replaces the view's data context with a new view model, along with its own
            // subscriptions.
            _watchtowerView.DataContext = new WatchtowerViewModel(_data.JobModel, _data.Repository);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _watchtowerView.AwaitReturn(ct);
        }

        public Task<WatchtowerContentResult> AwaitSelectFieldPosition(CancellationToken ct)
        {
            return _watchtowerView.AwaitSelectFieldPosition(ct);
        }
    }
}
