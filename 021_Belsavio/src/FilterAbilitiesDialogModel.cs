/*
 * Lets the player pick body parts and abilities to filter by, and returns the choice as an
 * AbilityFilterCondition. When first attached, the model builds one toggle per body part and one
 * per ability, and enables only the abilities offered for the parts now selected. It also keeps
 * IsSearchButtonEnabled in step with the toggles. The dialog binds its list views to those
 * toggles, flips them on click and calls UpdateAbilities after a body part click. On search it
 * closes with the selected part and the enabled, ticked abilities; closing without searching
 * yields the default condition, which the extension coroutine ignores.
 */
using System;
using System.Linq;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio
{
    public class FilterAbilitiesDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Holds the backing values of the four notifying properties so that SetProperty can update
        /// each one by ref.
        /// </summary>
        private struct NotifyRecord
        {
            public bool ShowBodyPartSelection;
            public bool IsSearchButtonEnabled;
            public EquipmentBodyPartToggleContentModel[] BodyPartModels;
            public AbilityToggleContentModel[] AbilityModels;
        }

        private NotifyRecord _value;

        /// <summary>
        /// Event args are made once per property and reused on every change notification.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs ShowBodyPartSelectionProperty =
            new System.ComponentModel.PropertyChangedEventArgs(nameof(ShowBodyPartSelection));

        private static readonly System.ComponentModel.PropertyChangedEventArgs IsSearchButtonEnabledProperty =
            new System.ComponentModel.PropertyChangedEventArgs(nameof(IsSearchButtonEnabled));

        private static readonly System.ComponentModel.PropertyChangedEventArgs BodyPartModelsProperty =
            new System.ComponentModel.PropertyChangedEventArgs(nameof(BodyPartModels));

        private static readonly System.ComponentModel.PropertyChangedEventArgs AbilityModelsProperty =
            new System.ComponentModel.PropertyChangedEventArgs(nameof(AbilityModels));

        /// <summary>
        /// Order here is the order the body part toggles are shown in. Any is included as its own
        /// toggle alongside the individual parts.
        /// </summary>
        private static readonly BodyPart[] BodyParts =
            new []
            {
                BodyPart.Head,
                BodyPart.Body,
                BodyPart.LeftHand,
                BodyPart.RightHand,
                BodyPart.Legs,
                BodyPart.Any,
            };

        /// <summary>
        /// Returns the abilities on offer for a body part. It is called with Any for the full list,
        /// and with the current selection to decide which toggles are enabled.
        /// </summary>
        private readonly Func<BodyPart, AbilityDisplayMaster[]> _getAbilities;
        private readonly AbilityCode[] _selectedAbilities;
        private readonly BodyPart _selectedPart;
        private readonly bool _isBodyPartSelectable;

        public FilterAbilitiesDialogModel(
            Func<BodyPart, AbilityDisplayMaster[]> getAbilities,
            AbilityCode[] selectedAbilities,
            BodyPart selectedPart,
            bool isBodyPartSelectable,
            bool isShowBodyPartSelection,
            string titleText)
        {
            _getAbilities = getAbilities;
            _selectedAbilities = selectedAbilities;
            _selectedPart = selectedPart;
            _isBodyPartSelectable = isBodyPartSelectable;
            TitleText = titleText;

            // Only this notifying property is set here. The toggle arrays stay null until
            // OnFirstAttaching builds them, and SelectedPart, CanSearch and UpdateAbilities all
            // read them.
            ShowBodyPartSelection = isShowBodyPartSelection;
        }

        public bool ShowBodyPartSelection
        {
            get => _value.ShowBodyPartSelection;
            set => SetProperty(ref _value.ShowBodyPartSelection, value, ShowBodyPartSelectionProperty);
        }

        public bool IsSearchButtonEnabled
        {
            get => _value.IsSearchButtonEnabled;
            set => SetProperty(ref _value.IsSearchButtonEnabled, value, IsSearchButtonEnabledProperty);
        }

        public string TitleText { get; private set; }

        public EquipmentBodyPartToggleContentModel[] BodyPartModels
        {
            get => _value.BodyPartModels;
            set => SetProperty(ref _value.BodyPartModels, value, BodyPartModelsProperty);
        }

        public AbilityToggleContentModel[] AbilityModels
        {
            get => _value.AbilityModels;
            set => SetProperty(ref _value.AbilityModels, value, AbilityModelsProperty);
        }

        /// <summary>
        /// Searching needs at least one body part, plus one ability that is both on offer and
        /// ticked. A ticked ability made unavailable by a part change does not count.
        /// </summary>
        private bool CanSearch
        {
            get =>
                SelectedPart != 0 &&
                AbilityModels
                    .Where(x => x.IsEnabled)
                    .Any(x => x.IsSelected);
        }

        /// <summary>
        /// ORs together the parts of every selected toggle, starting from no part. With Head and
        /// Legs checked the result is Head | Legs; with none checked it is 0.
        /// </summary>
        public BodyPart SelectedPart =>
            BodyPartModels
                .Aggregate(
                    (BodyPart)0,
                    (part, toggle) => toggle.IsSelected
                        ? part | toggle.BodyPart
                        : part);

        /// <summary>
        /// Order matters here. Body part toggles come first because UpdateAbilities reads
        /// SelectedPart from them, and abilities are enabled before CanSearch is taken. The
        /// subscriptions are added last, once both arrays exist.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            BodyPartModels = CreateBodyPartModels(_selectedPart, _isBodyPartSelectable);

            AbilityModels = CreateAbilityToggleContentModels();
            UpdateAbilities();

            IsSearchButtonEnabled = CanSearch;

            SubscribeBodyPartSelectChanged();
            SubscribeAbilitySelectChanged();
        }

        /// <summary>
        /// Any property change on a toggle, not only on IsSelected, re-evaluates whether search is
        /// allowed; the subscriptions are held in Disposables.
        /// </summary>
        private void SubscribeBodyPartSelectChanged()
        {
            foreach (var toggle in BodyPartModels)
            {
                Disposables.Add(
                    toggle.PropertyChangedAsObservable()
                        .Subscribe(_ => IsSearchButtonEnabled = CanSearch));
            }
        }

        private void SubscribeAbilitySelectChanged()
        {
            foreach (var toggle in AbilityModels)
            {
                Disposables.Add(
                    toggle.PropertyChangedAsObservable()
                        .Subscribe(_ => IsSearchButtonEnabled = CanSearch));
            }
        }

        /// <summary>
        /// Every ability offered for Any gets a toggle, numbered by position and ticked if its code
        /// is among the abilities passed in. UpdateAbilities sets which ones are available
        /// afterwards.
        /// </summary>
        private AbilityToggleContentModel[] CreateAbilityToggleContentModels()
        {
            return _getAbilities(BodyPart.Any)
                .Select((a, index) => new AbilityToggleContentModel(a, IsSelectedAbility(a, _selectedAbilities))
                {
                    Index = index,
                })
                .ToArray();
        }

        /// <summary>
        /// Enables exactly the toggles whose code appears among the abilities for the current
        /// SelectedPart, and disables the rest. Ticks are left alone, so a ticked ability comes
        /// back ticked when its part is selected again.
        /// </summary>
        public void UpdateAbilities()
        {
            var abilityCodeHash = new System.Collections.Generic.HashSet<AbilityCode>(
                _getAbilities(SelectedPart).Select(x => x.Code));

            foreach (var ability in AbilityModels)
            {
                ability.IsEnabled = abilityCodeHash.Contains(ability.AbilityDisplay.Code);
            }
        }

        /// <summary>
        /// A null list means nothing starts ticked.
        /// </summary>
        private bool IsSelectedAbility(AbilityDisplayMaster master, AbilityCode[] defaultAbilities)
        {
            if (defaultAbilities == null)
            {
                return false;
            }

            return defaultAbilities.Contains(master.Code);
        }

        /// <summary>
        /// All toggles share one enabled flag, so either every body part can be clicked or none
        /// can.
        /// </summary>
        private EquipmentBodyPartToggleContentModel[] CreateBodyPartModels(BodyPart selectedPart, bool isEnabled)
        {
            return BodyParts
                .Select(p => new EquipmentBodyPartToggleContentModel(
                    p,
                    isSelected: IsSelectedPart(p, selectedPart),
                    isEnabled: isEnabled))
                .ToArray();
        }

        /// <summary>
        /// When the starting part is Any, only the Any toggle is checked, not the individual parts.
        /// Otherwise each toggle is checked when BodyPartExtensions.HasFlag finds it in the
        /// starting part.
        /// </summary>
        private static bool IsSelectedPart(BodyPart p, BodyPart selectedPart)
        {
            return selectedPart == BodyPart.Any
                ? selectedPart == p
                : BodyPartExtensions.HasFlag(selectedPart, p);
        }
    }
}

namespace Belsavio
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using Belsavio.DataModels;
	using WelneLio;
	using WelneLio.UI.Controls;
	using WelneLio.UI.Controls.BindingTarget;
	using TaskNavigation.Navigatables.Dialogs;
	using UnityEngine;
	using UnityEngine.UI;
	using I2.Loc;
	using System.Collections;
	using System.Threading;
	using System.Threading.Tasks;
	using Belsavio.Dialog;

	/// <summary>
	/// Binds the filter model to a body part list, an ability grid, and search and close buttons,
	/// and closes with an AbilityFilterCondition as its result.
	/// </summary>
	[DataContextType(typeof(FilterAbilitiesDialogModel))]
	public class FilterAbilitiesDialog : ResultDialogBase<AbilityFilterCondition>, IDataContextType
	{
		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(FilterAbilitiesDialogModel);
			}
		}

		public FilterAbilitiesDialogModel ViewModel
		{
			get
			{
				return (FilterAbilitiesDialogModel)base.DataContext;
			}
		}

		/// <summary>
		/// Search enablement and both lists follow model property changes.
		/// </summary>
		private void OnStart()
		{
			// A new data context rebuilds everything through SetAll, including the click
			// subscriptions.
			this.DataContextChanged.Subscribe<object>(delegate(object dc)
			{
				this.SetAll();
			});
			// Only these three properties are followed after setup. The title and whether the body
			// part list is visible are read in SetAll alone.
			base.SourcePropertyChangedEvent.Subscribe(delegate(EventPattern<PropertyChangedEventArgs> value)
			{
				switch (value.EventArgs.PropertyName)
				{
				case "IsSearchButtonEnabled":
					this.SetIsSearchButtonEnabled(this.ViewModel != null && this.ViewModel.IsSearchButtonEnabled);
					break;
				case "BodyPartModels":
					this._bodyPartContentListView.DataContext = (this.ViewModel == null) ? null : this.ViewModel.BodyPartModels;
					break;
				case "AbilityModels":
					this._abilityContentGridView.DataContext = (this.ViewModel == null) ? null : this.ViewModel.AbilityModels;
					break;
				}
			});
			// Covers a data context that is already set when the dialog starts.
			this.SetAll();
		}

		/// <summary>
		/// Does nothing without a model, so no click handling is wired until a
		/// FilterAbilitiesDialogModel is the data context.
		/// </summary>
		private void SetAll()
		{
			if (this.ViewModel == null)
			{
				return;
			}
			this.SetBindingThis(this.ViewModel);
			this._titleText.text = this.ViewModel.TitleText;
			this._bodyPartContentListView.IsVisible = this.ViewModel.ShowBodyPartSelection;
			this.SetIsSearchButtonEnabled(this.ViewModel.IsSearchButtonEnabled);
			this._bodyPartContentListView.DataContext = this.ViewModel.BodyPartModels;
			this._abilityContentGridView.DataContext = this.ViewModel.AbilityModels;
		}

		/// <summary>
		/// Labels and sounds are fixed before OnStart binds the model.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();
			this._abilityHeaderText.text = ScriptLocalization.TermDefinition.Ability;
			this._searchButton.Label = ScriptLocalization.TermDefinition.Search;
			this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			this._searchButton.Sound = SoundEffectNames.Ok;
			this._closeButton.Sound = SoundEffectNames.Cancel;
			this.OnStart();
		}

		private void SetBindingThis(FilterAbilitiesDialogModel value)
		{
			// Clicks on disabled body part toggles are ignored; this is how a model built with
			// isBodyPartSelectable false keeps its starting parts.
			base.DataContextDisposables.Add(ItemEventExtensions.Subscribe<EquipmentBodyPartToggleContentModel>(this._bodyPartContentListView.ItemClicked, delegate(EquipmentBodyPartToggleContentModel cm)
			{
				if (!cm.IsEnabled)
				{
					return;
				}
				cm.IsSelected = !cm.IsSelected;
				// The abilities on offer follow the parts now selected.
				value.UpdateAbilities();
			}));
			// Abilities not on offer for the selected parts can be neither ticked nor unticked.
			base.DataContextDisposables.Add(ItemEventExtensions.Subscribe<AbilityToggleContentModel>(this._abilityContentGridView.ItemClicked, delegate(AbilityToggleContentModel cm)
			{
				if (cm.IsEnabled)
				{
					cm.IsSelected = !cm.IsSelected;
				}
			}));
			base.DataContextDisposables.Add(this._searchButton.Click.Subscribe(delegate()
			{
				// Only the abilities ticked and on offer for the selected parts go into the filter.
				base.Result = new AbilityFilterCondition(value.SelectedPart, (from a in value.AbilityModels
				where a.IsEnabled && a.IsSelected
				select a.AbilityDisplay).ToArray());
				base.Close(base.Result);
			}));
			base.DataContextDisposables.Add(this._closeButton.Click.Subscribe(delegate()
			{
				// Closing returns the default condition, which is not valid.
				base.Close(default(AbilityFilterCondition));
			}));
		}

		/// <summary>
		/// Only interactivity changes; the button stays visible when search is not allowed.
		/// </summary>
		private void SetIsSearchButtonEnabled(bool value)
		{
			this._searchButton.Interactable = value;
		}

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private ListView _bodyPartContentListView;

		[SerializeField]
		private Text _abilityHeaderText;

		[SerializeField]
		private VirtualizingGridListView _abilityContentGridView;

		[SerializeField]
		private CommonButton _searchButton;

		[SerializeField]
		private CommonButton _closeButton;
	}

	public static class FilterAbilitiesDialogUserExtensions
	{
		/// <summary>
		/// Completes with the condition searched for; closing the dialog gives the default (not valid) condition.
		/// </summary>
		public static Task<AbilityFilterCondition> ShowFilterAbilitiesDialog(this IDialogUser user, FilterAbilitiesDialogModel model, CancellationToken ct = default(CancellationToken))
		{
			return user.GetDialogGroup().ShowResultDialogAsync<AbilityFilterCondition>(model, ct);
		}

		/// <summary>
		/// Shows the dialog and passes the condition searched for on to searched; a closed dialog passes nothing.
		/// </summary>
		public static IEnumerator SearchByFilterAbilitiesDialog(this IDialogUser user, FilterAbilitiesDialogModel model, Action<AbilityFilterCondition> searched)
		{
			var task = user.ShowFilterAbilitiesDialog(model);
			// Polls once per frame until the dialog task ends. A faulted or cancelled task, like a
			// closed dialog, leaves searched uncalled.
			while (!task.IsCompleted)
			{
				yield return null;
			}
			if (task.Status == TaskStatus.RanToCompletion && task.Result.IsValid)
			{
				searched(task.Result);
			}
		}
	}
}
