/*
 * Runs a settings panel with two toggles, one to hide the hint button and one for alliance gift
 * quantity. At start it localizes the labels, and OnStart subscribes to data context changes so
 * that each new view model is pushed into the toggles and their changes are written back. A model
 * that is already set is bound at once. The gift toggle writes straight to the model. The hint
 * toggle runs a coroutine that first checks CanHideHintButton and, if hiding is not allowed, shows
 * a warning dialog and turns the toggle back off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavio.Dialog;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Others
{
    [DataContextType(typeof(OthersGameOptionDisplayItemSettingViewModel))]
    public class OthersGameOptionDisplayItemSettingView : CommonView, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField] private Text _headerText;
        /// <summary>
        /// The inspector order matters: index 0 is the hint toggle and index 1 the gift toggle.
        /// With fewer than two entries, the accessors below throw ArgumentOutOfRangeException.
        /// </summary>
        [SerializeField] private List<CommonToggle> _settingToggles;

        Type IDataContextType.DataContextType { get { return typeof(OthersGameOptionDisplayItemSettingViewModel); } }

        public OthersGameOptionDisplayItemSettingViewModel ViewModel
        {
            get { return (OthersGameOptionDisplayItemSettingViewModel)this.DataContext; }
        }

        private void OnStart()
        {
            // データ更新用の監視
            DataContextChanged.Subscribe(dc => {
                if (ViewModel == null)
                {
                    return;
                }

                // Every new view model gets fresh toggle values and fresh change subscriptions.
                SetBindingThis(ViewModel);
            });

            // 表示更新用の監視
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "IsHintHidden":
                        break;
                    case "StrongholdGradeForHintButtonHide":
                        break;
                    case "CanHideHintButton":
                        break;
                }
            });

            // すでにセットされていたら
            if (ViewModel != null)
            {
                // This covers a data context assigned before Start, which the subscription above
                // would not see.
                SetBindingThis(ViewModel);
            }
        }

        private CommonToggle HintToggle { get { return _settingToggles[0]; } }
        private CommonToggle AllianceGiftQuantityToggle { get { return _settingToggles[1]; } }

        protected override void StartInternal()
        {
            // The base start runs before the subscriptions and labels are set up.
            base.StartInternal();

            OnStart();

            _headerText.text = ScriptLocalization.TermDefinition_OthersGameOptionDisplayItemSettingView.DisplayItemSetting;
            HintToggle.Label = ScriptLocalization.TermDefinition_OthersGameOptionDisplayItemSettingView.HideHintButton;
            AllianceGiftQuantityToggle.Label = ScriptLocalization.TermDefinition_OthersGameOptionDisplayItemSettingView.AllianceGiftQuantity;
        }

        private void SetBindingThis(OthersGameOptionDisplayItemSettingViewModel value)
        {
            // The toggles take the model's values before their handlers are subscribed below, so
            // these first assignments reach none of this binding's handlers.
            HintToggle.IsOn = value.IsHintHidden;

            AllianceGiftQuantityToggle.IsOn = value.IsAllianceGiftQuantityHigh;

            // The coroutine is started through TaskHelper and not awaited, so the toggle's event
            // returns at once.
            DataContextDisposables.Add(HintToggle.IsOnChanged.Subscribe(isOn => { WelneLio.TaskHelper.StartCoroutine(SetHintHidden(value, isOn)).FireAndForget(); }));

            DataContextDisposables.Add(AllianceGiftQuantityToggle.IsOnChanged.Subscribe(isOn =>
            {
                value.IsAllianceGiftQuantityHigh = isOn;
            }));
        }

        private IEnumerator SetHintHidden(OthersGameOptionDisplayItemSettingViewModel model, bool isOn)
        {
            // Only switching the hint button to hidden is gated, and switching it off is always
            // stored. For example, if CanHideHintButton is false and the user turns the toggle on,
            // the warning text is formatted with StrongholdGradeForHintButtonHide. After the
            // dialog finishes, the toggle is forced off and model.IsHintHidden is left unchanged.
            if(isOn && !model.CanHideHintButton)
            {
                var message = string.Format(ScriptLocalization.TermDefinition_OthersGameOptionDisplayItemSettingView.HidingHintButtonRequiresCityLevelAndUpFormat, model.StrongholdGradeForHintButtonHide);
                yield return this.GetDialogGroup().ShowWarningMessageAsync(message, CommonDialogMode.OkOnly);
                HintToggle.IsOn = false;
                yield break;
            }

            model.IsHintHidden = isOn;
        }
    }
}
