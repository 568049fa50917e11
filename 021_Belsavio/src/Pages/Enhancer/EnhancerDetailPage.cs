/*
 * Shows one enhancer's details (name, thumbnail, grade, available/total quantity, abilities and
 * description) from an EnhancerDetailPageModel, and offers awaitable tasks for the flow that
 * drives the page. Model data reaches the screen through DataContextChanged and property-change
 * events, which call SetEnhancer and SetAbilityContentModels. SetBindingThis subscribes the clicks
 * for a given model. Add and remove clicks open a confirmation dialog first, and only a confirmed
 * choice is pushed into the subjects that AwaitAdded and AwaitRemoved turn into tasks.
 * StartInternal sets the localized labels, hides combine and paging, then calls OnStart to wire
 * the bindings.
 */
namespace Belsavio.Pages.Enhancer
{
	using GeneratedCommon.Tasks;
	using I2.Loc;
	using Belsavio.Controls;
	using Belsavio.Dialog;
	using Belsavio.ResourceModel;
	using WelneLio;
	using WelneLio.UI.Controls;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reactive.Subjects;
	using System.Threading;
	using System.Threading.Tasks;
	using TaskNavigation.Behaviours;
	using TaskNavigation.Navigatables.Dialogs;
	using UnityEngine;
	using UnityEngine.UI;
	using WelneLio.Audio;
	using Belsavio.Common.Thumbnail;

	[DataContextType(typeof(EnhancerDetailPageModel))]
	public class EnhancerDetailPage : PageViewBase<MainScene>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, global::IGoldConsumptionDialogUser
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private ContentControl _thumbnailContentControl;
		[SerializeField]
		private Text _gradeLabelText;
		[SerializeField]
		private Text _gradeText;
		[SerializeField]
		private Text _quantityLabelText;
		[SerializeField]
		private Text _quantityText;
		[SerializeField]
		private Text _abilityHeaderText;
		[SerializeField]
		private ListView _abilityListView;
		[SerializeField]
		private Text _descriptionHeaderText;
		[SerializeField]
		private Text _descriptionText;
		[SerializeField]
		private GameObject _pagingGroup;
		[SerializeField]
		private CommonButton _prevButton;
		[SerializeField]
		private CommonButton _nextButton;
		[SerializeField]
		private List<CommonButton> _footerButtons;
		[SerializeField]
		private CommonButton _returnButton;

		/// <summary>
		/// These subjects fire only after the user confirms in a dialog, so a click that ends in
		/// Cancel never completes AwaitAdded or AwaitRemoved.
		/// </summary>
		private Subject<Null> _addClicked = new Subject<Null>();
		private Subject<Null> _removeClicked = new Subject<Null>();

		#region Object Lifetime

		public EnhancerDetailPage() { }

		#endregion Object Lifetime

		#region IDataContextType


		/// <summary>
		/// Gets `System.Type` of `ViewModel` of this view.
		/// </summary>
		Type IDataContextType.DataContextType
		{
			get { return typeof(EnhancerDetailPageModel); }
		}

		/// <summary>
		/// Gets view model of this view.
		/// </summary>
		public EnhancerDetailPageModel ViewModel { get { return (EnhancerDetailPageModel)DataContext; } }

		/// <summary>
		/// Three entry points keep the view in step with its model: a new DataContext rebinds
		/// clicks and refreshes everything, property changes refresh only Enhancer and
		/// AbilityContentModels (the other names are ignored), and the final block covers a model
		/// that was already set before Start.
		/// </summary>
		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				// SetBindingThis registers its click subscriptions in DataContextDisposables.
				SetBindingThis(ViewModel);
				SetEnhancer(ViewModel != null ? ViewModel.Enhancer : null);
				SetAbilityContentModels(ViewModel != null ? ViewModel.AbilityContentModels : null);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "Enhancer":
						SetEnhancer(ViewModel != null ? ViewModel.Enhancer : null);
						break;

					case "AbilityContentModels":
						SetAbilityContentModels(ViewModel != null ? ViewModel.AbilityContentModels : null);
						break;

					case "Equipment":
						break;

					case "NextItem":
						break;

					case "PreviousItem":
						break;

					default:
						break;
				}
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetEnhancer(ViewModel != null ? ViewModel.Enhancer : null);
				SetAbilityContentModels(ViewModel != null ? ViewModel.AbilityContentModels : null);
			}
		}

		#endregion IDataContextType


		/// <summary>
		/// The footer list must hold at least three buttons in the order remove, add, combine,
		/// because these getters index it directly.
		/// </summary>
		private CommonButton RemoveButton { get { return _footerButtons[0]; } }

		private CommonButton AddButton { get { return _footerButtons[1]; } }

		private CommonButton CombineButton { get { return _footerButtons[2]; } }

		protected override void StartInternal()
		{
			base.StartInternal();

			_gradeLabelText.text = ScriptLocalization.TermDefinition_Common.Grade;
			_quantityLabelText.text = ScriptLocalization.TermDefinition.LabelForEnhancerQuantity;
			_abilityHeaderText.text = ScriptLocalization.TermDefinition.Ability;
			_descriptionHeaderText.text = ScriptLocalization.TermDefinition.Detail;
			RemoveButton.Label = ScriptLocalization.TermDefinition.RemoveEnhancer;
			AddButton.Label = ScriptLocalization.TermDefinition.AddEnhancer;
			AddButton.Label = ScriptLocalization.TermDefinition.AddEnhancer;
			CombineButton.Label = ScriptLocalization.TermDefinition.UpgradeEnhancer;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
			AddButton.Name = "AddEnhancerButton";

			// Combine and paging start hidden; AwaitCombine and AllowMoveEnhancerIndex are what
			// reveal them.
			CombineButton.gameObject.SetActive(false);
			_pagingGroup.gameObject.SetActive(false);

			OnStart();
		}

		#region Inputs

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		/// <summary>
		/// The task completes on the first confirmed removal, not on the raw button click.
		/// </summary>
		public Task AwaitRemoved(CancellationToken ct)
		{
			RemoveButton.gameObject.SetActive(true);
			return this.RemoveClicked.ToFirstTask(ct);
		}

		/// <summary>
		/// Unlike add and remove, combine has no confirmation dialog, so this task completes on the
		/// raw click.
		/// </summary>
		public Task AwaitCombine(CancellationToken ct)
		{
			CombineButton.gameObject.SetActive(true);
			return CombineButton.Click.ToFirstTask(ct);
		}

		public Task AwaitAdded(CancellationToken ct)
		{
			AddButton.gameObject.SetActive(true);
			return this.AddClicked.ToFirstTask(ct);
		}

		#endregion Inputs

		private IObservable<Null> AddClicked
		{
			get { return _addClicked; }
		}

		private IObservable<Null> RemoveClicked
		{
			get { return _removeClicked; }
		}

		/// <summary>
		/// Loads the current enhancer's texture before the page is shown, so ViewModel and its
		/// Enhancer must already be set when initialization runs.
		/// </summary>
		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			yield return this.PreloadEnhancerTextureAsync(ViewModel.Enhancer.ImageId);
		}

		#region Bindings

		private void SetBindingThis(EnhancerDetailPageModel value)
		{
			// Each handler captures the model passed in, so a click acts on that model even if
			// DataContext changes later. The coroutines are fire-and-forget and are not awaited
			// here.
			DataContextDisposables.Add(_thumbnailContentControl.Click.Subscribe(_ => ZoomIterator(value).StartCoroutine().FireAndForget()));
			DataContextDisposables.Add(RemoveButton.Click.Subscribe(_ => this.OnRemoved(value)));
			DataContextDisposables.Add(AddButton.Click.Subscribe(_ => this.OnAdded(value)));
			DataContextDisposables.Add(_prevButton.Click.Subscribe(_ => PreviousIterator(value).StartCoroutine().FireAndForget()));
			DataContextDisposables.Add(_nextButton.Click.Subscribe(_ => NextIterator(value).StartCoroutine().FireAndForget()));
		}

		#endregion Bindings

		#region IEnumerator

		IEnumerator ZoomIterator(EnhancerDetailPageModel value)
		{
			var dialogManager = this.GetDialogGroup();
			var model = new EnhancerDetailZoomDialogModel(value.Enhancer);
			var task = dialogManager.ShowDialogAsync(model);
			yield return task.AsCoroutine();
		}

		/// <summary>
		/// The neighbour's texture is loaded before MovePrevious is called, so the model switches
		/// only after its image is ready. NextIterator follows the same order.
		/// </summary>
		IEnumerator PreviousIterator(EnhancerDetailPageModel value)
		{
			yield return this.PreloadEnhancerTextureAsync(value.PreviousItem.ImageId);
			value.MovePrevious();
			yield break;
		}

		IEnumerator NextIterator(EnhancerDetailPageModel value)
		{
			yield return this.PreloadEnhancerTextureAsync(value.NextItem.ImageId);
			value.MoveNext();
			yield break;
		}

		/// <summary>
		/// Builds the confirmation text from an optional prefix plus a fixed part. With equipment,
		/// the message is UponFormat filled with the equipment name followed by
		/// ConfirmationAddEnhancerFormat filled with the enhancer name; without equipment, only the
		/// second part is used. The enhancer is read from this.Enhancer, which holds the one last
		/// shown, not from value.
		/// </summary>
		void OnAdded(EnhancerDetailPageModel value)
		{
			var enhancer = this.Enhancer;

			string message = string.Empty;
			if (value.Equipment != null)
			{
				message += string.Format(ScriptLocalization.TermDefinition.UponFormat, value.Equipment.Name);
			}
			message += string.Format(ScriptLocalization.TermDefinition.ConfirmationAddEnhancerFormat, enhancer.Name);

			var dialogGroup = this.GetDialogGroup();
			dialogGroup.ShowConfirmationMessageAsync(message, mode: CommonDialogMode.OkCancel).OnSuccess(ok =>
			{
				if (ok)
				{
					// Only OK plays the slot sound and signals AddClicked; Cancel does nothing.
					this.Play(SoundEffectNames.ChangeEquipmentSlot, EnsembleMode.IgnoreInCategory);
					_addClicked.OnNext(null);
				}
			}).FireAndForget();
		}

		void OnRemoved(EnhancerDetailPageModel value)
		{
			// Reads value.Equipment.Id, so the model must have equipment here. A true dialog
			// result fires RemoveClicked.
			this.GetConsumableDialogManager().ShowRemoveEnhancerAsync(value.Equipment.Id, Enhancer.Id).OnSuccess(isUse =>
			{
				if (isUse)
					_removeClicked.OnNext(null);
			}).FireAndForget();
		}

		#endregion

		public void AllowMoveEnhancerIndex()
		{
			_pagingGroup.gameObject.SetActive(true);
		}

		#region Private Methods

		private void SetAbilityContentModels(AbilityContentModel[] value)
		{
			_abilityListView.DataContext = value;
		}

		/// <summary>
		/// value must be non-null, because its Name is read right away. Quantity is shown as
		/// available over total; for example, 3 available of 5 displays "3/5".
		/// </summary>
		private void SetEnhancer(Belsavio.DataModels.Enhancer value)
		{
			this.Enhancer = value;

			_titleText.text = Enhancer.Name;

			_thumbnailContentControl.DataContext = new EnhancerThumbnailContentModel(Enhancer, Belsavio.DataModels.QuantityDisplayMode.Quantity);

			_gradeText.text = this.Enhancer.Grade.FormatGrade();
			_quantityText.text = Enhancer.AvailableQuantity + "/" + Enhancer.Quantity;
			_descriptionText.text = Enhancer.EnhancerMaster.Info.Description;
		}

		/// <summary>
		/// Holds the enhancer currently displayed, so OnAdded and OnRemoved use what the user sees.
		/// </summary>
		private Belsavio.DataModels.Enhancer Enhancer { get; set; }

		#endregion Private Methods
	}
}
