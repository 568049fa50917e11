/*
 * Shows a completion button for a document item. At start, and whenever the data context changes
 * to a non-null model, the button is bound to that model and given its Label. A click calls
 * GetServerMaintenanceConfirmedAsync on the model and discards the task through FireAndForget, so
 * nothing in this view waits for or reacts to the result.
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
	[DataContextType(typeof(DocumentItemOpenCollaborationUrlButtonContentModel))]
	public class AnnouncementDetailOpenCollaborationUrlButtonContent : CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField] CommonButton _completionButton;

        Type IDataContextType.DataContextType => typeof(DocumentItemOpenCollaborationUrlButtonContentModel);

        public DocumentItemOpenCollaborationUrlButtonContentModel ViewModel => (DocumentItemOpenCollaborationUrlButtonContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetBindingThis(ViewModel);
                    SetLabel(ViewModel == null ? null : ViewModel.Label);
                });

            // 初期値の設定
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetLabel(ViewModel == null ? null : ViewModel.Label);
            }
        }

        /// <summary>初期化関数</summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

		/// <summary>
		/// Each call adds another click subscription to DataContextDisposables. The lambda holds
		/// the model passed here rather than reading DataContext at click time.
		/// </summary>
		private void SetBindingThis(DocumentItemOpenCollaborationUrlButtonContentModel value)
		{
			DataContextDisposables.Add(
				_completionButton.Click.Subscribe(_ =>
				{
					value.GetServerMaintenanceConfirmedAsync().FireAndForget();
				})
			);
		}

		private void SetLabel(string value)
		{
			_completionButton.Label = value;
		}
	}
}
