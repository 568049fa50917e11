/*
 * A Unity dialog view that shows a title's name, icon, description and current holder, and ends
 * with a bool result. StartInternal runs OnStart, which fills the widgets from the view model at
 * start, on every DataContext change and when one of four watched properties changes. It then
 * localizes the labels and wires the close button. The first footer button asks for reassignment.
 * It closes with true only when the model allows changes and the title is not the king title;
 * otherwise it shows a warning and leaves the dialog open. The extension method opens the dialog
 * modally and returns its result.
 */
using GeneratedCommon;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Dialog;
using Belsavio.Pages.CrystalCastle;
using Belsavio.ResourceModel;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(EffectiveTitleDetailDialogModel))]
    public class EffectiveTitleDetailDialog : ResultDialogBase<bool>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Image _iconImage;

        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private Text _userHeaderText;

        [SerializeField]
        private ContentControl _userContentControl;

        [SerializeField]
        private Text _contentListText;

        [SerializeField]
        private CommonButton _closeButton;

        [SerializeField]
        private List<CommonButton> _footerButton;

        Type IDataContextType.DataContextType => typeof(EffectiveTitleDetailDialogModel);
        /// <summary>
        /// A hard cast: it gives null while no context is set and throws if the context has another
        /// type.
        /// </summary>
        public EffectiveTitleDetailDialogModel ViewModel => (EffectiveTitleDetailDialogModel)DataContext;

        void OnStart()
        {
            // A new context refills the whole view and hooks the assign button to it; a null
            // context is ignored and the old text stays.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetTitleName(ViewModel?.TitleName);
                SetImageId(ViewModel?.ImageId ?? 0);
                SetTitleDescription(ViewModel?.TitleDescription);
                SetUserContentModel(ViewModel?.UserContentModel);
            });

            // Only these four property names update the view; other notifications from the model
            // are ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(EffectiveTitleDetailDialogModel.TitleName):
                        SetTitleName(ViewModel?.TitleName);
                        break;
                    case nameof(EffectiveTitleDetailDialogModel.ImageId):
                        SetImageId(ViewModel?.ImageId ?? 0);
                        break;
                    case nameof(EffectiveTitleDetailDialogModel.TitleDescription):
                        SetTitleDescription(ViewModel?.TitleDescription);
                        break;
                    case nameof(EffectiveTitleDetailDialogModel.UserContentModel):
                        SetUserContentModel(ViewModel?.UserContentModel);
                        break;
                }
            });

            // Applies a context that is already set when OnStart runs, in the same order as the
            // change handler.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetTitleName(ViewModel?.TitleName);
                SetImageId(ViewModel?.ImageId ?? 0);
                SetTitleDescription(ViewModel?.TitleDescription);
                SetUserContentModel(ViewModel?.UserContentModel);
            }
        }

        /// <summary>
        /// The first footer button is the assign button, so the list must hold at least one entry
        /// or the access throws.
        /// </summary>
        CommonButton AssignButton => _footerButton[0];

        protected override void StartInternal()
        {
            OnStart();
            _userHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition.CurrentEffectiveTitleHolder;
            AssignButton.Label = I2.Loc.ScriptLocalization.TermDefinition.NewAssign;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
            // With the other subscriptions, this is kept in Disposables; Close is called here
            // without a result.
            Disposables.Add(_closeButton.Click.Subscribe(_ => { Close(); }));
        }

        /// <summary>
        /// The handler keeps the model it was given and reads CanChange and the master only when
        /// the button is clicked.
        /// </summary>
        private void SetBindingThis(EffectiveTitleDetailDialogModel value)
        {
            Disposables.Add(AssignButton.Click.Subscribe(_ =>
            {
                // Authority is checked first, then the king flag. For example, CanChange true with
                // IsKing true shows DisallowedToChange, while CanChange false shows the
                // no-authority warning whatever the flag is.
                if (value.CanChange)
                {
                    if (value.EffectiveTitleMaster.IsKing.Value)
                    {
                        // The warning is not awaited, and the dialog stays open.
                        this.GetDialogGroup().ShowWarningMessageAsync(I2.Loc.ScriptLocalization.TermDefinition.DisallowedToChange).FireAndForget();
                        return;
                    }
                    else
                    {
                        Close(true);
                    }
                }
                else
                {
                    this.GetDialogGroup().ShowWarningMessageAsync(I2.Loc.ScriptLocalization.TermDefinition.OperationDisallowedBecauseOfNoAuthority).FireAndForget();
                    return;
                }
            }));
        }

        private void SetTitleName(string value)
        {
            _titleText.text = value;
        }

        private void SetImageId(int value)
        {
            // The icon loads asynchronously and is cancelled through CancelOnUnsubscribed; without
            // a model the id passed in is 0.
            _iconImage.SetEffectiveTitleIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed);
        }

        private void SetTitleDescription(string value)
        {
            _descriptionText.text = value;
        }

        private void SetUserContentModel(CrystalCastleEffectiveTitleUserSelectionContentModel value)
        {
            // "None" appears only when there is no holder; otherwise the text is blank and the
            // content control shows the holder.
            _contentListText.text = value != null ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_Common.None;
            _userContentControl.DataContext = value;
        }
    }

    public static class EffectiveTitleDetailDialogExtensions
    {
        /// <summary>
        /// Ends with true when the reassignment was asked for, false when the dialog closed without it.
        /// </summary>
        public static System.Threading.Tasks.Task<bool> ShowEffectiveTitleDetailDialogAsync(this IDialogUser user, EffectiveTitleDetailDialogModel model)
        {
            // The task ends with the bool the modal dialog closes with.
            return user.GetDialogGroup().ShowModalResultDialogAsync<bool>(model);
        }
    }
}
