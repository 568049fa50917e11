/*
 * Shows the blacklist page: it fills the fixed labels with localized text at start, pushes the
 * page model's count and entries into the header and a virtualized list, and removes an entry when
 * its list item is clicked. SetData(object) checks and casts the incoming context, and the typed
 * SetData then copies ListedCount and Contents through the binding setters and wires the click
 * subscription. Later source property changes re-run those same setters by property name.
 * AwaitReturn lets a caller wait for the back button's first click.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using TaskNavigation.Navigatables;

namespace Belsavio.Pages.Others
{
	[DataContextType(typeof(OthersBlacklistPageModel))]
	public class OthersBlacklistView : CommonView, IComposite, IDataContextType
	{
		#region Field
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Text _headerLabelText;
		[SerializeField]
		private Text _headerValueText;
		[SerializeField]
		private Text _subHeadeText;
		[SerializeField]
		private Text _contentListText;
		[SerializeField]
		private VirtualizingGridListView _contentListView;
		[SerializeField]
		private CommonButton _returnButton;
		#endregion Field

		#region Property
		Type IDataContextType.DataContextType { get { return typeof(OthersBlacklistPageModel); } }
		#endregion Property

		#region Method
		protected override void StartInternal()
		{
			_titleText.text = ScriptLocalization.TermDefinition_OthersBlacklistView.Blacklist;

			_headerLabelText.text = ScriptLocalization.TermDefinition_Common.RegisteredCount;
			_subHeadeText.text = ScriptLocalization.TermDefinition_OthersBlacklistView.YouWillBeUnableToReceiveMailAndChatMessageFromPlayerInTheBlacklist;

			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		private void OnDataInitialized(OthersBlacklistPageModel data)
		{
			// Each click casts the clicked item to a content model, takes its Outline.Id and
			// starts the removal without awaiting it. The subscription is kept in
			// DataContextDisposables rather than held by the view.
			DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe(vm => data.RemoveBlacklistAsync(((OthersBlacklistContentModel)vm.EventArgs.Item).Outline.Id, this.GetNavigationToken()).FireAndForget()));
		}
		#endregion Method

		#region View Event
		#region BindingProperty
		#region ListedCount
		[BindingProperty("ListedCount")]
		public string ListedCount
		{
			set { _headerValueText.text = value; }
		}
		#endregion ListedCount

		#region Contents
		[BindingProperty("Contents")]
		public OthersBlacklistContentModel[] Contents
		{
			set
			{
				// A null or empty array shows the placeholder message, and any entries clear it;
				// for example, three entries give an empty string. A null value is still passed on
				// to the list view unchanged.
				_contentListText.text = value
					.EmptyIfNull()
					.Any()
						? string.Empty
						: ScriptLocalization.TermDefinition_OthersBlacklistView.NoPlayerRegisterdInBlacklist;

				_contentListView.DataContext = value;
			}
		}
		#endregion Contents
		#endregion BindingProperty
		#endregion View Event

		#region AwaitReturn
		public Task AwaitReturn(CancellationToken ct)
		{
			// The cancel sound is set on every call, before the wait begins.
			_returnButton.Sound = SoundEffectNames.Cancel;
			// The task completes on the button's first click after this call, and ct can cancel
			// the wait.
			return _returnButton.Click.ToFirstTask(ct, false);
		}
		#endregion AwaitReturn

		#region IDataContext
		#region SetData
		public OthersBlacklistPageModel ViewModel { get { return (OthersBlacklistPageModel)this.DataContext; } }

		protected override void SetData(object source)
		{
			// Unity's overloaded equality makes a destroyed component compare equal to null, so no
			// UI is touched once the view is gone. A null source returns without clearing the
			// current display.
			if (source == null || this == null)
			{
				return;
			}

			var castedSource = source as OthersBlacklistPageModel;
			if (castedSource == null)
			{
				// The throw happens before base.SetData, so a source of the wrong type leaves the
				// previous DataContext in place.
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Others.OthersBlacklistViewModel");
			}

			// The base call runs first, so DataContext and ViewModel already hold the new source
			// when the typed overload fills the UI.
			base.SetData(source);
			SetData(castedSource);
		}

		private void SetData(OthersBlacklistPageModel data)
		{
			ListedCount = data.ListedCount;
			Contents = data.Contents;

			OnDataInitialized(data);
		}
		#endregion SetData

		#region PropertyChanged
		#region OnPropertyChanged
		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var source = this.DataContext as OthersBlacklistPageModel;
			if (source == null)
			{
				return;
			}
		}
		#endregion OnPropertyChanged

		#region SourcePropertyChanged
		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var source = this.DataContext as OthersBlacklistPageModel;
			if (source == null)
			{
				return;
			}
			// Only these two names are mirrored, and all others are ignored. Re-setting Contents
			// also re-evaluates the empty-list placeholder.
			switch (e.PropertyName)
			{
				case "ListedCount":
					ListedCount = source.ListedCount;
					break;

				case "Contents":
					Contents = source.Contents;
					break;
			}
		}
		#endregion SourcePropertyChanged
		#endregion PropertyChanged
		#endregion IDataContext
	}
}
