/*
 * Page for submitting a trade offer. On start it creates a Back button and exposes that button's
 * first click as a task, which the navigator awaits to leave the page.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using GeneratedCommon.Tasks;
using I2.Loc;
using UnityEngine;
using UniRx;

namespace Belsavio.Pages.Trade
{
	[DataContextType(typeof(TradeOfferSubmissionPageModel))]
	public class TradeOfferSubmissionPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private CommonButton _returnButton;
		
		protected override void StartInternal()
		{
			base.StartInternal();
		}

		protected override Task StartAsync(CancellationToken ct)
		{
			// The created button overwrites the serialized field once creation succeeds.
			// AwaitReturn reads that field.
			return this.gameObject.CreateButton(ScriptLocalization.TermDefinition_Common.Back)
				.OnSuccess(b => this._returnButton = b);
		}
		
		public Task AwaitReturn(CancellationToken ct)
		{
			return this._returnButton.Click.ToFirstTask(ct);
		}
	}
}
