/*
 * Shows a user thumbnail. It binds the icon model into a content control and, while the model is
 * clickable, opens the profile dialog on click and starts a valiant profile navigation on hold.
 * The handlers are added to DataContextDisposables on every data context change and once at start.
 */
using System;
using System.Collections;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using Belsavio.DataModels;
using Belsavio.Common.Thumbnail;
using Belsavio.Dialog;
using Belsavio.Views.Thumbnail;
using GeneratedCommon;
using Belsavio.Pages;
using TaskNavigation.Navigatables;
using Belsavio.ResourceModel;
using System.Collections.Generic;
using UniRx;
using GeneratedCommon.Tasks;
using Belsavio.Controls;

namespace Belsavio.Views.User
{
	[DataContextType(typeof(UserThumbnailContentModel))]
	public class UserThumbnailContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IProfileNavigatorUser
	{
		[SerializeField]
		ContentControl _thumbnailContent;

		Type IDataContextType.DataContextType => typeof(UserThumbnailContentModel);

		public UserThumbnailContentModel ViewModel => (UserThumbnailContentModel)DataContext;

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null) return;

					// Hands over the model held at this moment, so the handlers keep using it and
					// do not read DataContext later.
					SetBindingThis(ViewModel);
					SetUserIcon(ViewModel?.UserIcon);
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetUserIcon(ViewModel?.UserIcon);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();
		}

		void SetBindingThis(UserThumbnailContentModel value)
		{
			DataContextDisposables.Add(_thumbnailContent.Click.Subscribe(
				() =>
				{
					// Clickable is checked when the event fires. A model that is not clickable
					// still has handlers, but they do nothing.
					if (value.Clickable)
					{
						this.Play(SoundEffectNames.OkSmall, WelneLio.Audio.EnsembleMode.OnlyOnce);
						this.ShowProfileNavigatableDialogAsync(value.User, value.Mode).FireAndForget();
					}
				}));

			DataContextDisposables.Add(_thumbnailContent.Hold.Subscribe(
				() =>
				{
					if (value.Clickable)
					{
						TaskHelper.StartCoroutine(ShowValiantProfileIterator(value.User)).FireAndForget();
					}
				}));
		}

		IEnumerator ShowValiantProfileIterator(IUser user)
		{
			var t = this.NavigateValiantProfileAsync(user, CancelOnDestroy);
			yield return t;

			// Stops if cancellation was requested while the navigation task was pending, so a
			// destroyed view starts no navigation.
			if (CancelOnDestroy.IsCancellationRequested) yield break;

			// Navigates only when a result came back and it reports a transition, using that
			// result's key and group model.
			if (t.Result != null && t.Result.HasTransition)
			{
				var navigator = this.GetNavigator();
				navigator.NavigateAsync(t.Result.Key, t.Result.GroupModel).FireAndForget();
			}
		}

		void SetUserIcon(UserIconThumbnailContentModel value)
		{
			_thumbnailContent.DataContext = value;
		}
	}
}
