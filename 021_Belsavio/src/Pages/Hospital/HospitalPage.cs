/*
 * Page shell for the hospital screen. During initialization it passes its own data context to the
 * embedded HospitalPageView, and it forwards the return wait to that view.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using UnityEngine;
using TaskStateMachine;
using TaskNavigation.Navigation;

namespace Belsavio.Pages.Hospital
{
	public class HospitalPage : PageViewBase<MainScene>, IPageName
	{
		#region Fields

		[SerializeField]
		private HospitalPageView _hospitalPageBase;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Depends on the view's model, so it reads correctly only after initialization has set the
		/// data context; offense gives "Hospital", otherwise "HospitalForDefense".
		/// </summary>
		public string PageName
		{
			get { return _hospitalPageBase.ViewModel.IsOffense ? "Hospital" : "HospitalForDefense"; }
		}

		#endregion Properties

		#region Constructors

		#endregion Constructors

		#region Methods

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_hospitalPageBase.DataContext = DataContext;
			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _hospitalPageBase.AwaitReturn(ct);
		}
		#endregion Methods
	}
}
