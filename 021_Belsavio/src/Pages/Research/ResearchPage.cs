/*
 * Hosts ResearchView for the list of research trees, with the ResearchGroupModel data context kept
 * in _data.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

using GeneratedCommon.Tasks;

using WelneLio.UI.Controls;

using UnityEngine;

using Belsavio.Dialog;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Research
{
    public class ResearchPage : CustomPageBase, IComposite, IAssetConsumer, IAudioConsumer
	{
        private ResearchGroupModel _data;
        [SerializeField] private ResearchView _researchView;
        protected override void OnDataContextChanged()
        {
            _data = (ResearchGroupModel)DataContext;
        }

		protected override CommonView View
		{
			get { return _researchView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// The page's dialog group is created before the view is bound; the view later shows
			// its summary dialog through GetDialogGroup.
			this.CreateDialogGroup();

			var vm = new ResearchViewModel(_data.ResearchModel);
			_researchView.DataContext = vm;

			yield break;
		}
		public Task AwaitReturn(CancellationToken ct)
		{
			return _researchView.AwaitReturn(ct);
		}

		public Task AwaitItemClick(CancellationToken ct)
		{
			// When the click task succeeds, the clicked tree is stored on the group model.
			// ResearchTreePage reads SelectedTree.TreeId when it initializes, so this must
			// complete before the tree state runs.
			return _researchView.AwaitItemClick(ct).OnSuccess(r => _data.SelectedTree = r);
		}
	}
}
