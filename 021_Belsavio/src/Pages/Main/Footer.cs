using System;
using System.Threading;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Main
{
	/// <summary>
	/// フッター (its data context is a FooterViewModel)
	/// </summary>
	public class Footer : CommonView
	{
		/// <summary>
		/// Faded and made to block or pass input as a whole by SetFooterActive.
		/// </summary>
		[SerializeField]
		private CanvasGroup _footerCanvasGroup;

		/// <summary>
		/// The city/field button: goes to the page the view model offers (PageKeyToNavigate).
		/// </summary>
		[SerializeField]
		private CommonButton _navigateButton;

		private CancellationTokenSource _fadeCts;

		protected override void OnDataContextChanged()
		{
			base.OnDataContextChanged();
			var viewModel = DataContext as FooterViewModel;
			if (viewModel == null) return;
			DataContextDisposables.Add(_navigateButton.Click.Subscribe(_ => viewModel.Navigate(viewModel.PageKeyToNavigate)));
		}

		/// <summary>
		/// Input blocking switches at once while the alpha fades over the given duration.
		/// </summary>
		public void SetFooterActive(bool isActive, float duration)
		{
			_footerCanvasGroup.blocksRaycasts = isActive;

			if (_fadeCts != null)
			{
				_fadeCts.Cancel();
			}
			_fadeCts = new CancellationTokenSource();
			_footerCanvasGroup.FadeAsync(isActive ? 1 : 0, duration, _fadeCts.Token).FireAndForget();
		}

		public void SetInteractable(bool interactable)
		{
			_footerCanvasGroup.interactable = interactable;
		}
	}
}
