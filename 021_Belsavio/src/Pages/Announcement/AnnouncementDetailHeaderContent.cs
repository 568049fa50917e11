/*
 * Shows a document item's header by copying the model's Text into a Text component, at start and
 * on each data-context change. When the context becomes null, the last text stays shown. The model
 * is read through the ViewModel cast, so a non-null data context of another type throws an
 * InvalidCastException.
 */
using System;
using WelneLio.UI.Controls;
using Belsavio.Common;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemHeaderContentModel))]
	public class AnnouncementDetailHeaderContent : CommonView, IDataContextType
	{
		[SerializeField] Text _headerText;

        System.Type IDataContextType.DataContextType => typeof(DocumentItemHeaderContentModel);

        public DocumentItemHeaderContentModel ViewModel => (DocumentItemHeaderContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetText(ViewModel == null ? null : ViewModel.Text);
                });

            // 初期値の設定
            if (ViewModel != null)
            {
                SetText(ViewModel == null ? null : ViewModel.Text);
            }
        }

        /// <summary>初期化関数</summary>
        protected override void StartInternal()
        {
            OnStart();
        }

		private void SetText(string value)
		{
			_headerText.text = value;
		}
	}
}
