/*
 * Lists the enhancers available in the group's smithy as thumbnail content models in the group's
 * current sort. The sort is stored on the shared group model, so it outlives this view model, and
 * setting it rebuilds the list.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Pages.Enhancer;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
	public class SmithyCombineEnhancerSelectionViewModel : BindableBase
	{
		private IEnumerable<EnhancerThumbnailContentModel> _enhancers;
		public IEnumerable<EnhancerThumbnailContentModel> Enhancers {
			get { return _enhancers; }
			private set { this.SetProperty(ref _enhancers, value); }
		}

		private SmithyCombineEnhancerGroupModel _group;

		private float? _viewPosition;
		public float? ViewPosition {
			get { return _viewPosition; }
			private set { this.SetProperty(ref _viewPosition, value); }
		}

		public ItemSort CurrentSort
		{
			get { return _group.CurrentSort; }
			set {
				_group.CurrentSort = value;
				Enhancers = ToContentModels();
			}
		}

		public SmithyCombineEnhancerSelectionViewModel(SmithyCombineEnhancerGroupModel group)
		{
			_group = group;
			Enhancers = ToContentModels();
			// Copied once from the group; nothing here writes it back or refreshes it.
			ViewPosition = group.ViewPosition;
		}

		private IEnumerable<EnhancerThumbnailContentModel> ToContentModels()
		{
			var enhancers = _group.Smithy.Stackables.GetAvailableEnhancers(CurrentSort.EnhancerSortType);
			// ToArray fixes the result, so later enumerations reuse the same content models.
			return enhancers.ToContentModels(QuantityDisplayMode.AvailableQuantity, false).ToArray();
		}
	}
}
