/*
 * Binds the reinforcement view to the page's data context without loading anything.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceReinforcementPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceReinforcementView _allianceReinforcementView;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_allianceReinforcementView.DataContext = DataContext;

			yield break;
		}

		/// <summary>
		/// Returns a task built from the token itself, not from the view, so the page gives no
		/// completion signal of its own apart from that token.
		/// </summary>
		public Task AwaitRunToEnd(CancellationToken ct)
		{
			return ct.ToTask();
		}
	}
}
