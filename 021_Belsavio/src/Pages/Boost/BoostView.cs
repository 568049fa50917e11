/*
 * Unity view for the boost page: a localized title, a list of category content models taken from
 * BoostViewModel, and a back button. On start it subscribes so that the list is rebuilt whenever
 * the data context changes or the view model raises "Items". It then fills the list once for a
 * view model that is already set. AwaitReturn lets page logic wait for the back button.
 */
using System;
using System.Linq;
using System.Threading;
using WelneLio.UI.Controls;
using WelneLio;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using I2.Loc;


namespace Belsavio.Pages.Boost
{
	[DataContextType(typeof(BoostViewModel))]
	public class BoostView : CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField]
		private Text		_titleText = default(Text);
		[SerializeField]
		private ListView	_contentListView = default(ListView);
		[SerializeField]
		private CommonButton	_returnButton = default(CommonButton);

		System.Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(BoostViewModel);
			}
		}

		public BoostViewModel ViewModel
		{
			get
			{
				return (BoostViewModel)this.DataContext;
			}
		}

		void OnStart()
		{
			DataContextChanged.Subscribe((dc) =>
			{
				// A data context change that leaves no view model is ignored, and the list keeps
				// its previous items.
				if (ViewModel == null)
					return;

				SetItems(ViewModel == null ? null : ViewModel.Items);
			});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch(value.EventArgs.PropertyName)
				{
					case "Items":			SetItems(ViewModel == null ? null : ViewModel.Items);				break;
				}
			});
			
			// Covers a view model that was assigned before these subscriptions existed, since no
			// change event would fire for it.
			if( ViewModel != null )
				SetItems( ViewModel == null ? null : ViewModel.Items );
		}

		protected override void StartInternal()
		{
			OnStart();
			_titleText.text						= ScriptLocalization.TermDefinition.Boost;
			_returnButton.Label					= ScriptLocalization.TermDefinition_Common.Back;
			
		}

		private void SetItems(System.Collections.Generic.IEnumerable<BoostCategoryContentModelBase> value)
		{
			// Copies the sequence into a new array, so the list view holds a fixed snapshot.
			_contentListView.ItemsSource = value.ToArray();
		}
		public System.Threading.Tasks.Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			// Sets the cancel sound, then completes on the first click after this call, or is
			// cancelled through ct.
			return _returnButton.Click.ToFirstTask(ct);
		}
	}
}
