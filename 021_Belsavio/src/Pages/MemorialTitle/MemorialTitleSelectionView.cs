/*
 * Screen for browsing and choosing a memorial title for a profile or an alliance. Bindings fill a
 * virtualizing grid with the view model's entries and fill the name and description panel from the
 * selected entry. They also set the decide button's label for alliance or profile use and report
 * achievement progress to the social platform. When a grid cell emits a result, its title id goes
 * to the view model's Invalidate, which moves the selection and raises SelectedContentModel so the
 * panel redraws. Callers await AwaitReturn or AwaitDecide to learn whether the screen was left or
 * a title was chosen.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using I2.Loc;
using UnityEngine.UI;
using UniRx;
using UnityEngine;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using System.Linq;
using Belsavio.Platforms;

namespace Belsavio.Pages.MemorialTitle
{
    [DataContextType(typeof(MemorialTitleSelectionViewModel))]
    public class MemorialTitleSelectionView : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        Text _titleText = default;

        [SerializeField]
        Text _countLabelText = default;

        [SerializeField]
        Text _countValueText = default;

        [SerializeField]
        Text _contentListText = default;

        [SerializeField]
        VirtualizingGridListView _contentListView = default;

        [SerializeField]
        Image _iconImage = default;

        [SerializeField]
        Text _nameText = default;

        [SerializeField]
        Text _descriptionText = default;

        [SerializeField]
        GameObject _achievementsIconGroup = default;

        [SerializeField]
        List<CommonButton> _footerButtons = default;

        [SerializeField]
        CommonButton _returnButton = default;

        Type IDataContextType.DataContextType => typeof(MemorialTitleSelectionViewModel);

        /// <summary>
        /// The footer list is read by position: index 0 is the decide button and index 1 is the
        /// achievements button, so the list needs at least two entries.
        /// </summary>
        CommonButton SelectButton => _footerButtons[0];
        CommonButton ShowAchievementsButton => _footerButtons[1];

        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            // The header and the count label use the same localized term.
            _titleText.text = ScriptLocalization.TermDefinition_Common.MemorialTitle;
            _countLabelText.text = ScriptLocalization.TermDefinition_Common.MemorialTitle;
            ShowAchievementsButton.Label = ScriptLocalization.TermDefinition_Common.Achievement;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            SelectButton.Sound = SoundEffectNames.Ok;

            Disposables.Add(ShowAchievementsButton.Click.Subscribe(() =>
            {
                ShowAchievements();
            }));
        }

        void OnDataInitialized(MemorialTitleSelectionViewModel data)
        {
            // A null result comes from the removal cell and yields a null id, which Invalidate
            // matches to the "no title" entry.
            DataContextDisposables.Add(_contentListView.SubscribeResult<Belsavio.DataModels.MemorialTitleDetail>(memorialTitle =>
            {
                int? id = memorialTitle?.Id;
                data.Invalidate(id);
            }));
        }

        [BindingProperty(nameof(MemorialTitles))]
        public IEnumerable<MemorialTitleSelectionContentModel> MemorialTitles
        {
            set
            {
                _contentListView.DataContext = value.ToArray();

                // The empty-list message is written only when there are no entries; otherwise the
                // text is left unchanged.
                if (EnumerableEx.EmptyIfNull(value).Any() == false)
                    _contentListText.text = ScriptLocalization.TermDefinition_MemorialTitleSelectionView.YouDoNotHaveMemorialTitle;
            }
        }

        [BindingProperty(nameof(SocialMemorialTitles))]
        public IEnumerable<MemorialTitleSelectionContentModel> SocialMemorialTitles
        {
            set
            {
                // SocialMemorialTitles is null unless the screen shows the viewer's own titles, so
                // nothing is reported for other users or for alliances viewed by others.
                if (value == null)
                    return;

                // Removal entries have no title and are skipped. Each real title becomes a
                // SocialId that pairs its Game Center and Google Play Games achievement ids. The
                // progress report is started without being awaited.
                var ids = value.Where(x => x.MemorialTitle != null).Select(x => new SocialId(x.MemorialTitle.Outline.GameCenterAchivementId, x.MemorialTitle.Outline.GooglePlayGamesAchivementId));

                var social = this.GetDataBagValue<SocialController>();
                social.ReportProgressAsync(ids).FireAndForget();
            }
        }

        [BindingProperty(nameof(Count))]
        public int Count
        {
            set => _countValueText.text = value.ToString();
        }

        [BindingProperty(nameof(SelectedContentModel))]
        public MemorialTitleSelectionContentModel SelectedContentModel
        {
            set
            {
                // When the selection is the removal entry or the placeholder made by the view
                // model, the panel is cleared: no icon, and an empty name and description.
                MemorialTitleDetail memorialTitle = value.MemorialTitle;
                if (memorialTitle != null)
                {
                    Outline = memorialTitle.Outline;
                    Name = memorialTitle.Name;
                    Description = memorialTitle.Description;
                }
                else
                {
                    Outline = null;
                    Name = string.Empty;
                    Description = string.Empty;
                }
            }
        }

        [BindingProperty(nameof(ActiveAchievementsButton))]
        public bool ActiveAchievementsButton
        {
            set
            {
                var social = this.GetDataBagValue<SocialController>();
                // On iOS the achievements icon group is switched on whatever the value is, and
                // nothing here switches it off.
                if (social.ClientPlatform == ClientPlatformType.Ios)
                {
                    _achievementsIconGroup.SetActive(true);
                }

                ShowAchievementsButton.gameObject.SetActive(value);
            }
        }

        MemorialTitleOutline Outline
        {
            // Starts the icon load without awaiting it and passes CancelOnUnsubscribed as its
            // cancellation token. A null outline is passed through as it is.
            set => _iconImage.SetMemorialTitleIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed).FireAndForget();
        }

        string Name
        {
            set => _nameText.text = value;
        }

        string Description
        {
            set => _descriptionText.text = value;
        }

        [BindingProperty(nameof(IsAlliance))]
        public bool IsAlliance
        {
            set
            {
                // The two labels differ, so the font settings are set per case. The alliance case
                // uses size 28 and spacing 0.5; the profile case uses size 24 and spacing 0.58.
                if (value)
                {
                    SelectButton.Text.fontSize = 28;
                    SelectButton.Text.lineSpacing = 0.5f;
                    SelectButton.Label = ScriptLocalization.TermDefinition_Common.Decision;
                }
                else
                {
                    SelectButton.Text.fontSize = 24;
                    SelectButton.Text.lineSpacing = 0.58f;
                    SelectButton.Label = ScriptLocalization.TermDefinition_MemorialTitleSelectionView.SetInProfile;
                }
            }
        }

        [BindingProperty(nameof(CanChangeTitle))]
        public bool CanChangeTitle
        {
            set
            {
                // CanChangeTitle is false when the viewer can't update or has no titles, which
                // hides the decide button.
                SelectButton.gameObject.SetActive(value);
            }
        }

        public System.Threading.Tasks.Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            // Completes on the first click of the return button, or is cancelled through ct.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public System.Threading.Tasks.Task<MemorialTitleDetail> AwaitDecide(System.Threading.CancellationToken ct)
        {
            // The title is read from ViewModel.SelectedContentModel after the click, so it is
            // whichever entry Invalidate last selected. Null means the "no title" entry was
            // decided.
            return SelectButton.Click.ToFirstTask(ct).OnSuccess(() => ViewModel.SelectedContentModel.MemorialTitle);
        }

        void ShowAchievements()
        {
            var social = this.GetDataBagValue<SocialController>();
            social.ShowAchievementsUI();
        }

        public MemorialTitleSelectionViewModel ViewModel => (MemorialTitleSelectionViewModel)DataContext;

        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;

            var data = source as MemorialTitleSelectionViewModel;
            if (data == null)
                throw new InvalidCastException($"{source.GetType()} can't cast {typeof(MemorialTitleSelectionViewModel).FullName}");

            base.SetData(source);
            SetData(data);
        }

        void SetData(MemorialTitleSelectionViewModel data)
        {
            MemorialTitles = data.MemorialTitles;
            SocialMemorialTitles = data.SocialMemorialTitles;
            Count = data.Count;
            SelectedContentModel = data.SelectedContentModel;
            ActiveAchievementsButton = data.ActiveAchievementsButton;
            IsAlliance = data.IsAlliance;
            CanChangeTitle = data.CanChangeTitle;
            // OnDataInitialized runs last, so the grid's result subscription is added only after
            // every value has been applied.
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (!(DataContext is MemorialTitleSelectionViewModel data))
                return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            if (!(DataContext is MemorialTitleSelectionViewModel data))
                return;

            if (e.PropertyName == nameof(MemorialTitles))
                MemorialTitles = data.MemorialTitles;

            if (e.PropertyName == nameof(SocialMemorialTitles))
                SocialMemorialTitles = data.SocialMemorialTitles;

            if (e.PropertyName == nameof(Count))
                Count = data.Count;

            // SelectedContentModel is the only view-model property set through SetProperty, so in
            // practice it is the one re-applied after construction.
            if (e.PropertyName == nameof(SelectedContentModel))
                SelectedContentModel = data.SelectedContentModel;

            if (e.PropertyName == nameof(ActiveAchievementsButton))
                ActiveAchievementsButton = data.ActiveAchievementsButton;

            if (e.PropertyName == nameof(IsAlliance))
                IsAlliance = data.IsAlliance;

            if (e.PropertyName == nameof(CanChangeTitle))
                CanChangeTitle = data.CanChangeTitle;
        }
    }
}
