/*
 * Loads an emotion prefab into a container and places it on the left or right side with a matching
 * animator trigger, driven by the bound DramaEmotionContentModel. When the view starts, it binds
 * once and again on every data context change. Each binding first destroys the shown emotion and
 * cancels any load still running, then starts a new load. When that load succeeds, the prefab's
 * Position is applied. The token source and the current emotion object are the shared state
 * between these steps.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Unity;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using GeneratedCommon.Tasks;


namespace Belsavio.Common.Drama
{
	/// <summary>
	/// コンテンツのドラマ対象につける.表情フレーム
	/// </summary>
	[DataContextType(typeof(DramaEmotionContentModel))]
	public class DramaEmotionContent : CommonView, IComposite, IAssetConsumer, IDataContextType
	{

		[SerializeField] RectTransform _emotionContainer = null;
		#region fields

		/// <summary>
		/// Instance from the last successful load, kept so the next binding can destroy it before
		/// showing a new one.
		/// </summary>
		GameObject _emotionObject;
		/// <summary>
		/// Token source for the load in flight; each binding cancels it and replaces it, so an
		/// older load does not finish after a newer one.
		/// </summary>
		CancellationTokenSource _cts;
		#endregion
		#region IDataContextType

		Type IDataContextType.DataContextType { get { return typeof(DramaEmotionContentModel); } }
		public DramaEmotionContentModel ViewModel { get { return (DramaEmotionContentModel)DataContext; } }
		#endregion

		#region event helpers
		#endregion

		#region observers

		void OnStart()
		{
			// ViewModelのセット
			DataContextChanged.Subscribe(dc =>
			{
				// A data context change to null leaves the current emotion in place.
				if (ViewModel == null)
					return;

				SetBindingThis(ViewModel);
			});
			// プロパティの更新によるView制御
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "EmotionType":
						break;
					case "Position":
						break;
				}
			});
			// バインディングで更新してもらうものは最後に初期化する
			if (ViewModel != null) 
			{
				SetBindingThis(ViewModel);
			}
			
		}
		#endregion

		#region View lifecycle

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}
		#endregion
		#region Binding

		void SetBindingThis(DramaEmotionContentModel value) 
		{			
			// The old instance is removed before cancelling and reloading, so two emotions never
			// share the container.
			if(_emotionObject != null)
			{
				AsyncFrameworkElement.Destroy(_emotionObject);
				
			}
			if(_cts != null)
			{
				_cts.Cancel();
			}
			_cts = new CancellationTokenSource();
			// Position is read from the same model captured here, so the placement matches the
			// EmotionType that was loaded.
			CreateEmotionAsync(value.EmotionType , _cts.Token).OnSuccess(
				(emotion)=>
				{
					SetPosition(value.Position,emotion);
				}
			).FireAndForget();
		}

		/// <summary>
		/// Left and Center both use x = -60 with trigger "Left"; Right or any other value uses x =
		/// 60 with trigger "Right". Nothing changes if the prefab has no Animator or the container
		/// is unassigned.
		/// </summary>
		void SetPosition(Belsavio.DataModels.DramaAlignment value , GameObject emotion)
		{
			Animator animator = emotion.GetComponent<Animator>();
			if(animator == null || _emotionContainer == null)
				return;
			switch(value)
			{
				case DramaAlignment.Left:
				case DramaAlignment.Center:
					_emotionContainer.anchoredPosition = new Vector2(-60,0);
					animator.SetTrigger("Left");
					break;
				default:
					_emotionContainer.anchoredPosition = new Vector2(60,0);
					animator.SetTrigger("Right");
					break;


			}
		}

		Task<GameObject> CreateEmotionAsync(Belsavio.DataModels.EmotionType value ,  CancellationToken ct)
		{
			// The prefab is loaded under the container through this view's asset manager.
			// _emotionObject is set only on success, so a cancelled or failed load leaves it
			// unchanged.
			return _emotionContainer.gameObject.SetEmotionPrefabAsync(this.GetAssetManager(),value,ct).OnSuccess(
				(emotion)=>
				{
					_emotionObject = emotion;
					return emotion;
				}
			);
		}
		#endregion
	}
}
