/*
 * Hosts the hero status page: a title, three tab toggles, a scrolling list of content models and a
 * return button. When a ValiantStatusPageModel is set, the list receives its Contents. Each tab
 * gets a label and a handler that resets the scroll position and asks the model to invalidate that
 * tab; a detail voice plays, and picking a core ability from the list opens an unlock info dialog.
 * While that dialog is open, a coroutine mirrors the selected tab into the dialog model every
 * frame. AwaitReturn lets a caller wait for the first press of the return button.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using TaskStateMachine;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Common;
using Belsavio.ResourceModel;
using Belsavio.Dialog;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantStatusPageModel))]
    public class ValiantStatusView : CommonView, ResourceModel.IAudioConsumer, Dialog.IDialogUser
    {
        [SerializeField] private Text _titleText = default;
        [SerializeField] private ScrollRectManager _scrollRectManager = default;
        [SerializeField] private Selector _contentListView = default;
        [SerializeField] private List<CommonToggle> _tabToggles = default;
        [SerializeField] private CommonButton _returnButton = default;

        private readonly Subject<TransitionKey> _navigatedTo = new Subject<TransitionKey>();

        public IObservable<TransitionKey> NavigatedTo
        {
            get { return _navigatedTo; }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition_ValiantStatusView.HeroStatus;

            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // Tab 0 starts selected.
            _tabToggles[0].IsOn = true;
        }

        /// <summary>
        /// Runs on every accepted SetData call.
        /// </summary>
        private void OnDataInitialized(ValiantStatusPageModel data)
        {
            InitializeTab(data, ValiantStatusTabType.Info, ScriptLocalization.TermDefinition_ValiantStatusView.Profile);
            InitializeTab(data, ValiantStatusTabType.Bonus, ScriptLocalization.TermDefinition_ValiantStatusView.Bonus);
            InitializeTab(data, ValiantStatusTabType.Ability, ScriptLocalization.TermDefinition_ValiantStatusView.CoreAbility);

            this.PlayVoice(VoiceType.Detail);

            // The list view reports a chosen ValiantCoreAbility, and each choice starts an unlock
            // info dialog without awaiting it.
            DataContextDisposables.Add(_contentListView.SubscribeResult<ValiantCoreAbility>(x =>
            {
                ShowUnlockInfoAsync(data, x).FireAndForget();
            }));

        }

        /// <summary>
        /// Write-only binding target named "Contents"; assigning it hands the array to the list
        /// view as its data context.
        /// </summary>
        [BindingProperty("Contents")]
        public IValiantStatusContentModel[] Contents
        {
            set
            {
                _contentListView.DataContext = value;
            }
        }

        private void InitializeTab(ValiantStatusPageModel data, ValiantStatusTabType type, string name)
        {
            // The toggle is found by casting the enum to an index, so the ValiantStatusTabType
            // values must match the positions of the toggles in _tabToggles.
            var tab = _tabToggles[(int)type];
            tab.Label = name;
            Disposables.Add(tab.IsOnChanged.Subscribe(isOn => ChangeTab(data, type, isOn)));
        }

        private void ChangeTab(ValiantStatusPageModel data, ValiantStatusTabType type, bool isOn)
        {
            // Only a toggle being switched on acts; a toggle switching off is ignored.
            if(isOn)
            {
                _scrollRectManager.SetVerticalNormalizedPosition();
                data.Invalidate(type);
            }
        }

        /// <summary>
        /// The coroutine runs under CancelOnUnsubscribed, and the same token is handed to the
        /// dialog, so both stop together on cancellation.
        /// </summary>
        private Task ShowUnlockInfoAsync(ValiantStatusPageModel model, ValiantCoreAbility coreAbility)
        {
            return
                TaskHelper.StartCoroutine(
                    ShowUnlockInfoIterator(model, coreAbility, CancelOnUnsubscribed),
                    CancelOnUnsubscribed);
        }

        private IEnumerator ShowUnlockInfoIterator(ValiantStatusPageModel model, ValiantCoreAbility ability, CancellationToken ct)
        {
            var dialogModel = model.CreateValiantUnlockInfoDialogModel(ability);

            var dialogTask = this.GetDialogGroup().ShowDialogAsync(dialogModel, ct);

            // Polls once per frame, via yield return null, until the dialog task finishes.
            // Whenever the selected toggle index differs from the dialog's ViewType, the dialog
            // model is switched to match; for example, with the Bonus toggle on and ViewType at
            // Info, SelectTabViewType(Bonus) is called.
            while(!dialogTask.IsCompleted)
            {
                var selectedIndex = _tabToggles.FindIndex(x => x.IsOn);
                if(selectedIndex != (int)dialogModel.ViewType)
                {
                    dialogModel.SelectTabViewType((ValiantStatusTabType)selectedIndex);
                }

                yield return null;
            }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set before waiting. The returned task completes on the first
            // click, and ct cancels the wait.
            _returnButton.Sound = SoundEffectNames.Cancel;

            return _returnButton.Click
                                .ToFirstTask(ct);
        }

        public ValiantStatusPageModel ViewModel
        {
            get
            {
                return (ValiantStatusPageModel)DataContext;
            }

        }

        /// <summary>
        /// A null source is ignored, and a source of any other type throws InvalidCastException
        /// naming both types. Only a ValiantStatusPageModel goes on to the base call and then to
        /// the typed overload.
        /// </summary>
        protected override void SetData(object source)
        {
            if(source is null || this == null)
            {
                return;
            }

            var viewModel = source as ValiantStatusPageModel;
            if(viewModel == null)
            {
                var message =
                    source.GetType() + " can't cast " +
                    typeof(ValiantStatusPageModel);
                throw new InvalidCastException(message);
            }

            base.SetData(source);
            SetData(viewModel);
        }

        /// <summary>
        /// A ValiantStatusPageModel argument resolves to this private overload rather than the
        /// object override, so the call does not recurse.
        /// </summary>
        private void SetData(ValiantStatusPageModel data)
        {
            this.Contents = data.Contents;

            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var model = DataContext as ValiantStatusPageModel;
            if(model == null)
            {
                return;
            }
        }

        /// <summary>
        /// Only a Contents change is handled; it pushes the new array to the list view the same way
        /// SetData does.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var model = DataContext as ValiantStatusPageModel;
            if(model == null)
            {
                return;
            }

            switch(e.PropertyName)
            {
                case nameof(ValiantStatusPageModel.Contents):
                    {
                        Contents = model.Contents;
                    }
                    break;
            }
        }
    }
}
