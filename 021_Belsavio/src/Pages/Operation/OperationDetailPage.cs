/*
 * Keeps the OperationGroupModel from the data context, hands it to the detail view on
 * initialization, and builds AwaitRunToEnd's task from the token the caller passes in.
 */
using System.Collections;
using GeneratedCommon.Tasks;
using WelneLio.UI.Controls;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Pages.Operation
{
	public class OperationDetailPage : CustomPageBase
	{
		OperationGroupModel _data;

		[SerializeField]
		OperationDetailView _operationDetailView;

		protected override void OnDataContextChanged()
		{
			_data = (OperationGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get { return _operationDetailView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_operationDetailView.DataContext = _data;
			// Initialization needs no further frames; the iterator ends right after the
			// assignment.
			yield break;
		}

		public Task AwaitRunToEnd(CancellationToken ct)
		{
			return ct.ToTask();
		}
	}
}
