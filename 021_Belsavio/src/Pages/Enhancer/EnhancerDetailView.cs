/*
 * Shows the details of one enhancer: its name, thumbnail, grade, available and total quantity,
 * ability list and description. It also turns the footer and return buttons into tasks that
 * callers can await. Values come from EnhancerDetailViewModel, through SetData when the data
 * context is bound and through SourcePropertyChanged when the view model reports a new Enhancer or
 * ability list. Add and remove first go through confirmation dialogs, and only a confirmed choice
 * is pushed into a private subject that AwaitAdded or AwaitRemoved turn into a task. The paging
 * buttons load the neighbouring enhancer's texture before asking the view model to move. The
 * combine button and the paging group start hidden, and AwaitCombine and AllowMoveEnhancerIndex
 * reveal them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Enhancer
{
    [DataContextType(typeof(EnhancerDetailViewModel))]
    public class EnhancerDetailView : CommonView, IDataContextType, IComposite, ICommonSuppressibleDialogUser, ResourceModel.IAudioConsumer, Controls.IConsumableDialogUser
    {
        [SerializeField] private Text _titleText;

        [SerializeField] private ContentControl _thumbnailContentControl;

        [SerializeField] private Text _gradeLabelText;

        [SerializeField] private Text _gradeText;

        [SerializeField] private Text _quantityLabelText;

        [SerializeField] private Text _quantityText;

        [SerializeField] private Text _abilityHeaderText;

        [SerializeField] private ListView _abilityListView;

        [SerializeField] private Text _descriptionHeaderText;

        [SerializeField] private Text _descriptionText;

        [SerializeField] private GameObject _pagingGroup;

        [SerializeField] private CommonButton _prevButton;

        [SerializeField] private CommonButton _nextButton;

        /// <summary>
        /// Indexed by position: 0 is remove, 1 is add and 2 is combine. The list therefore needs at
        /// least three entries, or the accessor properties below throw ArgumentOutOfRangeException.
        /// </summary>
        [SerializeField] private List<CommonButton> _footerButtons;

        [SerializeField] private CommonButton _returnButton;

        /// <summary>
        /// Backing store for Enhancer, which the zoom dialog, the add confirmation and the remove
        /// dialog read.
        /// </summary>
        DataModels.Enhancer _enhancer;

        /// <summary>
        /// Emits only after the user confirms the add dialog, so AwaitAdded does not finish on a
        /// click the user then cancels.
        /// </summary>
        readonly Subject<Null> _addClicked = new Subject<Null>();
        /// <summary>
        /// Emits only when the remove dialog reports that the removal went ahead.
        /// </summary>
        readonly Subject<Null> _removeClicked = new Subject<Null>();

        Type IDataContextType.DataContextType
        {
            get { return typeof (EnhancerDetailViewModel); }
        }

        private CommonButton RemoveButton
        {
            get { return _footerButtons[0]; }
        }

        private CommonButton AddButton
        {
            get { return _footerButtons[1]; }
        }

        private CommonButton CombineButton
        {
            get { return _footerButtons[2]; }
        }

        /// <summary>
        /// Sets the localized texts and wires the click handlers once. Combine and paging are then
        /// hidden until a caller reveals them.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _gradeLabelText.text = ScriptLocalization.TermDefinition.Grade;
            _quantityLabelText.text = ScriptLocalization.TermDefinition.LabelForEnhancerQuantity;
            _abilityHeaderText.text = ScriptLocalization.TermDefinition.Ability;
            _descriptionHeaderText.text = ScriptLocalization.TermDefinition.Detail;
            RemoveButton.Label = ScriptLocalization.TermDefinition.RemoveEnhancer;
            AddButton.Label = ScriptLocalization.TermDefinition.AddEnhancer;
            AddButton.Label = ScriptLocalization.TermDefinition.AddEnhancer;
            CombineButton.Label = ScriptLocalization.TermDefinition.UpgradeEnhancer;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // Tapping the thumbnail opens the zoom dialog as a coroutine that nobody waits on.
            _thumbnailContentControl.Click.Subscribe(_ => WelneLio.TaskHelper.StartCoroutine(ZoomIterator()).FireAndForget());
            RemoveButton.Click.Subscribe(_ => OnRemoved());
            AddButton.Click.Subscribe(_ => OnAdded());
            AddButton.Name = "AddEnhancerButton";

            // Hidden until AwaitCombine or AllowMoveEnhancerIndex turns it on.
            CombineButton.gameObject.SetActive(false);
            _pagingGroup.gameObject.SetActive(false);

            _prevButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(PreviousIterator()).FireAndForget());
            _nextButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(NextIterator()).FireAndForget());
        }

        /// <summary>
        /// Refreshes every detail field from the given enhancer. The value must not be null,
        /// because its Name is read at once. The quantity shows available over total, so 3 free out
        /// of 5 owned reads "3/5".
        /// </summary>
        [BindingProperty("Enhancer")]
        public DataModels.Enhancer Enhancer
        {
            private get { return _enhancer; }
            set
            {
                _enhancer = value;
                _titleText.text = _enhancer.Name;
                _thumbnailContentControl.DataContext = new EnhancerThumbnailContentModel(_enhancer, QuantityDisplayMode.Quantity, false);
                _gradeText.text = _enhancer.Grade.FormatGrade();
                _quantityText.text = _enhancer.AvailableQuantity + "/" + _enhancer.Quantity;
                _descriptionText.text = _enhancer.EnhancerMaster.Info.Description;
            }
        }

        /// <summary>
        /// Copies the sequence into an array so the list view holds a fixed snapshot. A null value
        /// would make ToArray throw ArgumentNullException.
        /// </summary>
        [BindingProperty("AbilityContentModels")]
        public IEnumerable<AbilityContentModel> AbilityContentModels
        {
            set { _abilityListView.ItemsSource = value.ToArray(); }
        }

        /// <summary>
        /// Waits until the previous item's texture has loaded, then moves the index. The view
        /// model's Enhancer change then arrives with its image ready.
        /// </summary>
        private IEnumerator PreviousIterator()
        {
            yield return this.PreloadEnhancerTextureAsync(ViewModel.PreviousItem.ImageId);
            ViewModel.MovePrevious();
        }

        /// <summary>
        /// Same as PreviousIterator, but preloads NextItem's texture and then calls MoveNext.
        /// </summary>
        private IEnumerator NextIterator()
        {
            yield return this.PreloadEnhancerTextureAsync(ViewModel.NextItem.ImageId);
            ViewModel.MoveNext();
        }

        /// <summary>
        /// Completes on the first click of the return button or ends when ct is cancelled, and
        /// plays the cancel sound on that click.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Makes the add button visible and waits for the first confirmed add, not just a raw
        /// click.
        /// </summary>
        public Task AwaitAdded(CancellationToken ct)
        {
            AddButton.gameObject.SetActive(true);
            return AddClicked.ToFirstTask(ct);
        }

        /// <summary>
        /// Makes the remove button visible and waits for the first removal the dialog reports as
        /// done.
        /// </summary>
        public Task AwaitRemoved(CancellationToken ct)
        {
            RemoveButton.gameObject.SetActive(true);
            return RemoveClicked.ToFirstTask(ct);
        }

        /// <summary>
        /// Unlike add and remove, combine has no confirmation step: the first raw click completes
        /// the task.
        /// </summary>
        public Task AwaitCombine(CancellationToken ct)
        {
            CombineButton.gameObject.SetActive(true);
            return CombineButton.Click.ToFirstTask(ct);
        }

        IObservable<Null> AddClicked
        {
            get { return _addClicked; }
        }

        IObservable<Null> RemoveClicked
        {
            get { return _removeClicked; }
        }

        /// <summary>
        /// Opens the zoom dialog for the current enhancer and yields until the dialog task ends.
        /// </summary>
        IEnumerator ZoomIterator()
        {
            EnhancerDetailZoomDialogModel model = new EnhancerDetailZoomDialogModel(Enhancer);
            var task = this.GetDialogGroup().ShowDialogAsync(model);
            yield return task;
        }

        /// <summary>
        /// Builds the confirmation text. When an equipment is set, the "upon" phrase with the
        /// equipment's name comes first, followed by the add prompt with the enhancer's name. Only
        /// an OK answer plays the slot sound and signals AwaitAdded; a cancel leaves the task
        /// waiting.
        /// </summary>
        private void OnAdded()
        {
            var enhancer = Enhancer;
            var message = string.Empty;
            if (ViewModel.Equipment != null)
            {
                message += string.Format(ScriptLocalization.TermDefinition.UponFormat, ViewModel.Equipment.Name);
            }
            message += string.Format(ScriptLocalization.TermDefinition.ConfirmationAddEnhancerFormat, enhancer.Name);
            DialogGroup group = this.GetDialogGroup();
            group.ShowConfirmationMessageAsync(message, CommonDialogMode.CommonConfirmationBack).OnSuccess(ok =>
            {
                if (ok) {
                    this.Play(SoundEffectNames.ChangeEquipmentSlot);
                    _addClicked.OnNext(null);
                }
            }).FireAndForget();
        }

        /// <summary>
        /// Reads ViewModel.Equipment.Id, so this needs a view model built with an equipment. A true
        /// result from the dialog completes AwaitRemoved.
        /// </summary>
        private void OnRemoved()
        {
            this.GetConsumableDialogManager().ShowRemoveEnhancerAsync(ViewModel.Equipment.Id, Enhancer.Id).OnSuccess(isUse =>
            {
                if (isUse) {
                    _removeClicked.OnNext(null);
                }
            }).FireAndForget();
        }

        /// <summary>
        /// Shows the previous and next buttons, which are hidden in OnInitialized.
        /// </summary>
        public void AllowMoveEnhancerIndex()
        {
            _pagingGroup.gameObject.SetActive(true);
        }

        /// <summary>
        /// Casts the data context. A data context of any other type throws InvalidCastException,
        /// and a null one returns null.
        /// </summary>
        new public EnhancerDetailViewModel ViewModel
        {
            get { return (EnhancerDetailViewModel) DataContext; }
        }

        /// <summary>
        /// Skips a null source and a destroyed view, since Unity's overloaded == makes this == null
        /// true after Destroy. A source of the wrong type throws. The base binding is set before
        /// the typed overload pushes the values into the UI.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null) {
                return;
            }

            EnhancerDetailViewModel data = source as EnhancerDetailViewModel;
            if (data == null) {
                throw new InvalidCastException(source.GetType() + " can't cast " + typeof (EnhancerDetailViewModel));
            }
            base.SetData(source);
            SetData(data);
        }

        private void SetData(EnhancerDetailViewModel data)
        {
            Enhancer = data.Enhancer;
            AbilityContentModels = data.AbilityContentModels;
        }

        /// <summary>
        /// Forwards to the base class. This view sends nothing back to its view model.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var viewModel = DataContext as EnhancerDetailViewModel;
            if (viewModel == null) {
                return;
            }
        }

        /// <summary>
        /// Maps the view model's change notifications onto the matching setters, so paging or a
        /// stock update refreshes the page.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var viewModel = DataContext as EnhancerDetailViewModel;
            if (viewModel == null) {
                return;
            }
            if (e.PropertyName == "Enhancer") {
                Enhancer = viewModel.Enhancer;
            }
            if (e.PropertyName == "AbilityContentModels") {
                AbilityContentModels = viewModel.AbilityContentModels;
            }
        }
    }
}
