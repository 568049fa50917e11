/*
 * Shows a link button that opens an invitation URL for a document item. Binding happens at start
 * and on each data-context change to a non-null model. A click asks the model for its invitation
 * info asynchronously and opens the returned FullUrl through Application.OpenURL.
 */
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using Belsavio.Common;
using UnityEngine;
using System;
using UnityEngine.UI;
using WelneLio;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemOpenInvitationUrlButtonContentModel))]
	public class AnnouncementDetailOpenInvitationUrlButtonContent : CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField] CommonButton _linkButton;

        Type IDataContextType.DataContextType => typeof(DocumentItemOpenInvitationUrlButtonContentModel);

        public DocumentItemOpenInvitationUrlButtonContentModel ViewModel => (DocumentItemOpenInvitationUrlButtonContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetBindingThis(ViewModel);
                });

            // 初期値の設定
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        /// <summary>初期化関数</summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        private void SetBindingThis(DocumentItemOpenInvitationUrlButtonContentModel value)
        {
            DataContextDisposables.Add(
                _linkButton.Click.Subscribe(_ =>
                {
                    // The info is fetched again on every click, not cached. OpenURL runs only in
                    // the success callback, so a failed lookup opens nothing.
                    value.GetInvitationInfoAsync().OnSuccess(info =>
                    {
                        Application.OpenURL(info.FullUrl);
                    }).FireAndForget();
                })
            );
            // The label is set in the same call as the subscription, so each rebind also refreshes
            // the button text.
            _linkButton.Label = value.Label;
        }
    }
}
