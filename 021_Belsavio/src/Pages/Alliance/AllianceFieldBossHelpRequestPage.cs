/*
 * Page for asking alliance members for help with a field boss: it waits for its page model to load
 * before binding the view, then passes on the view's return signal and its FieldResult. ViewModel
 * reads through to the view, so it reflects whatever model the view holds at the time it is read.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	public class AllianceFieldBossHelpRequestPage : PageViewBase<MainScene>, IComposite, IAssetConsumer
	{
		[SerializeField]
		private AllianceFieldBossHelpRequestView _allianceFieldBossHelpRequestView;

		internal AllianceFieldBossHelpRequestPageModel ViewModel => _allianceFieldBossHelpRequestView.ViewModel;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// The null-forgiving cast only silences the compiler; if DataContext has any other
			// type, pageModel is null and the next line throws.
			AllianceFieldBossHelpRequestPageModel pageModel = (DataContext as AllianceFieldBossHelpRequestPageModel)!;

			yield return pageModel.LoadAsync();

			_allianceFieldBossHelpRequestView.DataContext = DataContext;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _allianceFieldBossHelpRequestView.AwaitReturn(ct);
		}

		public Task<FieldResult> AwaitRunToEnd(CancellationToken ct)
		{
			return _allianceFieldBossHelpRequestView.AwaitRunToEnd(ct);
		}
	}
}
