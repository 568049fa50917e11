/*
 * Shows a grid of equipment contents for one body part, titled with that part, with a localized
 * message when the grid is empty. It binds to an EquipmentSelectionPageModel: at start and on each
 * data-context change it wires button and list handlers, then pushes contents, part and scroll
 * position into the controls. Property-change events refresh only the control named by the changed
 * property. Callers learn of a return, a chosen equipment or a search condition through the Await
 * methods. The sort dialog writes back to the model's CurrentSort, and Dispose saves the scroll
 * position to the model.
 */
#pragma warning disable 109

using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

using I2.Loc;

using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;

using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
	/// <summary>
	/// 装備選択ビュー
	/// </summary>
	[global::WelneLio.DataContextTypeAttribute(typeof(EquipmentSelectionPageModel))]
	public partial class EquipmentSelectionView : global::WelneLio.UI.Controls.CommonView, global::WelneLio.UI.Controls.IComposite, global::WelneLio.IDataContextType, Belsavio.ResourceModel.IAssetConsumer, Belsavio.ResourceModel.IAudioConsumer, Belsavio.Dialog.IDialogUser, Belsavio.Controls.ISortDialogUser
	{
		[global::UnityEngine.SerializeField]
		private global::UnityEngine.UI.Text _titleText;
		[global::UnityEngine.SerializeField]
		private global::Belsavio.CommonButton _sortButton;
		[global::UnityEngine.SerializeField]
		private global::Belsavio.CommonButton _searchButton;
		[global::UnityEngine.SerializeField]
		private global::WelneLio.UI.Controls.ScrollRectManager _scrollRectManager;
		[global::UnityEngine.SerializeField]
		private global::UnityEngine.UI.Text _contentListText;
		[global::UnityEngine.SerializeField]
		private global::WelneLio.UI.Controls.VirtualizingGridListView _contentListView;
		[global::UnityEngine.SerializeField]
		private global::Belsavio.CommonButton _returnButton;

		/// <summary>
		/// Plain subjects keep no past value, so a selection or search emitted while no Await task
		/// is waiting is not delivered later.
		/// </summary>
		private ISubject<Belsavio.DataModels.Equipment> _selected = new Subject<Belsavio.DataModels.Equipment>();
		private ISubject<AbilityFilterCondition> _search = new Subject<AbilityFilterCondition>();

		public EquipmentSelectionView()
		{
		}

		Type IDataContextType.DataContextType
		{
			get { return typeof(EquipmentSelectionPageModel); }
		}

		public EquipmentSelectionPageModel ViewModel
		{
			get { return (EquipmentSelectionPageModel)DataContext; }
		}

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				var model = this.ViewModel;
				// The early return means the null checks below never take their null branch in
				// this handler.
				if (model == null) return;

				// Handlers are bound before the content is set, so the new list is already wired
				// when it appears.
				this.SetBindingThis(model);
				this.SetContentModels(model == null ? null : model.ContentModels);
				this.SetPart(model == null ? default(Belsavio.DataModels.BodyPart) : model.Part);
				this.SetViewPosition(model == null ? null : model.ViewPosition);
			});
			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				var model = this.ViewModel;
				switch (value.EventArgs.PropertyName)
				{
					case "EquipmentContents":
						this.SetContentModels(model == null ? null : model.ContentModels);
						break;
					case "Part":
						this.SetPart(model == null ? default(Belsavio.DataModels.BodyPart) : model.Part);
						break;
					case "ViewPosition":
						this.SetViewPosition(model == null ? null : model.ViewPosition);
						break;

					// A CurrentSort change is matched here but leaves every control as it is.
					case "CurrentSort":
						break;
				}
			});
			// Applies a model that is already present when start runs, in the same order as the
			// change handler.
			if (this.ViewModel != null)
			{
				var model = this.ViewModel;
				this.SetBindingThis(model);
				this.SetContentModels(model == null ? null : model.ContentModels);
				this.SetPart(model == null ? default(Belsavio.DataModels.BodyPart) : model.Part);
				this.SetViewPosition(model == null ? null : model.ViewPosition);
			}
		}
		protected override void StartInternal()
		{
			// The labels are set before OnStart binds the model.
			this._returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
			this._sortButton.Label = I2.Loc.ScriptLocalization.TermDefinition.SortEnhancer;

			this.OnStart();
		}

		private void SetBindingThis(EquipmentSelectionPageModel value)
		{
			{
				this._returnButton.Sound = global::Belsavio.SoundEffectNames.Cancel;
			}

			{
				this._searchButton.IsVisible = true;
			}

			// These subscriptions go into DataContextDisposables and capture the model current at
			// binding time, so sort and search act on that model.
			this.DataContextDisposables.Add(_sortButton.Click.Subscribe(
				_ => this.ShowSortDialogAsync(value, this.CancelOnUnsubscribed)
				.FireAndForget()
			));

			this.DataContextDisposables.Add(this._contentListView.ItemClicked.Subscribe(x =>
			{
				this.Play(Belsavio.SoundEffectNames.OkSmall, WelneLio.Audio.EnsembleMode.ReplaceInCategory);
				// Every list item must be an EquipmentContentModel; any other item type makes this
				// cast throw.
				this._selected.OnNext(((EquipmentContentModel)x.EventArgs.Item).Equipment);
			}));

			this.DataContextDisposables.Add(this._searchButton.Click.Subscribe(
				_ => WelneLio.TaskHelper.StartCoroutine(this.ShowFilterAbilitiesDialogIterator(value), null)
					.FireAndForget()
			));
		}

		private void SetPart(Belsavio.DataModels.BodyPart value)
		{
			this._titleText.text = value.Format();
		}

		private void SetContentModels(EquipmentContentModel[] value)
		{
			this._contentListView.DataContext = value;
			// For example, a null or empty array gives the empty message formatted with the part
			// name, while one or more items clear the text. The format reads Part from ViewModel,
			// so a model must be bound.
			this._contentListText.text = value.EmptyIfNull().Any() ? string.Empty : string.Format(I2.Loc.ScriptLocalization.TermDefinition_EquipmentSelectionView.EquipmentEmptyFormat, this.ViewModel.Part.Format());
		}

		private void SetViewPosition(float? value)
		{
			// A null position is passed on unchanged to the scroll manager.
			this._scrollRectManager.SetVerticalNormalizedPosition(value);
		}

		internal float ViewPosition
		{
			get { return this._scrollRectManager.VerticalNormalizedPosition; }
		}

		public void Dispose()
		{
			// Stores the current scroll position in the model so the next SetViewPosition can
			// restore it.
			if (this.ViewModel != null) this.ViewModel.ViewPosition = this.ViewPosition;
		}

		private Task ShowSortDialogAsync(EquipmentSelectionPageModel data, CancellationToken ct)
		{
			return this
				.ShowSortDialog(SortLocation.InventoryEquipment, data.CurrentSort, ct)
				.OnSuccess(result =>
				{
					// A null result keeps the current sort.
					if (result != null)
					{
						data.CurrentSort = result;
					}
				});
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return this._returnButton.Click.ToFirstTask(ct);
		}

		public Task<Belsavio.DataModels.Equipment> AwaitSelected(CancellationToken ct)
		{
			return this._selected.ToFirstTask(ct);
		}

		public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
		{
			return this._search.ToFirstTask(ct);
		}

		private System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(EquipmentSelectionPageModel value)
		{
			// The dialog gets the model's ability getter, its part and the search label, and its
			// chosen condition goes to _search, which completes any waiting AwaitSearch.
			return this.SearchByFilterAbilitiesDialog(new FilterAbilitiesDialogModel(value.GetAllAbilities, null, value.Part, true, true, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment), _search.OnNext);
		}
	}

}
