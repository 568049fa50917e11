/*
 * Binds the recruitment view to the page's data context without loading anything, and passes the
 * view's return signal on as a task.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceRecruitmentPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceRecruitmentView _allianceRecruitmentView;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_allianceRecruitmentView.DataContext = DataContext;

			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _allianceRecruitmentView.AwaitReturn(ct);
		}
	}
}
