/*
 * Hub page of the test resources. Each method returns a task that ends on the first click of one
 * button, and the navigator maps that click to the next state. Buttons are picked by list index,
 * so the inspector lists need at least two drama buttons, two field buttons and one thumbnail
 * button.
 */
using WelneLio.UI.Controls;
using System.Collections.Generic;
using UnityEngine;
using TaskNavigation;
using TaskNavigation.Navigation;
using TaskStateMachine;
using TaskNavigation.Behaviours;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using WelneLio;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.TestResources
{
	//テストを実行するページ
	[DataContextType(typeof(TestResourcesPageModel))]
	public class TestResourcesPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private List<CommonButton> _dramaButtons;

		[SerializeField]
		private List<CommonButton> _fieldButtons;

		[SerializeField]
		private List<CommonButton> _thumbnailButtons;

		[SerializeField]
		private CommonButton _returnButton;
	    
		protected override void StartInternal()
		{
		}

		public Task AwaitDrama(CancellationToken ct)
		{
			// Index 0 of the drama list opens the drama list page, and index 1 opens the drama
			// asset page.
			return _dramaButtons[0].Click.ToFirstTask(ct);
		}

		public Task AwaitDramaAsset(CancellationToken ct)
		{
			return _dramaButtons[1].Click.ToFirstTask(ct);
		}

		public Task AwaitFieldBoss(CancellationToken ct)
		{
			return _fieldButtons[0].Click.ToFirstTask(ct);
		}

		public Task AwaitFieldMarch(CancellationToken ct)
		{
			return _fieldButtons[1].Click.ToFirstTask(ct);
		}

		public Task<RewardPlanType> AwaitThumbnail(CancellationToken ct)
		{
			// Select turns the click into the fixed value RarePickupM, so the task carries a
			// RewardPlanType for the navigator to store.
			return _thumbnailButtons[0].Click.Select(x => RewardPlanType.RarePickupM).ToFirstTask(ct);
		}

		public Task AwaitTitle(CancellationToken ct)
		{
			return _returnButton.Click.ToFirstTask(ct);
		}	
	}
}
