/*
 * Lists the members of an alliance in a virtualising grid and opens an action menu for a member
 * when that member's row is clicked. AllianceMemberDialogModel builds one
 * AllianceMemberContentModel per member from the group model's member repository, hides the menu
 * button on the player's own row and sorts the rows. For the player's own alliance it rebuilds
 * them whenever the repository changes. The dialog pushes Members into the list view both when the
 * context is set and when Members changes, and it gets the menu dialog's model from the list
 * model, which hands over the same group model.
 */
#pragma warning disable 1591

using GeneratedCommon.Tasks;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// 同盟員一覧ダイアログ
    /// </summary>
    [DataContextType(typeof(AllianceMemberDialogModel))]
    public partial class AllianceMemberDialog : ResultDialogBase<Belsavio.DataModels.User>, IDialogUser, IProfileNavigatorUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private VirtualizingGridListView _contentListView;

        [SerializeField]
        private CommonButton _closeButton;

        protected override void StartInternal()
        {
            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceMember;

            // 戻る
            this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            this._closeButton.Sound = SoundEffectNames.Cancel;
            this.Disposables.Add(this._closeButton.Click.Subscribe(_ =>
            {
                // 呼び出し元に戻る
                this.Close();
            }));
        }

        /// <summary>
        /// The clicked item's model supplies the member's user, which is passed to the action menu.
        /// </summary>
        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            // 選択イベント
            this._contentListView.ItemClicked.Subscribe<AllianceMemberContentModel>(vm =>
            {
                // 行動選択ダイアログを表示する
                this.ShowAllianceMemberMenuDialog(vm.User.User).FireAndForget();
            });
        }

        /// <summary>
        /// Write-only binding target: assigning an array hands it to the list view as its data
        /// context, and there is no getter.
        /// </summary>
        [BindingProperty(nameof(AllianceMemberDialogModel.Members))]
        public AllianceMemberContentModel[] Members
        {
            set { this._contentListView.DataContext = value; }
        }

        /// <summary>
        /// The action menu for one member.
        /// </summary>
        private Task ShowAllianceMemberMenuDialog(Belsavio.DataModels.IUser user)
        {
            // Returns the ShowDialogAsync task; the only caller, the item-click handler, fires it
            // and does not wait for it.
            return this.GetDialogGroup().ShowDialogAsync(this.ViewModel.CreateAllianceMemberMenuDialogModel(user));
        }

        public AllianceMemberDialogModel ViewModel
        {
            get
            {
                return (AllianceMemberDialogModel)DataContext;
            }
        }
        /// <summary>
        /// Ignores a null source, and throws InvalidCastException for a non-null source of another
        /// type before the base stores it. On success the base runs first, then the typed overload
        /// copies Members into the list.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }
            var viewModel = source as AllianceMemberDialogModel;
            if (viewModel == null)
            {
                throw new InvalidCastException($"{ source.GetType() } can't cast Belsavio.Pages.Alliance.AllianceMemberDialogModel");
            }
            base.SetData(source);

            this.SetData(viewModel);
        }

        private void SetData(AllianceMemberDialogModel data)
        {
            this.Members = data.Members;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as AllianceMemberDialogModel;
            if (viewModel == null)
            {
                return;
            }
        }

        /// <summary>
        /// Only a change of Members is passed on to the list; every other property name is ignored.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as AllianceMemberDialogModel;
            if (viewModel == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(AllianceMemberDialogModel.Members):
                    this.Members = viewModel.Members;
                    break;
            }
        }

    }

    /// <summary>
    /// 同盟員一覧モデル
    /// </summary>
    public class AllianceMemberDialogModel : DisposeOnDetachingBindableBase
    {
        private readonly AllianceGroupModel _model;
        private readonly AllianceMemberContentModel.MenuDisplayMode _mode;

        private AllianceMemberContentModel[] _members;

        /// <summary>
        /// Builds the rows at once. The repository subscription is added only when myAlliance is
        /// true, so a list for another alliance stays as first built. The subscription is kept in
        /// Disposables.
        /// </summary>
        public AllianceMemberDialogModel(
            AllianceGroupModel model,
            bool myAlliance,
            AllianceMemberContentModel.MenuDisplayMode mode = AllianceMemberContentModel.MenuDisplayMode.Hidden)
        {
            this._model = model;
            this._mode = mode;
            this.Invalidate(model.MemberRepository.Items);

            if (myAlliance)
            {
                // 同盟メンバーの変更時に通知
                this.Disposables.Add(this._model.MemberRepository.Changed.Subscribe(_ =>
                {
                    this.Invalidate(model.MemberRepository.Items);
                }));
            }
        }

        /// <summary>
        /// Rebuilds every row model from scratch on each call rather than patching the old array.
        /// The player's own row always gets Hidden and every other row gets the mode given at
        /// construction. The new array is sorted by each row's User after it has been assigned to
        /// Members.
        /// </summary>
        private void Invalidate(IEnumerable<UserForAlliance> members)
        {
            this.Members = members.Select(x =>
            {
                var relationship = this._model.Player.Item.GetRelationship(x.User);
                var mode = (relationship == UserRelationship.Self) ? AllianceMemberContentModel.MenuDisplayMode.Hidden : this._mode;
                return new AllianceMemberContentModel(x, mode);
            }).ToArray();

            AllianceModel.SortMembersForList<AllianceMemberContentModel>(this.Members, x => x.User);
        }

        /// <summary>
        /// 同盟員一覧
        /// </summary>
        public AllianceMemberContentModel[] Members
        {
            get { return this._members; }
            // Every Invalidate assigns a new array, and the resulting change notification reaches
            // the dialog through SourcePropertyChanged.
            private set { SetProperty(ref this._members, value); }
        }

        /// <summary>
        /// The menu model gets the group model shared by this list together with the chosen user.
        /// </summary>
        internal AllianceMemberMenuDialogModel CreateAllianceMemberMenuDialogModel(Belsavio.DataModels.IUser selectedUser)
        {
            return new AllianceMemberMenuDialogModel(this._model, selectedUser);
        }

    }
}
