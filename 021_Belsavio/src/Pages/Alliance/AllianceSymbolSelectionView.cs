/*
 * Alliance symbol picker screen bound to an AllianceSymbolSelectionPageModel. SetData checks the
 * model's type, fills the grid list from its ContentModels and sends list item clicks to the
 * model's Select. A source change named ContentModels refills the list. Callers await AwaitDecide
 * or AwaitReturn to learn which button was pressed, and the decide task yields the selected icon's
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceSymbolSelectionPageModel))]
	public class AllianceSymbolSelectionView : CommonView, IDataContextType
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		VirtualizingGridListView _contentListView;

		[SerializeField]
		Text _contentListText;

		[SerializeField]
		List<CommonButton> _footerButtons;

		[SerializeField]
		CommonButton _returnButton;

		Type IDataContextType.DataContextType => typeof(AllianceSymbolSelectionPageModel);

		/// <summary>
		/// The decide button is the first entry of _footerButtons, so that list must hold at least
		/// one button.
		/// </summary>
		CommonButton SelectButton => _footerButtons[0];

		protected override void OnInitialized(CancellationToken ct)
		{
			// 言語対応
			_titleText.text = ScriptLocalization.TermDefinition.AllianceSymbol;
			SelectButton.Label = ScriptLocalization.TermDefinition_Common.Decision;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		/// <summary>
		/// The click subscription goes into DataContextDisposables, which ties it to the current
		/// data context rather than to the view itself.
		/// </summary>
		void OnDataInitialized(AllianceSymbolSelectionPageModel data)
		{
			// リストアイテムクリック
			DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe<AllianceSymbolSelectionContentModel>(m => data.Select(m)));
		}

		[BindingProperty("ContentModels")]
		public AllianceSymbolSelectionContentModel[] ContentModels
		{
			set
			{
				_contentListView.DataContext = value;
				// A null or empty array shows the no-selectable-symbol message, and any items
				// clear that text.
				_contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition.NoSelectableAllianceSymbol;
			}
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		public Task<int> AwaitDecide(CancellationToken ct)
		{
			SelectButton.Sound = SoundEffectNames.Ok;
			// The Id is read when the click arrives, so it reflects the icon selected at that
			// moment rather than when this method was called.
			return SelectButton.Click.ToFirstTask(ct).OnSuccess(() => ViewModel.SelectedIcon.Icon.Id);
		}

		public AllianceSymbolSelectionPageModel ViewModel => (AllianceSymbolSelectionPageModel)DataContext;

		protected override void SetData(object source)
		{
			// this == null uses Unity's overloaded equality, so a destroyed view ignores new data.
			if (source == null || this == null)
			{
				return;
			}

			var newVm = source as AllianceSymbolSelectionPageModel;
			if (newVm == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast " + typeof(AllianceSymbolSelectionPageModel));
			}

			// base.SetData runs before the typed overload fills the list and subscribes to clicks.
			base.SetData(source);
			SetData(newVm);
		}

		private void SetData(AllianceSymbolSelectionPageModel data)
		{
			this.ContentModels = data.ContentModels;
			this.OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var viewModel = this.DataContext as AllianceSymbolSelectionPageModel;
			if (viewModel == null)
				return;
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var viewModel = this.DataContext as AllianceSymbolSelectionPageModel;
			if (viewModel == null)
				return;

			switch (e.PropertyName)
			{
				// Only ContentModels changes are mirrored to the view, and other property names
				// are ignored here.
				case "ContentModels":
					ContentModels = viewModel.ContentModels;
					break;
			}
		}
	}
}
