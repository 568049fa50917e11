/*
 * Hosts ResearchTreeView for the tree chosen on the research list, with the shared
 * ResearchGroupModel as data context.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

using GeneratedCommon.Tasks;

using WelneLio.UI.Controls;

using UnityEngine;

namespace Belsavio.Pages.Research
{
	public class ResearchTreePage : CustomPageBase
	{
		private ResearchGroupModel _data;
		[SerializeField] private ResearchTreeView _researchTreeView;

		protected override void OnDataContextChanged()
		{
			_data = (ResearchGroupModel)DataContext;
		}
		
		protected override CommonView View
		{
			get { return _researchTreeView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// This reads SelectedTree.TreeId, so ResearchPage.AwaitItemClick must have set
			// SelectedTree first; a null selection throws here. The view model also receives the
			// research and job models and the resource change stream.
			_researchTreeView.DataContext = new AbilityTreeViewModel(_data.ResearchModel, _data.JobModel, _data.ResourcesChanged, _data.SelectedTree.TreeId);
			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _researchTreeView.AwaitReturn(ct);
		}

		public Task AwaitClose(CancellationToken ct)
		{
			return _researchTreeView.AwaitClose(ct);
		}
	}
}
