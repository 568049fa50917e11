/*
 * Trade page that creates Back and Registration buttons when it starts. It exposes each button's
 * first click as a task. The navigator awaits these tasks to move to offer submission or to go
 * back. The view model is read straight from DataContext.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using GeneratedCommon.Tasks;
using I2.Loc;
using UnityEngine;
using UniRx;

namespace Belsavio.Pages.Trade
{
	[DataContextType(typeof(TradePageModel))]
	public class TradePage : PageViewBase<MainScene>, IDataContextType
	{
		[SerializeField]
		private CommonButton _returnButton;
		
		[SerializeField]
		private CommonButton _submissionButton; // 出品ボタン

		Type IDataContextType.DataContextType
		{
			get { return typeof(TradePageModel); }
		}

		public TradePageModel ViewModel
		{
			// Cast of DataContext: if it holds another type, this throws InvalidCastException. A
			// null context gives null.
			get { return (TradePageModel)this.DataContext; }
		}

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				var vm = this.ViewModel;
				if (vm == null) { return; }
			});

			if (this.ViewModel != null)
			{
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			this.OnStart();
		}

		protected override Task StartAsync(CancellationToken ct)
		{
			// Both buttons are created at once, with different position arguments. The returned
			// task completes only when both creations have finished. AwaitSubmission and
			// AwaitReturn read the fields these callbacks set.
			var returnButtonCreation = this.gameObject.CreateButton(ScriptLocalization.TermDefinition_Common.Back, 0, 450)
				.OnSuccess(b => this._returnButton = b);
			var submissionButtonCreation = this.gameObject.CreateButton(ScriptLocalization.TermDefinition_Common.Registration, 0, 350)
				.OnSuccess(b => this._submissionButton = b);
			return Task.WhenAll(returnButtonCreation, submissionButtonCreation);
		}

		public Task AwaitSubmission(CancellationToken ct)
		{
			return this._submissionButton.Click.ToFirstTask(ct);
		}
		
		public Task AwaitReturn(CancellationToken ct)
		{
			return this._returnButton.Click.ToFirstTask(ct);
		}
	}
}
