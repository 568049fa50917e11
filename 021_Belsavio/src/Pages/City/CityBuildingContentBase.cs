/*
 * A Unity view bound to a CityBuildingContentModel shows one building place in the city. It loads
 * the building prefab named by the model, builds it under a parent that may be moved inside a
 * construction animator, and drives the construction, war and hero-capturing animations along with
 * the grade, notification, job-shortening and job-reminder overlays. SetData pushes every bound
 * property in a fixed order between OnDataInitializing and OnDataInitialized, and
 * SourcePropertyChanged re-pushes single properties when they change. AnimationState waits on the
 * task that AssetName starts, so AssetName must be set first. Each animation feature keeps its own
 * cancellation source, so a newer request or unbinding the data context stops the older one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using static Belsavio.DataModels.CityPlace;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Support.Unity;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingContentModel))]
	public class CityBuildingContentBase : CityOrderableObject, IComposite, IDataContextType, IReusableView, IAssetConsumer, IAudioConsumer, IViewResult<CityBuildingContentResult>
	{
		/// <summary>
		/// Home parent of _buildingParent while no construction animator exists;
		/// DestroyConstructionAnimator moves the building parent back here.
		/// </summary>
		[SerializeField]
		protected RectTransform _buildingGroup;
		/// <summary>
		/// Holds the instantiated building; while a construction animator exists it is reparented
		/// under that animator's "Building" child, and its Graphic children are what
		/// SetTransitionColor tints.
		/// </summary>
		[SerializeField]
		protected GameObject _buildingParent;
		[SerializeField]
		protected GameObject _constructionParent;
		/// <summary>
		/// Moved together with this view by Position, and renamed with the place id in
		/// OnDataInitialized.
		/// </summary>
		[SerializeField]
		protected RectTransform _overlayGroup;
		[SerializeField]
		protected GameObject _gradeGroup;

		private GameObject _buildingObject;
		/// <summary>
		/// Prefab of the current building, so CreateBuilding can skip rebuilding and SetAssetName
		/// can reuse it when the name is unchanged.
		/// </summary>
		private GameObject _prefab;
		private string _assetName;
		private int _placeId;
		private int _order;
		/// <summary>
		/// A null grade also selects the transparent tint in SetTransitionColor.
		/// </summary>
		private int? _grade;

		private CancellationTokenSource _animationStateCts;
		private Animator _constructionAnimator;
		private CityBuildingContentModel.ConstructionLayoutType _constructionLayoutType;

		private CancellationTokenSource _warStateCts;
		/// <summary>
		/// Last war state and building it was applied to; OnWarStateChanged does nothing when both
		/// are unchanged.
		/// </summary>
		private WarAnimationState _warState;
		private GameObject _warStateTarget;
		/// <summary>
		/// Read from the model in OnDataInitializing; while null, post-war effects are neither
		/// cleared nor loaded.
		/// </summary>
		private PostWarEffectSize? _postWarEffectSize;

		private CancellationTokenSource _heroCapturingCts;

		[SerializeField]
		protected ContentControl _notificationContent;
		[SerializeField]
		protected ContentControl _jobShorteningAbilityContent;
		[SerializeField]
		protected ContentControl _jobReminderTimeContent;
		[SerializeField]
		protected CommonTangible _hitAreaButton;

		/// <summary>
		/// Started by SetAssetName and awaited by the AnimationState setter; set to null when the
		/// data context is cleared.
		/// </summary>
		private Task<GameObject> _assetLoadTask;
		/// <summary>
		/// Emits each newly created building; BuildingObjectLoaded wraps it so subscribers also get
		/// the current one.
		/// </summary>
		private Subject<GameObject> _buildingObjectLoaded = new Subject<GameObject>();
		/// <summary>
		/// Reused list of graphics to tint; refilled only on zero-duration transitions.
		/// </summary>
		private List<Graphic> _targetGraphics = new List<Graphic>();

		/// <summary>
		/// Non-null only while OnPopupNotificationClicked raises the click, so Result carries it to
		/// click subscribers.
		/// </summary>
		private BuildingPopupState? _popupState;

		/// <summary>コンストラクタ</summary>
		public CityBuildingContentBase()
		{
		}

		CityBuildingContentResult IViewResult<CityBuildingContentResult>.Result
		{
			get { return new CityBuildingContentResult(this.ViewModel, _popupState); }
		}

		/// <summary>データコンテキスト型取得</summary>
		Type IDataContextType.DataContextType
		{
			get { return typeof(CityBuildingContentModel); }
		}


		#region 非同期生成

		/// <summary>HitAreaボタン取得</summary>
		public CommonView GetHitAreaButton()
		{
			return _hitAreaButton;
		}

		/// <summary>初期化時</summary>
		protected override void OnInitialized(CancellationToken ct)
		{
			// Pressing and releasing the hit area fades the building tint over 0.2 seconds.
			_hitAreaButton.Press.Subscribe(e => {
				SetTransitionColor(e.EventArgs.IsPressed, false);
			});
			_hitAreaButton.Click.Subscribe(_ => {
				_Click.OnNext(this);
			});

			_hitAreaButton.Click.Subscribe(_ => {
				((IAudioConsumer)this).Play(SoundEffectNames.TapObject).FireAndForget();
			});
		}
		#endregion

		#region バインディングプロパティ

		/// <summary>
		/// 場所ID
		/// </summary>
		[ BindingProperty("PlaceId")]
		public int PlaceId {
			get
			{
				return _placeId;
			}
			set
			{
				if (_placeId == value)
				{
					return;
				}
				_placeId = value;
			}
		}


		/// <summary>
		/// 並び順
		/// </summary>
		[ BindingProperty("Order")]
		public int Order
		{
			get
			{
				return _order;
			}
			set
			{
				if (_order == value)
				{
					return;
				}
				_order = value;
				// The GameObject is named from the order padded by ToZeroPadding(2); FixedOrder
				// also returns this order.
				name = _order.ToZeroPadding(2);
			}
		}


		/// <summary>
		/// 座標
		/// </summary>
		[ BindingProperty("Position")]
		public Vector2 Position
		{
			set
			{
				var pos = transform.localPosition;
				// Only x and y are compared; assigning a Vector2 to localPosition sets z to 0.
				if (pos.x == value.x && pos.y == value.y) return;
				transform.localPosition = value;
				_overlayGroup.localPosition = value;
			}
		}


		/// <summary>
		/// 建物グレード
		/// </summary>
		[ BindingProperty("Grade")]
		public int? Grade
		{
			get
			{
				return _grade;
			}
			set
			{
				_grade = value;
				// Null or zero hides the grade badge; for example a grade of 3 shows it with the
				// text "3".
				if (value.HasValue && value > 0)
				{
					_gradeGroup.SetActive(true);

					var text = _gradeGroup.GetComponentInChildren<Text>();
					if (text != null)
					{
						text.text = value.ToString();
					}
				}
				else
				{
					_gradeGroup.SetActive(false);
				}
			}
		}


		/// <summary>
		/// アセット名
		/// </summary>
		[ BindingProperty("AssetName")]
		public string AssetName
		{
			set
			{
				SetAssetName(value);
			}
		}

		private void SetAssetName(string value)
		{
			// An unchanged name does not reload; the current prefab is wrapped in a completed task
			// so CreateBuilding receives the same prefab and skips rebuilding.
			if (_assetName != value)
			{
				_assetName = value;

				_assetLoadTask = this.GetAssetManager().GetBuildingGameObjectAsync(value);
			}
			else
			{
				_assetLoadTask = Task.FromResult(_prefab);
			}
		}


		/// <summary>
		/// アニメーション状態
		/// </summary>
		[ BindingProperty("AnimationState")]
		public CityBuildingContentModel.ConstructionAnimationState AnimationState
		{
			set
			{
				_assetLoadTask.Fire(t => {

					// The view may have been destroyed by Unity while the load was pending.
					if (this == null) return;

					var prefab = t.Result;

					var trigger = value.Trigger;

					// Cancels the previous animation request so only the newest one continues; the
					// new source is also cancelled when the data context disposables run.
					if (_animationStateCts != null)
					{
						_animationStateCts.Cancel();
					}
					_animationStateCts = new CancellationTokenSource();
					var cts = _animationStateCts;
					DataContextDisposables.Add(() => {
						cts.Cancel();
					});
					CreateBuildingAsync(value, prefab, trigger, _animationStateCts.Token).FireAndForget();
				});
			}
		}

		private Task CreateBuildingAsync(CityBuildingContentModel.ConstructionAnimationState animationState, GameObject assetPrefab, CityBuildingContentModel.ConstructionAnimationTrigger trigger, CancellationToken ct)
		{
			// Idle builds at once; the other triggers first obtain the construction animator for
			// the layout, fire the trigger and then build, except Cancel, which only fires the
			// trigger.
			switch (trigger)
			{
				case CityBuildingContentModel.ConstructionAnimationTrigger.Idle:
					CreateBuilding(assetPrefab);
					return Task.CompletedTask;
				case CityBuildingContentModel.ConstructionAnimationTrigger.Start:
					// 撤去開始の場合
					if (animationState.IsDeleting)
					{
						((IAudioConsumer)this).Play(SoundEffectNames.StartDestroy);
					}
					else
					{
						((IAudioConsumer)this).Play(SoundEffectNames.StartBuilding);
					}

					return GetConstructionAnimationAsync(animationState.LayoutType, ct).OnSuccess(_ => {
						SetConstructionAnimationTrigger(trigger);
						CreateBuilding(assetPrefab);
					}, this);
				// Active fires only when layer 0 of the animator is currently in the Idle state;
				// otherwise nothing changes and no building is created.
				case CityBuildingContentModel.ConstructionAnimationTrigger.Active:
					return GetConstructionAnimationAsync(animationState.LayoutType, ct).OnSuccess(a => {
						if (a.GetCurrentAnimatorStateInfo(0).IsName(CityBuildingContentModel.ConstructionAnimationTrigger.Idle.ToString()))
						{
							SetConstructionAnimationTrigger(trigger);
							CreateBuilding(assetPrefab);
						}
					}, this);
				case CityBuildingContentModel.ConstructionAnimationTrigger.Created:
					// Passing null reuses whatever animator exists, which may be none, in which
					// case the trigger is skipped; the building appears after a one second delay.
					return GetConstructionAnimationAsync(null, ct).OnSuccess(_ => {
						SetConstructionAnimationTrigger(trigger);
						TaskHelper.Delay(1f, this, ct).OnSuccess(() => {
							CreateBuilding(assetPrefab);
						}, gameObject).FireAndForget();
					}, this);
				case CityBuildingContentModel.ConstructionAnimationTrigger.Deleted:
					return GetConstructionAnimationAsync(animationState.LayoutType, ct).OnSuccess(_ => {
						SetConstructionAnimationTrigger(trigger);
						CreateBuilding(assetPrefab);
					}, this);
				case CityBuildingContentModel.ConstructionAnimationTrigger.Cancel:
					return GetConstructionAnimationAsync(animationState.LayoutType, ct).OnSuccess(_ => {
						SetConstructionAnimationTrigger(trigger);
					}, this);
				default:
					return Task.CompletedTask;
			}
		}

		/// <summary>
		/// A null layout returns the current animator; the same layout with an existing animator
		/// returns it as is; any other layout destroys the old animator and loads a new one.
		/// </summary>
		private Task<Animator> GetConstructionAnimationAsync(CityBuildingContentModel.ConstructionLayoutType? type, CancellationToken ct)
		{
			if (!type.HasValue)
			{
				return Task.FromResult(_constructionAnimator);
			}
			else if (_constructionAnimator != null && _constructionLayoutType == type.Value && type.HasValue)
			{
				return Task.FromResult(_constructionAnimator);
			}
			else
			{
				_constructionLayoutType = type.Value;
				if (_constructionAnimator != null)
				{
					DestroyConstructionAnimator();
				}

				// Loads "Construction/" plus the layout name, creates it under
				// _constructionParent, and once its "Building" child is found moves the building
				// parent into it so the building follows the animation.
				return this.GetAssetManager().City.LoadAsync<GameObject>("Construction/" + type.ToString()).OnSuccess(prefab => {
					// A cancelled request throws here, so no animator is created.
					ct.ThrowIfCancellationRequested();
					var animator = _constructionAnimator = prefab.Create<Animator>(_constructionParent);
					animator.transform.FindChildAsync("Building", ct).Fire(t => _buildingParent.transform.SetParent(t.Result));

					return animator;
				}, this);
			}
		}

		/// <summary>
		/// Undoes GetConstructionAnimationAsync: the building parent returns to _buildingGroup
		/// before the animator is destroyed, so the building is not destroyed with it.
		/// </summary>
		private void DestroyConstructionAnimator()
		{
			if (_constructionAnimator == null) return;
			_buildingParent.transform.SetParent(_buildingGroup);
			_constructionParent.transform.DetachChildren();
			Destroy(_constructionAnimator.gameObject);
			_constructionAnimator = null;
		}

		private void SetConstructionAnimationTrigger(CityBuildingContentModel.ConstructionAnimationTrigger trigger)
		{
			if (_constructionAnimator != null)
			{
				// The animator trigger uses the enum name, for example "Cancel".
				_constructionAnimator.SetTrigger(trigger.ToString());
			}
		}


		/// <summary>
		/// 通知
		/// </summary>
		[ BindingProperty("Notification")]
		public CityBuildingNotificationContentModel Notification
		{
			set
			{
				if (value != null) {
					_notificationContent.DataContext = value;
				}
				else {
					_notificationContent.DataContext = null;
				}
			}
		}

		/// <summary>
		/// ジョブ短縮
		/// </summary>
		[ BindingProperty("JobShorteningAbility")]
		public JobShorteningAbility JobShorteningAbility
		{
			set
			{
				// Only these two abilities show the content; any other value clears it.
				if (value == JobShorteningAbility.CompleteInstantly
				    || value == JobShorteningAbility.RequestAllianceHelp)
				{
					_jobShorteningAbilityContent.DataContext = new CityBuildingJobShorteningAbilityContentModel(value);
				}
				else
				{
					_jobShorteningAbilityContent.DataContext = null;
				}
			}
		}

		/// <summary>
		/// ジョブリマインドタイム
		/// </summary>
		[ BindingProperty("RelatedJob")]
		public JobContentModel RelatedJob
		{
			set
			{
				_jobReminderTimeContent.DataContext = value;
			}
		}

		[BindingProperty("WarState")]
		public WarAnimationState WarState
		{
			set
			{
				// Cancelling the previous source disposes its BuildingObjectLoaded subscription
				// through the registration below, so older war states stop being applied.
				if (_warStateCts != null)
				{
					_warStateCts.Cancel();
				}
				_warStateCts = new CancellationTokenSource();
				var cts = _warStateCts;
				DataContextDisposables.Add(() => {
					cts.Cancel();
				});

				// War effects need the building instance, so the state is applied to the building
				// that exists and to each one created after it.
				var d = BuildingObjectLoaded.Subscribe(x => OnWarStateChanged(x, value));
				cts.Token.Register(d.Dispose);
			}
		}

		private void OnWarStateChanged(GameObject go, WarAnimationState warState)
		{
			var animator = go.GetComponent<Animator>();

			if (animator == null)
			{
				return;
			}

			if (warState != _warState || go != _warStateTarget)
			{
				_warState = warState;
				_warStateTarget = go;
				// None maps to the "None" trigger and every other state to "PostWar"; the trigger
				// fires only if some parameter name contains it.
				var triggerName = _warState == WarAnimationState.None ? "None" : "PostWar";
				var hasParameter = animator.parameters.Where(x => x.name.Contains(triggerName)).Any();

				if (hasParameter)
				{
					animator.SetTrigger(triggerName);
				}

				// Existing effects under active anchors are destroyed first, so a change of state
				// replaces them.
				if (_postWarEffectSize != null)
				{
					var anchors = GetPostWarAnchors(go);
					foreach (var anchor in anchors)
					{
						if (anchor.gameObject.activeInHierarchy)
						{
							foreach (Transform child in anchor)
							{
								GameObject.Destroy(child.gameObject);
							}
						}
					}

					// Effects are loaded only for a state other than None, one per active anchor.
					if (_warState != WarAnimationState.None)
					{
						// ポストウォー部分のみロードする
						foreach (var anchor in anchors)
						{
							if (anchor.gameObject.activeInHierarchy)
							{
								LoadPostWarEffect(anchor, _warState, (PostWarEffectSize)_postWarEffectSize, _warStateCts.Token);
							}
						}
					}
				}
			}
		}

		private void LoadPostWarEffect(Transform anchor, WarAnimationState warState, PostWarEffectSize size, CancellationToken ct)
		{
			if (this == null) return;

			var resourcePath = GetPostWarEffectPath(warState, size);
			this.GetAssetManager().City.LoadAsync<GameObject>("CityEffect/" + resourcePath).OnSuccess(e => {
				// Skips creation if the war state changed meanwhile or the anchor was destroyed.
				if (ct.IsCancellationRequested || anchor == null) return;
				e.Create(anchor.gameObject);
			}, this).FireAndForget();
		}

		private static string GetPostWarEffectPath(WarAnimationState warState, PostWarEffectSize size)
		{
			// Victory always shows smoke regardless of size; otherwise Big shows a big fire and
			// any other size a normal fire.
			if (warState == WarAnimationState.Victory) {
				return "Smoke";
			}
			if (size == PostWarEffectSize.Big) {
				return "BigFire";
			}
			return "Fire";
		}




		/// <summary>
		/// Yields the direct children of the "PostWar" child, or nothing when it is missing or
		/// inactive.
		/// </summary>
		private IEnumerable<Transform> GetPostWarAnchors(GameObject x) {
			var postwar = x.transform.FindChild("PostWar");
			if (postwar == null) {
				yield break;
			}
			if (!postwar.gameObject.activeInHierarchy) {
				yield break;
			}
			foreach (Transform t in postwar) {
				yield return t;
			}
		}

		[BindingProperty("ShowHeroCapturingAnimation")]
		public bool ShowHeroCapturingAnimation
		{
			set
			{
				if (_heroCapturingCts != null)
				{
					_heroCapturingCts.Cancel();
				}
				_heroCapturingCts = new CancellationTokenSource();
				var cts = _heroCapturingCts;
				DataContextDisposables.Add(() => {
					cts.Cancel();
				});

				// Like WarState, this follows each building instance and only the latest request
				// is applied.
				var d = BuildingObjectLoaded.Subscribe(x => OnHeroCapturingAnimationChanged(x, value));
				cts.Token.Register(d.Dispose);
			}
		}

		private void OnHeroCapturingAnimationChanged(GameObject go, bool showHeroCapturing)
		{
			var animator = go.GetComponent<Animator>();
			if (animator == null)
			{
				return;
			}

			// Buildings whose animator has no HeroCapturing parameter are left alone.
			var hasParameter = animator.parameters.Where(x => x.name.Contains("HeroCapturing")).Any();

			if (!hasParameter)
			{
				return;
			}

			var current = animator.GetBool("HeroCapturing");

			// The bool is written only when it differs from the current value.
			if (current != showHeroCapturing)
			{
				animator.SetBool("HeroCapturing", showHeroCapturing);
			}
		}

		private void OnDataInitializing(CityBuildingContentModel data)
		{
			// Runs before any property setter in SetData, so the size is known when WarState first
			// applies effects.
			_postWarEffectSize = data.PostWarEffectSize;
		}

		protected override void OnDataContextChanged()
		{
			base.OnDataContextChanged();
			// Dropping the load task keeps a later binding from using a building that was loading
			// for the previous model.
			if (this.DataContext == null) {
				_assetLoadTask = null;
			}
		}

		/// <summary>
		/// 表示状態
		/// </summary>
		[ BindingProperty("Mode")]
		public CityBuildingContentModel.SelectionMode Mode
		{
			set
			{
				var graphic = _hitAreaButton.GetComponent<Image>();

				// Normal and unknown modes keep a fully transparent hit area; MoveEnabled tints it
				// green and MoveSource red, both with alpha 180.
				var color = new Color32(255, 255, 255, 0);

				switch (value)
				{
					case CityBuildingContentModel.SelectionMode.Normal:
						// ボタンも表示
						SetHitAreaButtonEnabled(true);
						break;
					case CityBuildingContentModel.SelectionMode.MoveEnabled:
						// 移動先指定可
						color = new Color32(0, 255, 0, 180);

						// ボタンは有効に
						SetHitAreaButtonEnabled(true);
						break;
					case CityBuildingContentModel.SelectionMode.MoveSource:
						// 移動対象に設定可
						color = new Color32(255, 0, 0, 180);

						// ボタンは有効に
						SetHitAreaButtonEnabled(true);
						break;
					case CityBuildingContentModel.SelectionMode.MoveDisabled:
					// Unknown modes are handled like MoveDisabled and disable the button.
					default:
						// ボタンを無効に
						SetHitAreaButtonEnabled(false);
						break;
				}

				graphic.color = color;
			}
		}

		private void SetHitAreaButtonEnabled(bool isEnabled)
		{
			_hitAreaButton.IsEnabled = isEnabled;
		}
		#endregion


		#region UI実装部分

		private void OnDataInitialized(CityBuildingContentModel data)
		{
			// For example, a place without an outline names the button "PlaceBlankButton".
			var discriminator = data.Outline != null ? data.Outline.BuildingMaster.Discriminator.ToString() : "Blank";
			_hitAreaButton.Name = ("Place"+discriminator+"Button");

			DataContextDisposables.Add(_jobShorteningAbilityContent.Click.Subscribe(_ => {

				// 短縮処理
				data.ShortBuildingJob();
			}));

			DataContextDisposables.Add(_notificationContent.Click.Subscribe(_ => {
				OnPopupNotificationClicked(data.Notification.PopupState);
			}));

			// Reset runs when the data context disposables are disposed, stripping the place id
			// suffix and removing the construction animator.
			DataContextDisposables.Add(Disposable.Create(Reset));

			// For PlaceId 12 this appends " PlaceId:12"; Reset removes everything from " PlaceId"
			// on.
			_overlayGroup.name += " PlaceId:"+PlaceId;
		}

		private void OnPopupNotificationClicked(BuildingPopupState state)
		{
			_popupState = state;
			// Subscribers read Result during this call and see the popup state; afterwards it is
			// cleared.
			_Click.OnNext(this);
			_popupState = null;
		}

		internal IObservable<GameObject> BuildingObjectLoaded
		{
			get
			{
				// Late subscribers first get the current building, if any, then every building
				// created later.
				return Observable.Create<GameObject>(observer => {
					if (_buildingObject != null)
					{
						observer.OnNext(_buildingObject);
					}
					return _buildingObjectLoaded.Subscribe(observer);
				});
			}
		}

		private void CreateBuilding(GameObject prefab)
		{
			if (prefab == null)
			{
				return;
			}
			// Same prefab with a live building is a no-op, so repeated animation states do not
			// rebuild it.
			if (prefab == _prefab && _buildingObject != null)
			{
				return;
			}
			// 建物がなければ作る
			DestroyBuilding();

			_prefab = prefab;
			_buildingObject = prefab.Create(_buildingParent);

			// The instant transition also refreshes _targetGraphics to the new building's
			// graphics.
			SetTransitionColor(false, true);

			_buildingObjectLoaded.OnNext(_buildingObject);
		}

		private void DestroyBuilding()
		{
			if (_buildingObject != null)
			{
				// Detaching first removes the old building from the hierarchy at once, since
				// Destroy only takes effect at the end of the frame.
				_buildingParent.transform.DetachChildren();
				Destroy(_buildingObject);
			}
		}

		protected override void OnEnableInternal()
		{
            base.OnEnableInternal();
			SetTransitionColor(false, true);
		}

		protected void SetTransitionColor(bool pressed, bool instant)
		{
			var color = Color.gray;
			// With a grade the building is grey and lightens when pressed; without one it is
			// transparent white, 0.28 alpha when pressed.
			if (this.Grade.HasValue) {
				// 建物建築可（建物がある）
				// ボタンが押されたら明るく
				color = pressed ? new Color(0.64f, 0.64f, 0.64f, 1f) : new Color(0.5f, 0.5f, 0.5f, 1f);
			}
			else {
				// ボタンが押されたら明るく
				color = pressed ? new Color(1f, 1f, 1f, 0.28f) : new Color(1f, 1f, 1f, 0f);
			}

			// Pressing fades over 0.2 seconds; instant updates apply at once.
			var duration = instant ? 0f : 0.2f;

			this.SetTransitionColor(color, duration);
		}

		private void SetTransitionColor(Color color, float duration)
		{
			if (duration == 0)
			{
				// Includes inactive children; fades use the list collected by the last instant
				// call.
				_buildingParent.GetComponentsInChildren<Graphic>(true, _targetGraphics);
			}

			foreach (var target in _targetGraphics)
			{
				// The fade ignores time scale and includes alpha.
				target.CrossFadeColor(color, duration, true, true);
			}
		}

		protected override float FixedOrder
		{
			get { return this.Order; }
		}
		#endregion

		/// <summary>リセット</summary>
		public void Reset()
		{
			// Finds the suffix added in OnDataInitialized, for example " PlaceId:12".
			int i = _overlayGroup.name.IndexOf(" PlaceId");
			if (i != -1)
			{
				_overlayGroup.name = _overlayGroup.name.Substring(0, i);
			}


			DestroyConstructionAnimator();

			_warStateTarget = null;
			_popupState = null;
		}

		/// <summary>仮想モデル取得</summary>
		public CityBuildingContentModel ViewModel
		{
			get { return (CityBuildingContentModel)this.DataContext; }
		}
		#region データバインド
		/// <summary>データ適用</summary>
		/// <param name="source">データ</param>
		protected override void SetData(object source)
		{
			// A destroyed view or a null source is ignored.
			if (source == null || this == null) { return; }

            var data = source as CityBuildingContentModel;
            if (data == null) throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.City.CityBuildingContentModel");

			base.SetData(source);
			this.SetData(data);
		}

		private void SetData(CityBuildingContentModel data)
		{
			// The order matters: PostWarEffectSize must be read before WarState, AssetName must
			// start its load before AnimationState awaits it, and OnDataInitialized needs PlaceId
			// for the overlay name.
			this.OnDataInitializing(data);
			this.PlaceId = data.PlaceId;
			this.Order = data.Order;
			this.Position = data.Position;
			this.Grade = data.Grade;
			this.AssetName = data.AssetName;
			this.AnimationState = data.AnimationState;
			this.Notification = data.Notification;
			this.JobShorteningAbility = data.JobShorteningAbility;
			this.RelatedJob = data.RelatedJob;
			this.WarState = data.WarState;
			this.ShowHeroCapturingAnimation = data.ShowHeroCapturingAnimation;
			this.Mode = data.Mode;
			this.OnDataInitialized(data);
		}


		/// <summary>データ変更通知受信</summary>
		/// <param name="sender">データ元オブジェクト</param>
		/// <param name="e">イベント引数</param>
		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            base.OnPropertyChanged(sender, e);

			// ReSharper disable once UseNullPropagation
			var data = this.DataContext as CityBuildingContentModel;
			if (data == null) { return; }
		}

		/// <summary>元モデルが変更された</summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント情報</param>
		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var data = this.DataContext as CityBuildingContentModel;
			// ReSharper disable once UseNullPropagation
			if (data == null) { return; }

			// Each change re-applies only its own property; an AnimationState change alone waits
			// on the current load task.
			if (e.PropertyName == "PlaceId")
			{
				this.PlaceId = data.PlaceId;
			}

			if (e.PropertyName == "Order")
			{
				this.Order = data.Order;
			}

			if (e.PropertyName == "Position")
			{
				this.Position = data.Position;
			}

			if (e.PropertyName == "Grade")
			{
				this.Grade = data.Grade;
			}

			if (e.PropertyName == "AssetName")
			{
				this.AssetName = data.AssetName;
			}

			if (e.PropertyName == "AnimationState")
			{
				this.AnimationState = data.AnimationState;
			}

			if (e.PropertyName == "Notification")
			{
				this.Notification = data.Notification;
			}

			if (e.PropertyName == "JobShorteningAbility")
			{
				this.JobShorteningAbility = data.JobShorteningAbility;
			}

			if (e.PropertyName == "RelatedJob")
			{
				this.RelatedJob = data.RelatedJob;
			}

			if (e.PropertyName == "WarState")
			{
				this.WarState = data.WarState;
			}

			if (e.PropertyName == "ShowHeroCapturingAnimation")
			{
				this.ShowHeroCapturingAnimation = data.ShowHeroCapturingAnimation;
			}

			if (e.PropertyName == "Mode")
			{
				this.Mode = data.Mode;
			}

		}

		#endregion
	}
}
