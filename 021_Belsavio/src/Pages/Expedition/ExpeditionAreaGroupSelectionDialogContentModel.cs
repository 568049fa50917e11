/*
 * Wraps an expedition area group master with its completed ability count for one selection row.
 * The image id and name are read through the master on each access.
 */
using System.Reactive;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using WelneLio;
using Belsavio.DataModels;
using UIScrollView = UnityEngine.UI.ScrollRect;

namespace Belsavio.Pages.Expedition
{
	public partial class ExpeditionAreaGroupSelectionDialogContentModel
	{
		public ExpeditionAreaGroupSelectionDialogContentModel(ExpeditionAreaGroupMaster master, int completedExpeditionAbilityCount)
		{
			// The master is kept whole so that a row click can return it as the dialog's result.
			AreaGroupMaster = master;
			CompletedExpeditionAbilityCount = completedExpeditionAbilityCount;
		}
		public ExpeditionAreaGroupMaster AreaGroupMaster { get; private set; }

		public int ImageId
		{
			get
			{
				return this.AreaGroupMaster.ImageId;
			}
		}

		public string AreaGroupName
		{
			get
			{
				return this.AreaGroupMaster.Name;
			}
		}

		public int CompletedExpeditionAbilityCount { get; private set; }
	}
}
