/*
 * Keeps the OperationGroupModel from the data context, gives it to the list view when the page
 * initializes, and builds AwaitRunToEnd's task from the token passed in.
 */
using System.Collections;
using GeneratedCommon.Tasks;
using WelneLio.UI.Controls;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Pages.Operation
{
	public class OperationListPage : CustomPageBase
	{
		OperationGroupModel _data;

		[SerializeField]
		OperationListView _operationListView;

		protected override void OnDataContextChanged()
		{
			_data = (OperationGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get { return _operationListView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// If no data context was ever set, _data is still null and so is the view's context.
			_operationListView.DataContext = _data;
			yield break;
		}

		public Task AwaitRunToEnd(CancellationToken ct)
		{
			return ct.ToTask();
		}
	}
}
