/*
 * Loads the crafting history from the smithy model and exposes it as content models for binding.
 * LoadAsync runs a coroutine that fetches the history and then replaces ContentModels in one
 * assignment, which raises a change notification. ContentModels stays null until the first load
 * completes.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The crafting history, newest first, as the smithy model returns it.
	/// </summary>
	public class SmithyCraftEquipmentHistoryPageModel : DisposeOnDetachingBindableBase
	{
		private readonly SmithyGroupModel _groupModel;

		private SmithyCraftEquipmentHistoryContentModel[] _contentModels;

		/// <summary>
		/// This is a cached event argument for ContentModels, reused on every change.
		/// </summary>
		private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

		public SmithyCraftEquipmentHistoryPageModel(SmithyGroupModel groupModel)
		{
			_groupModel = groupModel;
		}

		public SmithyCraftEquipmentHistoryContentModel[] ContentModels
		{
			get { return _contentModels; }
			set { SetProperty(ref _contentModels, value, ContentModelsProperty); }
		}

		public Task LoadAsync(CancellationToken ct)
		{
			return TaskHelper.StartCoroutine(LoadIterator(), ct);
		}

		private IEnumerator LoadIterator()
		{
			var t = _groupModel.Model.GetCraftedEquipmentHistoryAsync();
			yield return t;
			// Result is read after the yield. Each history entry becomes one content model, in the
			// order the fetch returned them.
			ContentModels = t.Result.Select(x => new SmithyCraftEquipmentHistoryContentModel(x)).ToArray();
		}
	}
}
