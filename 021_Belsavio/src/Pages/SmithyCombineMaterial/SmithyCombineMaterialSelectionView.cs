/*
 * Shows a grid of material thumbnails that the user can pick from, along with a sort button, a
 * message when the list is empty and a return button. StartInternal sets the localized labels and
 * then calls OnStart. OnStart binds the page model right away if one is already present, again
 * whenever the data context changes, and refreshes the grid whenever the model reports a
 * MaterialContents change. Callers get the user's choice by awaiting AwaitItemClick or
 * AwaitReturn; each task completes on the first matching event or when its token is cancelled.
 */
using System;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common.Thumbnail;
using Belsavio.ResourceModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Pages.SmithyCombineMaterial
{
	[DataContextType(typeof(SmithyCombineMaterialSelectionPageModel))]
	public class SmithyCombineMaterialSelectionView : CommonView, IDataContextType, IComposite, ISortDialogUser, ResourceModel.IAudioConsumer
	{
		[SerializeField] Text _titleText;
		[SerializeField] CommonButton _sortButton;
		[SerializeField] Text _contentListText;
		[SerializeField] VirtualizingGridListView _contentListView;
		[SerializeField] CommonButton _returnButton;

		public SmithyCombineMaterialSelectionView()
		{
		}

		#region IDataContextType

		System.Type IDataContextType.DataContextType
		{
			get { return typeof(SmithyCombineMaterialSelectionPageModel); }
		}

		public SmithyCombineMaterialSelectionPageModel ViewModel
		{
			get
			{
				return (SmithyCombineMaterialSelectionPageModel)this.DataContext;
			}
		}
		#endregion

		#region   MVVM-bindings

		void OnStart()
		{
			// On each new data context, the sort-click subscription is made again for that model,
			// and the grid is reloaded from its contents.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;
				this.SetBindingThis(ViewModel);
				this.SetMaterialContents(this.ViewModel?.MaterialContents);
			});
			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "MaterialContents":
						this.SetMaterialContents(this.ViewModel?.MaterialContents);
						break;
				}
			});
			// Covers a model that was assigned before OnStart ran, since no change event will
			// arrive for it afterwards.
			if (ViewModel != null)
			{
				this.SetBindingThis(ViewModel);
				this.SetMaterialContents(this.ViewModel?.MaterialContents);
			}
		}

		#endregion	//  MVVM-bindings

		#region Setup
		protected override void StartInternal()
		{
			base.StartInternal();
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineMaterialSelectionView.EnhanceMaterial;
			_sortButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Sort;
			_returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;

			OnStart();
		}

		private void SetBindingThis(SmithyCombineMaterialSelectionPageModel value)
		{
			// The lambda captures this particular model, so the sort chosen in the dialog is
			// written back to the model that was bound when the click was subscribed.
			this.DataContextDisposables.Add(this._sortButton.Click.Subscribe(() => this.ShowSortDialogIterator(value).FireAndForget()));
		}

		private async Task ShowSortDialogIterator(SmithyCombineMaterialSelectionPageModel value)
		{
			await this.ShowSortDialog(SortLocation.SmithyCombineMaterial, value.CurrentSort, this.GetNavigationToken())
				.OnSuccess(result =>
				{
					// A null result leaves the current sort as it was.
					if (result != null)
					{
						value.CurrentSort = result;
					}
				});
		}

		private void SetMaterialContents(MaterialThumbnailContentModel[] value)
		{
			// A null or empty array shows the no-material text, and a non-empty one clears it; the
			// grid is given the same value either way, null included.
			_contentListText.text = value.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineMaterialSelectionView.NoMaterialFound;
			_contentListView.DataContext = value;
		}

		#endregion	//Setup

		#region   Event

		public Task<DataModels.Material> AwaitItemClick(CancellationToken ct)
		{
			// The cast requires every grid item to be a MaterialThumbnailContentModel; the sound
			// plays before the material is handed to the awaiting caller.
			return _contentListView.ItemClicked.Select(x =>
			{
				this.Play(SoundEffectNames.OkSmall);
				return ((MaterialThumbnailContentModel)x.EventArgs.Item).Material;
			}).ToFirstTask(ct);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			// The cancel sound is set on every call, before the caller waits for the first click.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		#endregion	//  Event
	}
}
