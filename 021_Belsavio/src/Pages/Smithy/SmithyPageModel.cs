using System.Collections;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using SystemAsync;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The smithy's home: its running craft job, and the reports of finished crafts and redraws,
	/// raised one after another once they are loaded.
	/// </summary>
	public class SmithyPageModel : DisposeOnDetachingBindableBase
	{
		private readonly SmithyGroupModel _groupModel;

		private readonly AsyncHandlerList<SmithyReportDialogModelBase> _equipmentCrafted = new AsyncHandlerList<SmithyReportDialogModelBase>();

		public SmithyPageModel(SmithyGroupModel groupModel)
		{
			_groupModel = groupModel;
		}

		public JobContentModel RelatedJob
		{
			get { return _groupModel.Model.CraftJob.Item; }
		}

		/// <summary>
		/// Another equipment can be crafted while no craft job runs.
		/// </summary>
		public bool CanCraftEquipment
		{
			get { return RelatedJob == null; }
		}

		public IAsyncEvent<SmithyReportDialogModelBase> EquipmentCrafted
		{
			get { return _equipmentCrafted; }
		}

		public Task LoadAsync()
		{
			return TaskHelper.StartCoroutine(LoadIterator(), null);
		}

		private IEnumerator LoadIterator()
		{
			var t = _groupModel.Model.GetSmithyInfoAsync();
			yield return t;
			foreach (var info in t.Result.SmithyInfos)
			{
				var report = info.Discriminator == SmithyInfoType.Craft
					? new SmithyCraftEquipmentReportDialogModel(_groupModel.Model, (SmithyInfoCraft)info)
					: new SmithyReportDialogModelBase { SmithyInfo = info };
				yield return _equipmentCrafted.InvokeAsync(this, report);
			}
		}
	}
}
