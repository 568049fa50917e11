/*
 * Shows the players found for a searched name and returns the one picked. InitializeIterator waits
 * for the model's LoadAsync, which fills Contents. The view reads Contents at start, on each data
 * context change and whenever a "Contents" change is raised. A click on a list item closes the
 * dialog with that item's user.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using UniRx;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Belsavio.DataModels;

namespace Belsavio.Common.Profile
{
    [DataContextType(typeof(UserSearchDialogModel))]
    public class UserSearchDialog : ResultDialogBase<IUser>, IDataContextType
    {
        [SerializeField]
        Text _titleText;
        [SerializeField]
        private Text _contentListText;
        [SerializeField]
        VirtualizingGridListView _contentListView;
        [SerializeField]
        CommonButton _closeButton;

        #region Unity callbacks

        /// <summary>
        /// Initialization does not end until the search task completes.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // 非同期でモデルを作成する
            yield return ViewModel.LoadAsync();
        }
        
        void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) { return; }
                    SetContents(ViewModel == null ? null : ViewModel.Contents);
                });

            // This string must match the name UserSearchDialogModel raises for its Contents
            // property, or list updates are missed.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                var pn = value.EventArgs.PropertyName;
                switch (pn)
                {

                    case "Contents":
                        SetContents(ViewModel == null ? null : ViewModel.Contents);
                        break;

                }
            });

            if (ViewModel != null)
            {
                SetContents(ViewModel == null ? null : ViewModel.Contents);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            // テキストセット
            _titleText.text = ScriptLocalization.TermDefinition_UserSearchDialog.AddDestination;

            // ボタンセットアップ
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
            Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));

            // 要素が選択されたら返して終了
            Disposables.Add(_contentListView.ItemClicked.Subscribe(x =>
            {
                // List items must be UserSearchDialogContentModel; any other item type throws on
                // this cast.
                var user = ((UserSearchDialogContentModel)x.EventArgs.Item).User;
                Close(user);
            }));
        }

        void SetContents(UserSearchDialogContentModel[] value)
        {
            // The not-found text shows only for a null or empty array. For example, a search whose
            // only hit was the player themselves gives an empty array, since the model filters out
            // Self.
            _contentListText.text = value.EmptyIfNull().Any() ? "" : ScriptLocalization.TermDefinition_UserSearchDialog.CouldNotFindThePlayer;
            _contentListView.DataContext = value;
        }

        #endregion

        #region IDataContextHolder implementation

        public UserSearchDialogModel ViewModel { get { return (UserSearchDialogModel)DataContext; } }

        System.Type IDataContextType.DataContextType { get { return typeof(UserSearchDialogModel); } }

        #endregion
    }
}
