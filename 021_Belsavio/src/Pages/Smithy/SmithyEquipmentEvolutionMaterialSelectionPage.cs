/*
 * Unity page that shows the view model's equipment entries in a virtualized grid and turns clicks
 * into awaitable tasks. StartInternal calls OnStart, which subscribes to data-context changes and
 * to ContentModels changes, and binds at once if a view model is already set. Each binding adds an
 * ItemClicked subscription to DataContextDisposables, and that subscription forwards the clicked
 * entry's Equipment into _selected. Callers then await AwaitEquipmentSelection or AwaitReturn.
 */
using System;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation;
using TaskNavigation.Behaviours;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
	[DataContextType(typeof(SmithyEquipmentEvolutionMaterialSelectionPageModel))]
	public class SmithyEquipmentEvolutionMaterialSelectionPage : PageViewBase<MainScene>, IDataContextType
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private VirtualizingGridListView _contentListView;
		[SerializeField]
		private CommonButton _returnButton;
		
		/// <summary>
		/// One subject serves every binding; because a Subject does not replay, a selection task
		/// only sees clicks made after it was requested.
		/// </summary>
		private ISubject<Belsavio.DataModels.Equipment> _selected = new Subject<Belsavio.DataModels.Equipment>();
		
		System.Type IDataContextType.DataContextType
		{
			get { return typeof(SmithyEquipmentEvolutionMaterialSelectionPageModel); }
		}

		public SmithyEquipmentEvolutionMaterialSelectionPageModel ViewModel
		{
			get { return (this.DataContext as SmithyEquipmentEvolutionMaterialSelectionPageModel); }
		}
		
		private void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				// The as-cast in ViewModel yields null for any other context type, and such
				// contexts are ignored.
				if (this.ViewModel == null)
				{
					return;
				}
				this.SetBindingThis(this.ViewModel);
				this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
			});
			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
				// Only ContentModels is reflected into the grid; other property changes are
				// ignored.
				case "ContentModels":
					this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
					break;
				}
			});
			// Covers a data context assigned before OnStart subscribed, which the
			// DataContextChanged handler would otherwise miss.
			if (this.ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
				this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
			}
		}

		protected override void StartInternal()
		{
			this.OnStart();
			
			// Title and return label are set from localization once, after binding.
			_titleText.text = ScriptLocalization.TermDefinition_Common.EquipmentEvolution;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}
		
		private void SetBindingThis(SmithyEquipmentEvolutionMaterialSelectionPageModel value)
		{
			// Forwards the Equipment of each clicked grid entry, not the entry itself.
			this.DataContextDisposables.Add(this._contentListView.ItemClicked.Subscribe<EquipmentContentModel>(x => this._selected.OnNext(x.Equipment)));
		}
		
		private void SetContentModels(EquipmentContentModel[] value)
		{
			// The grid takes the array itself as its data context.
			this._contentListView.DataContext = value;
		}
		
		public Task AwaitReturn(CancellationToken ct)
		{
			// Completes on a click of the return button; ct is passed through for cancellation.
			return _returnButton.Click.ToFirstTask(ct);
		}
		public Task<Belsavio.DataModels.Equipment> AwaitEquipmentSelection(CancellationToken ct)
		{
			// Completes with the equipment forwarded from a grid click; ct is passed through for
			// cancellation.
			return _selected.ToFirstTask(ct);
		}
	}
}
