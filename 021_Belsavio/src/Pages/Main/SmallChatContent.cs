/*
 * Shows the newest chat lines of one ChatModelGroup in a fixed set of Text slots, or leaves every
 * slot blank while recording mode is on. The recording flag is read once at initialization and
 * then kept current by a subscription. Both a recording-mode change and any change to the group's
 * contents trigger a full redraw through UpdateContents. Bindings go into DataContextDisposables
 * each time a non-null group is set, so they last only as long as that data context.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Belsavio.Models;
using Belsavio.DataModels;
using Belsavio.Dialog;
using System;
using Belsavio.Pages.Chat;

namespace Belsavio.Pages.Main {
	
	[DataContextType (typeof(ChatModelGroup))]
	public class SmallChatContent : CommonView, IComposite, IDataContextType, IDialogUser {
		
		[SerializeField] Text[] _texts;
		/// <summary>
		/// Shared by both subscriptions, so a contents change redraws with the latest recording
		/// state rather than the one seen at binding time.
		/// </summary>
		bool _isRecordingMode;
		
        #region IComposite implementation
		#region IDataContextType implementation
		Type IDataContextType.DataContextType { get { return typeof(ChatModelGroup); } }
		#endregion
		#endregion

		public ChatModelGroup ViewModel { get { return (ChatModelGroup)DataContext; } }

		/// <summary>
		/// Start.
		/// </summary>
		void OnStart() {
			DataContextChanged.Subscribe((dc) => {
				if (ViewModel == null) { return; }
				
				SetBindingThis(ViewModel);
			});
			
			if (ViewModel != null) {
				SetBindingThis(ViewModel);
			}
		}
		
		#region CommonView implementation
		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			_isRecordingMode = this.GetDataBagValue<RecordingSetting>().IsRecordingMode;
		}
		
		protected override void StartInternal()
		{
			OnStart();
		}
		#endregion
		
		/// <summary>
		/// Redraws once at the end so the slots are filled right away, without waiting for the
		/// first change notification.
		/// </summary>
		void SetBindingThis(ChatModelGroup value) {
			DataContextDisposables.Add( 
				this.GetDataBagValue<RecordingSetting>().RecordingModeChanged
				.Subscribe(isRecordingMode => {
					_isRecordingMode = isRecordingMode;
					UpdateContents(value.Contents, _isRecordingMode);
				})
			);
			
			var contents = value.Contents;
			
			DataContextDisposables.Add(
				contents.CollectionChangedAsObservable()
				.Subscribe(_ => {
					UpdateContents(contents, _isRecordingMode);
				})
			);

			UpdateContents(contents, _isRecordingMode);
		}
		/// <summary>
		/// Rebuilds every slot from scratch. Clearing first leaves slots beyond the message count
		/// empty. Messages are then written in enumeration order from the last slot backwards: with
		/// 3 slots and messages a, b, c, d, a goes to slot 2, b to slot 1, c to slot 0, and d is
		/// not shown.
		/// </summary>
		void UpdateContents(IEnumerable<ChatContent> messages, bool isRecordingMode) {
			ClearContents();
			if (isRecordingMode) { return; }

			var count = _texts.Length;
			var enumerator = messages.GetEnumerator();
			for (int i = 0; i < count; i++) {
				if (!enumerator.MoveNext()) { break; }
				
				var text = _texts[count - i - 1];
				var message = enumerator.Current;
				text.text = ToString(message);
				text.color = message.HasPosition ? ColorConstants.Gray : ColorConstants.Black;
				if (message is ChatContentReport) {
					// ダメージレポートは色を変更する。
					text.color = new Color32 (255, 80, 0, 255); // オレンジ
				}
			}
		}
		void ClearContents() {
			foreach (var t in _texts) {
				t.text = string.Empty;
			}
		}
		string ToString(ChatContent content) {
			return content.UserOutline.Name + " : " + content.Message;
		}
	}
}
