/*
 * Shows a help button for a document item, taking its label and help target from the model. At
 * start, and on each change to a non-null data context, SetBindingThis sets the label and adds a
 * click subscription. That subscription opens the help dialog for the model's HelpId without
 * awaiting it.
 */
using System;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Dialog;
using UnityEngine;
using Belsavio.Controls;
using GeneratedCommon.Tasks;
using WelneLio;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemHelpButtonContentModel))]
	public class AnnouncementDetailHelpButtonContent : CommonView, IComposite, IDataContextType, IDialogUser, IHelpDialogUser
	{
		[SerializeField] CommonButton _helpButton;

        System.Type IDataContextType.DataContextType => typeof(DocumentItemHelpButtonContentModel);

        public DocumentItemHelpButtonContentModel ViewModel => (DocumentItemHelpButtonContentModel)DataContext;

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
            OnStart();
        }

		/// <summary>
		/// The click handler keeps the model captured at bind time, so it reads HelpId from that
		/// instance and not from whatever DataContext holds when the click happens.
		/// </summary>
		private void SetBindingThis(DocumentItemHelpButtonContentModel value)
		{
			_helpButton.Label = value.Label;
			DataContextDisposables.Add(
				_helpButton.Click
					.Subscribe(_ =>
					{
						this.GetHelpDialogManager().ShowAsync(value.HelpId).FireAndForget();
					}));
		}
	}
}
