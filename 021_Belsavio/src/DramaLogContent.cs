/*
 * Shows one drama log entry: the actor name, the message, and a voice button. The button is
 * enabled only when the entry has a voice. All three values are pushed from the view model at
 * start and on each data context change. Each value is also pushed on its own when its property
 * changes. Clicking the button plays the entry's voice.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio
{
	/// <summary>
	/// ドラマログ表示view
	/// </summary>
	[DataContextType(typeof(DramaLogContentModel))]
	public class DramaLogContent : CommonView , IComposite , IAssetConsumer , IAudioConsumer, IDataContextType
	{
		[SerializeField] Button _voiceButton = null;
		[SerializeField] Text _nameText = null;
		[SerializeField] Image _voiceIconImage = null;
		[SerializeField] Text _messageText = null;


		#region fields
		#endregion

		#region IDataContextType

		Type IDataContextType.DataContextType { get { return typeof(DramaLogContentModel); } }
		public DramaLogContentModel ViewModel { get { return (DramaLogContentModel)DataContext; } }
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

				// The null check above makes the ?. redundant here; each setter still gets null if
				// the model's value is null.
				SetActorName(ViewModel?.ActorName);
				SetMessage(ViewModel?.Message);
				SetVoiceName(ViewModel?.VoiceName);

			});
			// プロパティの更新によるView制御
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "ActorName":
						SetActorName(ViewModel?.ActorName);
						break;
					case "Message":
						SetMessage(ViewModel?.Message);
						break;
					case "VoiceName":
						SetVoiceName(ViewModel?.VoiceName);
						break;
				}
			});
			// バインディングで更新してもらうものは最後に初期化する
			if (ViewModel != null)
			{
				SetActorName(ViewModel?.ActorName);
				SetMessage(ViewModel?.Message);
				SetVoiceName(ViewModel?.VoiceName);
			}
		}
		#endregion

		#region View lifecycle

		protected override void StartInternal()
		{
			OnStart();
			// VoiceName is read at click time, so the click follows the current model rather than
			// the model at start.
			_voiceButton.onClick.AddListener(()=> 
			{
				string voiceName = ViewModel.VoiceName;
				if(!string.IsNullOrEmpty(voiceName)) 
				{
					this.PlayVoice(voiceName);
				}
			});
		}
		#endregion

		#region Binding

		void SetActorName(string value) 
		{
			// A full-width colon is appended, so a null name still shows "：".
			_nameText.text = $"{value}：";
		}

		void SetMessage(string value) 
		{
			_messageText.text = value;
		}

		void SetVoiceName(string value) 
		{
			// A null or empty name both disables the button and hides the icon, so a row without
			// voice gives no clickable cue.
			bool isVoice = !string.IsNullOrEmpty(value);
			_voiceButton.interactable = isVoice;
			_voiceIconImage.gameObject.SetActive(isVoice);
		}
		#endregion
	}
}
