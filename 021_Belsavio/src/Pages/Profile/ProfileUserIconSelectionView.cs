/*
 * Unity view for the profile icon picker, made of a grid of icon cells, a select button and a back
 * button, bound to ProfileUserIconSelectionViewModel. SetData checks the type, fills the grid from
 * ContentModels and then wires the clicks. A grid item click calls the view model's Select. The
 * select button calls EquipAsync and afterwards completes _tcs. AwaitRunToEnd and AwaitReturn give
 * the two outcomes to the caller as tasks: the view has finished after an equip, or the back
 * button was pressed first.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using Belsavio.Controls;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Profile
{
    [WelneLio.DataContextType(typeof(ProfileUserIconSelectionViewModel))]
    public class ProfileUserIconSelectionView : CommonView, IComposite, IDataContextType
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private Text _contentListText;
        [SerializeField] private VirtualizingGridListView _contentListView;
        [SerializeField] private List<CommonButton> _footerButtons;
        [SerializeField] private CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ProfileUserIconSelectionViewModel); }
        }

        #region Initialize

        protected override void StartInternal()
        {
            // Localized texts are set at start. SelectButton is the first entry in _footerButtons.
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ProfileUserIconSelectionView.ProfileIcon;
            SelectButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ProfileUserIconSelectionView.SetAsProfile;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        void OnDataInitialized(ProfileUserIconSelectionViewModel data)
        {
            // _tcs is completed through Then after EquipAsync. EquipAsync returns a completed task
            // when nothing is selected or the selection is already equipped, so pressing the
            // button ends the view in those cases too. TrySetResult lets later presses run without
            // throwing on an already completed source.
            DataContextDisposables.Add(SelectButton.Click.Subscribe(_ => data.EquipAsync(this.GetNavigationToken()).Then(_2 => _tcs.TrySetResult(null)).FireAndForget()));
            // Item clicks arrive typed as ProfileUserIconSelectionContentModel and go to Select,
            // which moves the highlight to that cell.
            DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe<ProfileUserIconSelectionContentModel>(m => data.Select(m)));
        }

        [WelneLio.BindingProperty("ContentModels")]
        public IEnumerable<ProfileUserIconSelectionContentModel> ContentModels
        {
            set
            {
                // EmptyIfNull makes a null list behave like an empty one. An empty list shows the
                // NoIconFound text and hides the select button, and a non-empty list clears the
                // text. The grid gets an array snapshot.
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_ProfileUserIconSelectionView.NoIconFound;
                _contentListView.DataContext = value.EmptyIfNull().ToArray();
                SelectButton.gameObject.SetActive(value.EmptyIfNull().Any());
            }
        }

        /// <summary>
        /// _footerButtons must hold at least one button, or this indexer throws.
        /// </summary>
        CommonButton SelectButton { get { return _footerButtons[0]; } }

        #endregion

        /// <summary>
        /// One source per view instance. Once completed, AwaitRunToEnd returns the same finished
        /// task to every caller.
        /// </summary>
        readonly TaskCompletionSource<Null> _tcs = new TaskCompletionSource<Null>();

        public Task AwaitRunToEnd(CancellationToken ct)
        {
            ct.Register(_tcs);
            return _tcs.Task;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is assigned before waiting. ToFirstTask completes on the first back
            // click.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        public ProfileUserIconSelectionViewModel ViewModel
        {
            get { return (ProfileUserIconSelectionViewModel)DataContext; }
        }

        #region Implementation of AsyncFrameworkElement

        protected override void SetData(object source)
        {
            // A destroyed component compares equal to null in Unity, so it skips binding.
            if(source == null || this == null) return;
            var data = source as ProfileUserIconSelectionViewModel;
            if(data == null) throw new System.InvalidCastException(string.Format("{0} can't cast Belsavio.Pages.Profile.ProfileUserIconSelectionViewModel", source.GetType()));
            base.SetData(source);
            SetData(data);
        }

        void SetData(ProfileUserIconSelectionViewModel data)
        {
            ContentModels = data.ContentModels;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as ProfileUserIconSelectionViewModel;
            if(data == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as ProfileUserIconSelectionViewModel;
            if(data == null) return;
            // Only ContentModels is tracked, so a new collection refills the grid and updates the
            // empty text and the button.
            if(e.PropertyName == "ContentModels")
                ContentModels = data.ContentModels;
        }

        #endregion
    }
}
