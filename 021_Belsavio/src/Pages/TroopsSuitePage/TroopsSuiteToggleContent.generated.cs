/*
 * Shows one suite as a toggle button in a list. The label is the suite's one-based index, a lock
 * icon and grayed colors mark a locked suite, the background sprite marks selection, a caution
 * icon marks unsaved changes, and a set icon shows when saved data exists. OnStart runs from
 * StartInternal after the base start. It binds the current view model at once and again on every
 * data context change, then re-applies the selected, dirty and saved-data flags as their property
 * changes arrive. A click on an unlocked suite is forwarded as this item's own click through
 * _Click.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using GeneratedCommon.Data;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Type = System.Type;

namespace Belsavio.Pages.TroopsSuitePage
{
    [DataContextType(typeof(TroopsSuiteToggleContentModel))]
    public partial class TroopsSuiteToggleContent : CommonView, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        private CommonButton _suiteButton = default!;

        [SerializeField]
        private Image _setIconImage = default!;

        [SerializeField]
        private Image _backgroundImage = default!;

        /// <summary>
        /// Index 0 is the selected background and index 1 the unselected one, so the list needs at
        /// least two sprites.
        /// </summary>
        [SerializeField]
        private List<Sprite> _backgroundSprites = default!;

        [SerializeField]
        private CanvasGroup _cautionIconCanvasGroup = default!;

        [SerializeField]
        private CanvasGroup _lockIconCanvasGroup = default!;

        Type IDataContextType.DataContextType { get { return typeof(TroopsSuiteToggleContentModel); } }

        public TroopsSuiteToggleContentModel? ViewModel { get { return (TroopsSuiteToggleContentModel?)DataContext; } }

        private void OnStart()
        {
            // Covers data contexts assigned after start; the block at the end of OnStart covers
            // one already assigned before OnStart runs.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                SetBindingThis(ViewModel);
                // A null view model falls back to default, which is false for these flags, so the
                // set icon and caution icon are hidden and the unselected sprite is shown.
                SetHasSavedData(ViewModel?.HasSavedData ?? default!);
                SetIsSelected(ViewModel?.IsSelected ?? default!);
                SetIsDirty(ViewModel?.IsDirty ?? default!);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "HasSavedData":
                        SetHasSavedData(ViewModel?.HasSavedData ?? default!);
                        break;

                    case "IsSelected":
                        SetIsSelected(ViewModel?.IsSelected ?? default!);
                        break;

                    case "IsDirty":
                        SetIsDirty(ViewModel?.IsDirty ?? default!);
                        break;

                    // Suite, Index and IsLocked are read only in SetBindingThis when a context is
                    // bound, so these notifications leave the view unchanged.
                    case "Suite":
                        break;

                    case "Index":
                        break;

                    case "IsLocked":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetHasSavedData(ViewModel?.HasSavedData ?? default!);
                SetIsSelected(ViewModel?.IsSelected ?? default!);
                SetIsDirty(ViewModel?.IsDirty ?? default!);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        private void SetBindingThis(TroopsSuiteToggleContentModel value)
        {
            // Index is zero-based, so index 0 shows as "1" and index 4 as "5".
            _suiteButton.Label = (value.Index + 1).ToString();
            SetIsLocked(value.IsLocked);

            // The token is taken once per binding and handed to every click of that binding, so a
            // click arriving after cancellation is dropped by the iterator.
            var ct = CancelOnUnsubscribed;

            // The subscription is kept with the data context disposables rather than the view's,
            // and the handler captures the model of this binding.
            DataContextDisposables.Add(_suiteButton.Click.Subscribe(_ =>
            {
                OnClickedAsync(value, ct).FireAndForget();
            }));
        }

        private Task OnClickedAsync(TroopsSuiteToggleContentModel value, CancellationToken ct)
        {
            // Runs the iterator as a coroutine under the same token; the click handler discards
            // the returned task with FireAndForget.
            return TaskHelper.StartCoroutine(OnClickedIterator(value, ct), ct);
        }

        /// <summary>
        /// A locked set refuses the click; an unlocked one passes it on to the list as the item's click.
        /// </summary>
        private System.Collections.IEnumerator OnClickedIterator(TroopsSuiteToggleContentModel value, CancellationToken ct)
        {
            if (value.IsLocked || ct.IsCancellationRequested)
            {
                yield break;
            }
            _Click.OnNext(this);
        }

        private void SetIsSelected(bool value)
        {
            _backgroundImage.sprite = value ? _backgroundSprites[0] : _backgroundSprites[1];
        }

        private void SetIsLocked(bool value)
        {
            _lockIconCanvasGroup.alpha = value ? 1 : 0;
            // A locked suite still receives clicks; only the colors and lock icon change here, and
            // OnClickedIterator is what refuses the click.
            _suiteButton.UIButton.colors = value ? AdvancedButton.GrayoutColors : AdvancedButton.DefaultColors;
        }

        private void SetIsDirty(bool value)
        {
            _cautionIconCanvasGroup.alpha = value ? 1 : 0;
        }

        private void SetHasSavedData(bool value)
        {
            _setIconImage.gameObject.SetActive(value);
        }
    }
}
