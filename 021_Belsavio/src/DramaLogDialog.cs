/*
 * Dialog that lists drama log entries. The view model's DramaLogs array becomes the list view's
 * data context at start, on a data context change and when DramaLogs changes. The close button
 * gets a localized label; it stops voice playback and then closes the dialog.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio
{
	/// <summary>
	/// ドラマログダイアログ
	/// </summary>
	[DataContextType(typeof(DramaLogDialogModel))]
	public class DramaLogDialog : DialogBase, IComposite, IAssetConsumer , IAudioConsumer, IDataContextType
	{
		[SerializeField] CommonButton _closeButton = null;
		[SerializeField] ListView _contentListView = null;

		#region fields
		#endregion

		#region IDataContextType

		Type IDataContextType.DataContextType { get { return typeof(DramaLogDialogModel); } }
		public DramaLogDialogModel ViewModel { get { return (DramaLogDialogModel)DataContext; } }
		#endregion

		#region event helpers
		#endregion

		#region observers

		void OnStart()
		{
			// ViewModelのセット
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;
				SetDramaLogs(ViewModel?.DramaLogs);
			});
			// プロパティの更新によるView制御
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "DramaLogs":
						SetDramaLogs(ViewModel?.DramaLogs);
						break;
				}
			});
			// バインディングで更新してもらうものは最後に初期化する
			if (ViewModel != null)
			{
				SetDramaLogs(ViewModel?.DramaLogs);
			}
		}
		#endregion

		#region View lifecycle
		protected override void StartInternal()
		{
			OnStart();
			// The label is set at start from the localized term, not through binding.
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_DramaLogDialog.Back;

			_closeButton.Click.Subscribe(_ =>
			{
			    // Voice is stopped before Close, so a line started from a log entry does not keep
			    // playing after the dialog is gone.
			    this.StopVoice();
				Close();
			});
		}
		#endregion

		#region Binding

		void SetDramaLogs(DramaLogContentModel[] value)
		{
			// The whole array is handed to the list view at once; a null array is passed through
			// unchanged.
			_contentListView.DataContext = value;
		}
		#endregion
	}
}
