/*
 * A modal dialog for choosing alliance members as mail recipients, capped at
 * ViewConstants.ReportMailAddressMaxSelectionCount, with an optional rank filter. The dialog model
 * builds one sorted row model per member except the player, keeps that full list in
 * _contentsDataSource, and exposes a rank-filtered subset as ContentModels. Each row's Changed
 * triggers UpdateInteractable, which recounts selections and locks unselected rows once the cap is
 * reached. The view binds its buttons and texts to the model: Select closes with the chosen users,
 * Close closes with no result, and the rank button opens a rank dialog whose answer refilters the
 * list.
 */
using GeneratedCommon.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportMailAddressSelectionAllianceMemberDialogModel))]
    public class ReportMailAddressSelectionAllianceMemberDialog : ResultDialogBase<ReportMailAddressSelectionAllianceMemberDialogResult>, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField] Text _titleText;
        [SerializeField] Text _subHeaderLabelText;
        [SerializeField] Text _subHeaderValueText;
        [SerializeField] VirtualizingGridListView _contentListView;
        [SerializeField] Text _contentListText;
        [SerializeField] CommonButton _closeButton;
        [SerializeField] CommonButton _selectButton;
        [SerializeField] CommonButton _selectRankButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ReportMailAddressSelectionAllianceMemberDialogModel); }
        }

        public ReportMailAddressSelectionAllianceMemberDialogModel ViewModel
        {
            get { return ((ReportMailAddressSelectionAllianceMemberDialogModel)DataContext); }
        }


        #region Main

        /// <summary>
        /// Covers both orders of setup: a model assigned later arrives through DataContextChanged,
        /// while one already present is applied at the end.
        /// </summary>
        void OnStart()
        {
            // DataContextChanged
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                // Adds a fresh set of button subscriptions to DataContextDisposables on each data
                // context change.
                SetBindingThis(ViewModel);

                SetSelectedCount(ViewModel == null ? 0 : ViewModel.SelectedCount);
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "SelectedCount":
                        SetSelectedCount(ViewModel == null ? 0 : ViewModel.SelectedCount);
                        break;
                    case "ContentModels":
                        SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                        break;
                    // These names are accepted but cause no view update; only SelectedCount and
                    // ContentModels refresh the view.
                    case "ContentsDataSource":
                        break;
                    case "SelectedUsers":
                        break;
                    case "SelectedRanks":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);

                SetSelectedCount(ViewModel == null ? 0 : ViewModel.SelectedCount);
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            _titleText.text = ScriptLocalization.TermDefinition_ReportMailAddressSelectionAllianceMemberDialog.AllianceMember;
            // The sub-header label states the cap, which SetSelectedCount also uses as the
            // denominator.
            _subHeaderLabelText.text = string.Format(ScriptLocalization.TermDefinition_ReportMailAddressSelectionAllianceMemberDialog.YouCanOnlyAddMaximumOfDestinationsFormat, ViewConstants.ReportMailAddressMaxSelectionCount);
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _selectButton.Label = ScriptLocalization.TermDefinition_Common.Select;
            _selectRankButton.Label = ScriptLocalization.TermDefinition_ReportMailAddressSelectionAllianceMemberDialog.SelectRank;

            _selectButton.Sound = SoundEffectNames.Ok;
            _closeButton.Sound = SoundEffectNames.Cancel;

            OnStart();
        }

        #endregion Main

        void SetBindingThis(ReportMailAddressSelectionAllianceMemberDialogModel value)
        {
            DataContextDisposables.Add(_closeButton.Click.Subscribe(_ => Close()));

            DataContextDisposables.Add(_selectButton.Click.Subscribe(_ =>
            {
                // ToArray snapshots the lazy SelectedUsers query, so later toggles cannot change
                // the result. The snapshot also includes selected users hidden by the current rank
                // filter, because the query reads the full list.
                var selected = value.SelectedUsers.ToArray();
                Close(new ReportMailAddressSelectionAllianceMemberDialogResult(selected));
            }));

            DataContextDisposables.Add(_selectRankButton.Click.Subscribe(_ =>
            {
                // The rank dialog is seeded with the ranks currently in force.
                this.GetDialogGroup().ShowModalResultDialogAsync<ReportMailAddressSelectionAllianceRankDialogResult>(new ReportMailAddressSelectionAllianceRankDialogModel(value.SelectedRanks))
                    .ToObservable()
                        .Subscribe(result =>
                        {
                            // A null result means the rank dialog closed without a choice, so the
                            // current filter stays.
                            if (result == null)
                            {
                                return;
                            }
                            value.SelectRanks(result.DisplayRanks);
                        });
            }));
        }


        void SetSelectedCount(int value)
        {
            // With 3 selected and a cap of 5, this shows "3/5".
            _subHeaderValueText.text = string.Format("{0}/{1}", value, ViewConstants.ReportMailAddressMaxSelectionCount);
        }

        void SetContentModels(ReportMailAddressSelectionAllianceMemberContentModel[] value)
        {
            _contentListView.DataContext = value;
            // An empty filtered list shows the no-match message in place of rows.
            _contentListText.text = value.Length > 0 ? string.Empty : ScriptLocalization.TermDefinition_ReportMailAddressSelectionAllianceMemberDialog.NoMatchRankAllianceMember;
        }
    }

    public class ReportMailAddressSelectionAllianceMemberDialogModel : BindableBase
    {
        /// <summary>
        /// Holds the backing fields of the two notified properties, which SetProperty updates by
        /// reference.
        /// </summary>
        struct NotifyRecord
        {
            public int SelectedCount;
            public ReportMailAddressSelectionAllianceMemberContentModel[] ContentModels;
        }

        NotifyRecord _value;
        /// <summary>
        /// The full sorted list, never filtered; selection, counting and the select result all read
        /// from it, so rows hidden by a rank filter keep their state.
        /// </summary>
        ReportMailAddressSelectionAllianceMemberContentModel[] _contentsDataSource;

        public ReportMailAddressSelectionAllianceMemberDialogModel(IEnumerable<UserForAlliance> users, IEnumerable<IUser> selectedUsers, int leaderUserId)
        {
            // A null selectedUsers leaves selectedIds null, and then no row starts selected.
            var selectedIds = selectedUsers != null ? new HashSet<int>(selectedUsers.Select(x => x.Id).ToArray()) : null;

            // ToArray runs the iterator once, so each row is created and subscribed once;
            // re-enumerating the iterator would build new row models.
            var contentModels = ToContentModels(users, selectedIds, leaderUserId).ToArray();
            AllianceModel.SortMembersForList(contentModels, x => x.UserForAlliance);

            _contentsDataSource = contentModels;

            // An empty array means no filter: ContentModels becomes the full list and
            // SelectedRanks starts non-null.
            SelectRanks(new int[0]);

            // Needed because each row's constructor fired Changed before its subscription existed.
            // It must follow the assignment to _contentsDataSource, which it reads.
            UpdateInteractable();
        }
        static readonly global::System.ComponentModel.PropertyChangedEventArgs SelectedCountProperty = new global::System.ComponentModel.PropertyChangedEventArgs("SelectedCount");
        static readonly global::System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new global::System.ComponentModel.PropertyChangedEventArgs("ContentModels");
        public int SelectedCount
        {
            get
            {
                return _value.SelectedCount;
            }
            set
            {
                SetProperty(ref _value.SelectedCount, value, SelectedCountProperty);
            }
        }

        public ReportMailAddressSelectionAllianceMemberContentModel[] ContentModels
        {
            get
            {
                return _value.ContentModels;
            }
            set
            {
                SetProperty(ref _value.ContentModels, value, ContentModelsProperty);
            }
        }

        public IEnumerable<IUser> SelectedUsers
        {
            // Lazy query, re-evaluated on every enumeration.
            get { return _contentsDataSource.Where(x => x.IsSelected).Select(x => x.User); }
        }

        public int[] SelectedRanks { get; private set; }

        public void SelectRanks(int[] ranks)
        {
            SelectedRanks = ranks;

            // For ranks {2}, only rows with Rank 2 remain; members whose user has no alliance have
            // rank 0.
            ContentModels = ranks.Length > 0
                ? _contentsDataSource.Where(m => ranks.Contains(m.Rank)).ToArray()
                : _contentsDataSource;
        }

        IEnumerable<ReportMailAddressSelectionAllianceMemberContentModel> ToContentModels(IEnumerable<UserForAlliance> users, HashSet<int> selected, int leaderId)
        {
            foreach (var user in users)
            {
                // The player's own entry is left out of the list.
                if (user.User.Relationship == UserRelationship.Self)
                {
                    continue;
                }
                var isSelected = selected != null ? selected.Contains(user.Id.AsInt()) : false;
                var contentModel = new ReportMailAddressSelectionAllianceMemberContentModel(user, isSelected);

                // This subscription is never disposed and lives as long as the row model.
                contentModel.Changed.Subscribe(_ => UpdateInteractable());
                yield return contentModel;
            }
        }

        void UpdateInteractable()
        {
            // Counts across the full list, so selections hidden by the filter still count toward
            // the cap.
            var selectedCount = _contentsDataSource.Where(x => x.IsSelected).Count();

            // Clamps only the displayed count; with a cap of 5 and 7 users passed in as selected,
            // the header shows 5/5.
            SelectedCount = Math.Min(selectedCount, ViewConstants.ReportMailAddressMaxSelectionCount);

            // Below the cap every row is toggleable. At or above it, only selected rows stay
            // enabled so they can still be deselected, and the view shows the lock on the others.
            if (selectedCount < ViewConstants.ReportMailAddressMaxSelectionCount)
            {
                foreach (var m in _contentsDataSource)
                {
                    m.Interactable = true;
                }
            }
            else
            {
                foreach (var m in _contentsDataSource)
                {
                    m.Interactable = m.IsSelected;
                }
            }
        }
    }

    public class ReportMailAddressSelectionAllianceMemberDialogResult
    {
        public ReportMailAddressSelectionAllianceMemberDialogResult(IEnumerable<IUser> selectedUsers)
        {
            SelectedUsers = selectedUsers;
        }

        public IEnumerable<IUser> SelectedUsers { get; private set; }
        public int SelectedCount
        {
            get
            {
                // Enumerates SelectedUsers each time it is read; a null list counts as 0.
                return SelectedUsers != null ? SelectedUsers.Count() : 0;
            }
        }
    }

    public static class ReportMailAddressSelectionAllianceMemberDialogExtensions
    {
        /// <summary>
        /// Ends with the members picked when the dialog closes, or null when it closed without a pick.
        /// </summary>
        public static System.Threading.Tasks.Task<ReportMailAddressSelectionAllianceMemberDialogResult> ShowReportMailAddressSelectionAllianceMemberDialogAsync(this IDialogUser user, ReportMailAddressSelectionAllianceMemberDialogModel model)
        {
            return user.GetDialogGroup().ShowModalResultDialogAsync<ReportMailAddressSelectionAllianceMemberDialogResult>(model);
        }
    }
}
