/*
 * Unity UI views that display page models supplied through a DataContext. Each view's OnStart
 * subscribes to DataContextChanged, and some also to SourcePropertyChangedEvent, to push model
 * values into widgets; it also applies a model that is already set, so the widgets are filled
 * whether the model arrives before or after Start. ValiantConfirmationView exposes AwaitDecide and
 * AwaitReturn tasks that a caller awaits to learn how the page was closed. The two CommonTangible
 * items forward their button clicks through _Click. ValiantOthersEquipmentContent loads decoration
 * effects asynchronously and uses a request counter so that only the newest load is kept.
 */
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Equipment;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// Shows one hero's name, description, actor image, friendship level, experience and ability
	/// list, with a change button and a return button whose outcomes reach a caller as tasks.
	/// </summary>
	[DataContextType(typeof(ValiantConfirmationPageModel))]
	public class ValiantConfirmationView : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser
	{
		#region ユーザ定義
		[SerializeField]
		Text _titleText = null;
		[SerializeField]
		GameObject _heroContainer = null;
		[SerializeField]
		Text _heroNameText = null;
		[SerializeField]
		CommonButton _heroZoomButton = null;
		[SerializeField]
		Text _friendshipHeaderText = null;
		[SerializeField]
		Image _friendshipIconImage = null;
		[SerializeField]
		Text _friendshipLevelLabelText = null;
		[SerializeField]
		Text _friendshipLevelValueText = null;
		[SerializeField]
		Slider _friendshipExpSlider = null;
		[SerializeField]
		Text _friendshipExpText = null;
		[SerializeField]
		Text _friendshipAbilityLabelText = null;
		[SerializeField]
		Text _friendshipAbilityValueText = null;
		[SerializeField]
		ListView _friendshipAbilityList = null;
		[SerializeField]
		Text _descriptionHeaderText = null;
		[SerializeField]
		Text _descriptionText = null;
		[SerializeField]
		List<CommonButton> _footerButtons = null;
		[SerializeField]
		CommonButton _returnButton = null;

		/// <summary>
		/// Created once per view and never replaced, so once it completes, AwaitDecide keeps
		/// returning the same finished task.
		/// </summary>
		TaskCompletionSource<bool> _tcs = new TaskCompletionSource<bool>();

		#endregion


		#region コード

		Type IDataContextType.DataContextType => typeof(ValiantConfirmationPageModel);

		public new ValiantConfirmationPageModel ViewModel => (ValiantConfirmationPageModel)DataContext;

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				// Runs on every context change, and each run adds new click subscriptions to
				// DataContextDisposables.
				SetBindingThis(ViewModel);
				SetHeroName(ViewModel?.HeroName);
				SetHeroDescription(ViewModel?.HeroDescription);
				SetHeroImageId(ViewModel?.HeroImageId ?? 0);
				SetLevelParameter(ViewModel?.LevelParameter);
				SetAbilityName(ViewModel?.AbilityName);
				SetAbilityContentModels(ViewModel?.AbilityContentModels);
				SetCanChange(ViewModel?.CanChange ?? false);
			});

			// Refreshes only the widget tied to the changed property. GroupModel and TemplateId
			// have no widget here, so they fall through to the no-op default.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ViewModel.HeroName):
						SetHeroName(ViewModel?.HeroName);
						break;
					case nameof(ViewModel.HeroDescription):
						SetHeroDescription(ViewModel?.HeroDescription);
						break;
					case nameof(ViewModel.HeroImageId):
						SetHeroImageId(ViewModel?.HeroImageId ?? 0);
						break;
					case nameof(ViewModel.LevelParameter):
						SetLevelParameter(ViewModel?.LevelParameter);
						break;
					case nameof(ViewModel.AbilityName):
						SetAbilityName(ViewModel?.AbilityName);
						break;
					case nameof(ViewModel.AbilityContentModels):
						SetAbilityContentModels(ViewModel?.AbilityContentModels);
						break;
					case nameof(ViewModel.CanChange):
						SetCanChange(ViewModel?.CanChange ?? false);
						break;
					case nameof(ViewModel.GroupModel):
					case nameof(ViewModel.TemplateId):
					default:
						break;
				}
			});

			// Covers a model that was already assigned before this method subscribed.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetHeroName(ViewModel?.HeroName);
				SetHeroDescription(ViewModel?.HeroDescription);
				SetHeroImageId(ViewModel?.HeroImageId ?? 0);
				SetLevelParameter(ViewModel?.LevelParameter);
				SetAbilityName(ViewModel?.AbilityName);
				SetAbilityContentModels(ViewModel?.AbilityContentModels);
				SetCanChange(ViewModel?.CanChange ?? false);
			}
		}

		/// <summary>
		/// Relies on _footerButtons having at least one entry set in the inspector.
		/// </summary>
		CommonButton ChangeButton => _footerButtons[0];

		/// <summary>
		/// OnStart runs before the fixed localized labels are set; those labels do not depend on
		/// the model.
		/// </summary>
		protected override void StartInternal()
		{
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_Common.ChangeHero;
			_friendshipHeaderText.text = ScriptLocalization.TermDefinition_Common.Friendship;
			_descriptionHeaderText.text = ScriptLocalization.TermDefinition_Common.ValiantDetail;
			_friendshipAbilityLabelText.text = ScriptLocalization.TermDefinition_ValiantConfirmationView.HeroAbility;

			ChangeButton.Label = ScriptLocalization.TermDefinition_Common.Change;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

			// Fire-and-forget load: the icon appears whenever the asset manager finishes.
			_friendshipIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.FriendshipPoint);
		}

		/// <summary>
		/// The handlers capture the model passed in, so clicks act on that model even if ViewModel
		/// later changes.
		/// </summary>
		void SetBindingThis(ValiantConfirmationPageModel value)
		{
			var dg = DialogExtensions.GetDialogGroup(this);

			DataContextDisposables.Add(_heroZoomButton.Click.Subscribe(_ =>
			{
				dg.ShowModalDialogAsync(
					new ValiantZoomDialogModel(
					value.HeroImageId)).FireAndForget();
			}));

			DataContextDisposables.Add(ChangeButton.Click.Subscribe(_ =>
			{
				// Completes the decision task only when ChangeHeroAsync succeeds, passing the
				// model's IsPlayMovieToChangeHero. A failed change leaves AwaitDecide pending.
				// TrySetResult ignores any later success once the task is done.
				value.ChangeHeroAsync().OnSuccess(() => _tcs.TrySetResult(value.IsPlayMovieToChangeHero)).FireAndForget();
			}));
		}

		void SetHeroName(string value)
		{
			_heroNameText.text = value;
		}

		void SetHeroDescription(string value)
		{
			_descriptionText.text = value;
		}

		void SetHeroImageId(int value)
		{
			// CancelOnDestroy stops the actor load if the view is destroyed first. An id of 0 is
			// still passed through.
			_heroContainer.SetDramaActorPrefabAsync(this.GetAssetManager(), value, CancelOnDestroy).FireAndForget();
		}

		void SetLevelParameter(ILevelParameter value)
		{
			_friendshipLevelLabelText.text = ParameterCode.FriendshipPoint.Format();
			// The level number is inserted into the localized LevelFormat; for example, Level 3
			// becomes "3" in the format's placeholder. The slider and experience text are then
			// filled by the parameter object itself.
			_friendshipLevelValueText.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value.Level.ToString());
			value.SetLevelParameter(_friendshipExpSlider, _friendshipExpText);
		}

		void SetAbilityName(string value)
		{
			// A null or empty ability name shows the localized "not learned" text instead.
			_friendshipAbilityValueText.text = string.IsNullOrEmpty(value) ? ScriptLocalization.TermDefinition_ValiantConfirmationView.NotLearned : value;
		}

		void SetAbilityContentModels(AbilityContentModel[] value)
		{
			_friendshipAbilityList.DataContext = value;
		}

		void SetCanChange(bool value)
		{
			if (!value)
			{
				ChangeButton.Interactable = false;
				return;
			}

			ChangeButton.Interactable = true;
		}
		/// <summary>
		/// The token is not used. Every call returns the same task, which completes only through
		/// the change button's success path.
		/// </summary>
		public Task<bool> AwaitDecide(CancellationToken ct)
		{
			return _tcs.Task;
		}

		/// <summary>
		/// Sets the cancel sound before waiting, then completes on the first return click or when
		/// the token passed to ToFirstTask ends the wait.
		/// </summary>
		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		#endregion
	}

	#region ValiantFriendshipPointStoryContent

	/// <summary>
	/// A list entry for one friendship story, showing its title, an optional episode number, and
	/// new or locked markers.
	/// </summary>
	[DataContextType(typeof(ValiantFriendshipPointStoryContentModel))]
	public class ValiantFriendshipPointStoryContent : CommonTangible, IDataContextType
	{
		#region ユーザ定義
		[SerializeField]
		CommonButton _contentButton = null;
		[SerializeField]
		Text _numberText = null;
		[SerializeField]
		Text _titleText = null;
		[SerializeField]
		GameObject _newGroup = null;
		[SerializeField]
		GameObject _lockGroup = null;
		[SerializeField]
		GameObject _episodeGroup = null;
		#endregion

		#region コード

		Type IDataContextType.DataContextType => typeof(ValiantFriendshipPointStoryContentModel);

		public new ValiantFriendshipPointStoryContentModel ViewModel => (ValiantFriendshipPointStoryContentModel)DataContext;

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetBindingThis(ViewModel);
				SetTitle(ViewModel?.Title);
				SetStatus(ViewModel?.Status ?? ValiantFriendshipPointStoryStatus.Read);
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetTitle(ViewModel?.Title);
				SetStatus(ViewModel?.Status ?? ValiantFriendshipPointStoryStatus.Read);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();

			// Sends this item, rather than the button, to _Click so that a list owner can tell
			// which entry was pressed.
			_contentButton.Click.Subscribe(_ =>
			{
				_Click.OnNext(this);
			});
		}

		void SetBindingThis(ValiantFriendshipPointStoryContentModel value)
		{
			// The number is written only for Episode entries that carry a number. Otherwise the
			// episode group is hidden and the old number text is left as it was.
			if (value.Type == ValiantFriendshipPointStoryType.Episode && value.EpisodeNumber.HasValue)
			{
				_numberText.text = value.EpisodeNumber.Value.ToString();
				_episodeGroup.SetActive(true);
			}
			else
			{
				_episodeGroup.SetActive(false);
			}
		}

		void SetTitle(string value)
		{
			_titleText.text = value;
		}

		/// <summary>
		/// Unread turns on the new marker with the lock off and the button enabled. Read turns on
		/// the lock and disables the button. Any other status hides both markers and enables the
		/// button.
		/// </summary>
		void SetStatus(ValiantFriendshipPointStoryStatus value)
		{
			_newGroup.SetActive(value == ValiantFriendshipPointStoryStatus.Unread);

			var isDefault = value == ValiantFriendshipPointStoryStatus.Read;
			_lockGroup.SetActive(isDefault);
			_contentButton.Interactable = !isDefault;
		}
		#endregion
	}
	#endregion

	/// <summary>
	/// One equipment slot: a thumbnail that opens a tooltip with the equipment name when clicked,
	/// plus an effect object loaded for a positive decoration level.
	/// </summary>
	[DataContextType(typeof(ValiantEquipmentContentModel))]
	public class ValiantOthersEquipmentContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		#region ユーザ定義
		[SerializeField]
		ContentControl _thumbnailContent = null;

		[SerializeField]
		GameObject _effectContainer = null;

		[SerializeField]
		Tooltip _tooltip = null;

		/// <summary>
		/// The effect object now attached to this slot, destroyed before each new level is applied.
		/// </summary>
		GameObject _effectObject;
		/// <summary>
		/// Counts effect requests; a finished load is kept only if its id still matches this latest
		/// value.
		/// </summary>
		int _effectRequestId;
		#endregion

		#region コード
		Type IDataContextType.DataContextType => typeof(ValiantEquipmentContentModel);

		public new ValiantEquipmentContentModel ViewModel => (ValiantEquipmentContentModel)DataContext;

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetBindingThis(ViewModel);
				SetThumbnail(ViewModel?.Thumbnail);
				SetDecolationLevel(ViewModel?.DecolationLevel ?? 0);
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetThumbnail(ViewModel?.Thumbnail);
				SetDecolationLevel(ViewModel?.DecolationLevel ?? 0);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetBindingThis(ValiantEquipmentContentModel value)
		{
			DataContextDisposables.Add(_thumbnailContent.Click.Subscribe(_ =>
			{
				// Anchors the tooltip on the thumbnail content's game object, so Content must
				// exist when the click arrives.
				_tooltip.Show(_thumbnailContent.Content.gameObject, value.EquipmentName);
			}));
		}

		void SetThumbnail(BindableBase value)
		{
			// NOTE : Thumbnailの作成方法をEquipmentContentModelとする
			if (value is EquipmentContentModel equipmentModel)
			{
				var model = new Common.Thumbnail.EquipmentThumbnailContentModel(equipmentModel.Equipment);
				_thumbnailContent.DataContext = model;
			}
			else
			{
				_thumbnailContent.DataContext = value;
			}
		}

		void SetDecolationLevel(int value)
		{
			if(_effectObject != null) Destroy(_effectObject);

			// Trace: level 2 starts request 1, then level 0 sets the id to 2 and starts nothing.
			// When request 1 finishes, 1 ≠ 2, so its object is destroyed and no effect remains. A
			// level of 0 or below only clears the effect.
			var requestId = ++_effectRequestId;
			// 凸(デコレーションレベル)がある場合はエフェクトを表示
			if (value > 0)
			{
				_effectContainer
					.SetThumbnailEffectObjectAsync(this.GetAssetManager(), value, CancelOnDestroy)
					.OnSuccess(go =>
					{
						if (requestId == _effectRequestId) _effectObject = go;
						else if (go != null) Destroy(go);
					})
					.FireAndForget();
			}
		}
		#endregion
	}

	#region ValiantOthersEquipmentEmptyContent

	/// <summary>
	/// An empty equipment slot that shows the icon for its body part.
	/// </summary>
	[DataContextType(typeof(ValiantEquipmentEmptyContentModel))]
	public class ValiantOthersEquipmentEmptyContent : CommonView, IDataContextType
	{
		#region ユーザ定義

		[SerializeField]
		Image _partImage = null;
		[SerializeField]
		List<Sprite> _partSprites = null;

		#endregion

		#region コード
		Type IDataContextType.DataContextType => typeof(ValiantEquipmentEmptyContentModel);

		public new ValiantEquipmentEmptyContentModel ViewModel => (ValiantEquipmentEmptyContentModel)DataContext;

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetPart(ViewModel?.Part ?? BodyPart.Head);
			});

			if (ViewModel != null)
			{
				SetPart(ViewModel?.Part ?? BodyPart.Head);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetPart(BodyPart value)
		{
			// The sprite is looked up by name; for example, BodyPart.Head becomes "PartIcon_Head"
			// in _partSprites.
			var spriteName = "PartIcon_" + value.ToString();
			_partImage.SetSprite(_partSprites, spriteName);
		}

		#endregion
	}
	#endregion

	#region ValiantSelectionContent
	/// <summary>
	/// A selection tile showing a thumbnail, name, friendship level, core grade images, and new and
	/// lock markers; clicks are forwarded through _Click.
	/// </summary>
	[DataContextType(typeof(ValiantSelectionContentModel))]
	public class ValiantSelectionContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer
	{
		#region ユーザ定義
		[SerializeField]
		CommonButton _thumbnailButton = null;
		[SerializeField]
		Image _thumbnailImage = null;
		[SerializeField]
		GameObject _friendshipLevelGroup = null;
		[SerializeField]
		Text _friendshipLevelText = null;
		[SerializeField]
		List<Image> _coreGradeImages = null;
		[SerializeField]
		Text _nameText = null;
		[SerializeField]
		GameObject _newIconGroup = null;
		[SerializeField]
		GameObject _lockGroup = null;
		#endregion

		#region コード
		
		Type IDataContextType.DataContextType => typeof(ValiantSelectionContentModel);

		public new ValiantSelectionContentModel ViewModel => (ValiantSelectionContentModel)DataContext;

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetIsUnlocked(ViewModel?.IsUnlocked ?? false);
				SetIsFriendshipLevelEnabled(ViewModel?.IsFriendshipLevelEnabled ?? false);
				SetValiantName(ViewModel?.ValiantName);
				SetFriendshipLevel(ViewModel?.FriendshipLevel);
				SetImageId(ViewModel?.ImageId ?? 0);
				SetHasUnread(ViewModel?.HasUnread ?? false);
				SetCoreAbilityCount(ViewModel?.CoreAbilityCount ?? 0);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ViewModel.IsUnlocked):
						SetIsUnlocked(ViewModel?.IsUnlocked ?? false);
						break;
					case nameof(ViewModel.IsFriendshipLevelEnabled):
						SetIsFriendshipLevelEnabled(ViewModel?.IsFriendshipLevelEnabled ?? false);
						break;
					case nameof(ViewModel.ValiantName):
						SetValiantName(ViewModel?.ValiantName);
						break;
					case nameof(ViewModel.FriendshipLevel):
						SetFriendshipLevel(ViewModel?.FriendshipLevel);
						break;
					// These experience values have no widget on this tile, so their changes are
					// ignored.
					case nameof(ViewModel.FriendshipExpProgress): // fallthrough
					case nameof(ViewModel.FriendshipExpToNext):
						break;
					case nameof(ViewModel.ImageId):
						SetImageId(ViewModel?.ImageId ?? 0);
						break;
					case nameof(ViewModel.HasUnread):
						SetHasUnread(ViewModel?.HasUnread ?? false);
						break;
					case nameof(ViewModel.CoreAbilityCount):
						SetCoreAbilityCount(ViewModel?.CoreAbilityCount ?? 0);
						break;
					case nameof(ViewModel.TemplateId): // fallthrough
					case nameof(ViewModel.ValiantUnlockInfoDialogModel):
						break;
				}
			});

			if (ViewModel != null)
			{
				SetIsUnlocked(ViewModel?.IsUnlocked ?? false);
				SetIsFriendshipLevelEnabled(ViewModel?.IsFriendshipLevelEnabled ?? false);
				SetValiantName(ViewModel?.ValiantName);
				SetFriendshipLevel(ViewModel?.FriendshipLevel);
				SetImageId(ViewModel?.ImageId ?? 0);
				SetHasUnread(ViewModel?.HasUnread ?? false);
				SetCoreAbilityCount(ViewModel?.CoreAbilityCount ?? 0);
			}
		}
		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();

			_thumbnailButton.Click.Subscribe(_ =>
			{
				_Click.OnNext(this);
			});
		}

		void SetImageId(int value)
		{
			// An id of 0 skips loading, and whatever sprite the image already shows stays.
			if(value == 0) return;
			_thumbnailImage.SetHeroLargeThumbnailAsync(this.GetAssetManager(), value).FireAndForget();
		}

		void SetIsFriendshipLevelEnabled(bool value)
		{
			_friendshipLevelGroup.SetActive(value);
		}

		void SetFriendshipLevel(Fraction<int> value)
		{
			// Written as Top/Bottom; for example, a Fraction with Top 3 and Bottom 10 shows
			// "3/10".
			_friendshipLevelText.text = $"{value.Top}/{value.Bottom}";

			// ストーリー解放済み未読済み表示用に実装する
			// 解放されているストーリーがあるかは必ずLevelが2以上のため、ここのタイミングで判定する
			if (value.Top > 1)
			{
				// Name is set to a fixed marker only when Top exceeds 1; a later value of 1 or
				// less does not change it back.
				Name = "ReadableFriendshipPointStoryValiantContent";
			}
		}

		void SetValiantName(string value)
		{
			_nameText.text = value;
		}

		void SetHasUnread(bool value)
		{
			_newIconGroup.SetActive(value);
		}

		void SetIsUnlocked(bool value)
		{
			// The lock overlay is visible exactly when the item is not unlocked.
			_lockGroup.gameObject.SetActive(!value);
		}

		void SetCoreAbilityCount(int value)
		{
			// Trace with 5 images: a count of 3 shows the first three, 7 shows all five, and 0 or
			// a negative count hides every image.
			var max = Mathf.Min(_coreGradeImages.Count, value);
			for (var i = 0; i < _coreGradeImages.Count; i++)
			{
				var image = _coreGradeImages[i];
				image.gameObject.SetActive(i < max);
			}
		}
		#endregion
	}
	#endregion
}
