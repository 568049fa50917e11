/*
 * Page wrappers for the two combine screens. Each page hands a context to its inner view during
 * initialisation and passes that view's awaitable user actions on to the navigator. The selection
 * page gives its own data context to the view unchanged. The combine page instead builds a new
 * comparison model from the group model. On dispose, the selection page copies the view's position
 * into its page model.
 */
using System;
using System.Collections;
using WelneLio.UI.Controls;
using Belsavio.Pages.Smithy;
using Belsavio.ResourceModel;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Dialog;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
	[DataContextType(typeof(SmithyCombineEnhancerSelectionPageModel))]
	public class SmithyCombineEnhancerSelectionPage : TaskNavigation.Behaviours.PageViewBase<MainScene>, IDisposable
	{
		#region Editor

		[SerializeField]
		SmithyCombineEnhancerSelectionView _smithyCombineEnhancerSelectionView;

		#endregion

		#region Setup

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_smithyCombineEnhancerSelectionView.DataContext = DataContext;
			yield break;
		}

		#endregion

		#region Operation

		public Task AwaitReturn(CancellationToken ct)
			=> _smithyCombineEnhancerSelectionView.AwaitReturn(ct);

		public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
			=> _smithyCombineEnhancerSelectionView.AwaitSearch(ct);

		public Task<Belsavio.DataModels.Enhancer> AwaitEnhancerSelect(CancellationToken ct)
			=> _smithyCombineEnhancerSelectionView.AwaitEnhancerClick(ct);

		#endregion

		#region IDisposable

		public void Dispose()
		{
			// The cast is unchecked, so the data context must be a
			// SmithyCombineEnhancerSelectionPageModel.
			var vm = (SmithyCombineEnhancerSelectionPageModel)DataContext;
			vm.ViewPosition = _smithyCombineEnhancerSelectionView.ViewPosition;
		}
		#endregion
	}

	[DataContextType(typeof(SmithyCombineEnhancerPageModel))]
	public class SmithyCombineEnhancerPage : TaskNavigation.Behaviours.PageViewBase<MainScene>, IComposite, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		#region Editor

		[SerializeField]
		SmithyCombineEnhancerView _smithyCombineEnhancerView;

		#endregion

		#region Setup

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			var vm = (SmithyCombineEnhancerPageModel)DataContext;
			// The view does not get the page model itself. It gets a fresh comparison model, which
			// requires SelectedEnhancerId to be set on the group model.
			_smithyCombineEnhancerView.DataContext = vm.GroupModel.CreateSmithyCombineEnhancerComparisonViewModel();
			yield break;
		}

		#endregion

		#region Operation

		public Task AwaitReturn(CancellationToken ct) 
			=> _smithyCombineEnhancerView.AwaitReturn(ct);

		public Task<Belsavio.DataModels.Enhancer> AwaitEnhancerSelect(CancellationToken ct) 
			=> _smithyCombineEnhancerView.AwaitEnhancerSelect(ct);

		#endregion
	}
}
