/*
 * Shows a labelled counter for a document item: the model's Title goes into the label text and its
 * Count into the value text. Both are set once at start when a model exists, and again whenever
 * the data context changes to a non-null model. A null model leaves the previous texts on screen.
 */
using System;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Dialog;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemCollaborationCounterContentModel))]
	public class AnnouncementDetailCollaborationCounterContent : CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField] Text _labelText;
		[SerializeField] Text _valueText;

        System.Type IDataContextType.DataContextType => typeof(DocumentItemCollaborationCounterContentModel);

        public DocumentItemCollaborationCounterContentModel ViewModel => (DocumentItemCollaborationCounterContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetTitle(ViewModel == null ? null : ViewModel.Title);
                    SetCount(ViewModel == null ? 0 : ViewModel.Count);
                });

            // 初期値の設定
            if (ViewModel != null)
            {
                SetTitle(ViewModel == null ? null : ViewModel.Title);
                SetCount(ViewModel == null ? 0 : ViewModel.Count);
            }
        }

        /// <summary>初期化関数</summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

		private void SetTitle(string value)
		{
			_labelText.text = value;
		}

		/// <summary>
		/// The integer is formatted through the ToSeparateString extension, not ToString, before it
		/// is displayed.
		/// </summary>
		private void SetCount(int value)
		{
			_valueText.text = value.ToSeparateString();
		}
	}
}
