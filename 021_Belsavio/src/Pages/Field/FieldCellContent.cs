/*
 * Shows one cell of the field map and keeps it in step with a CellContentModel. Initialize builds
 * the grade, name, job, boss, NPC, crystal castle, obstacle and effect sub-views. It combines them
 * into one FieldCellDetailView and moves the cell's object group under a separate layer. It then
 * subscribes to the model's Changed stream and to the hit-area button. Every model change goes
 * through UpdateCell, which copies the model's parts, positions the cell and object group, and
 * lets the detail view redraw. Initialize must run before UpdateCell, HasObject, Disable or
 * GetFieldSprite, because those use the detail view it creates.
 */
namespace Belsavio.Pages.Field
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using GeneratedCommon.Tasks;
	using WelneLio;
	using WelneLio.Audio;
	using WelneLio.Support.Unity;
	using WelneLio.Timeline;
	using WelneLio.UI.Controls;
	using WelneLio.Unity;
	using Belsavio.DataModels;
	using Belsavio.Dialog;
	using Belsavio.ResourceModel;
	using TaskNavigation.GroupNavigation;
	using UniRx;
	using UnityEngine;
	using UnityEngine.UI;

	[DataContextType(typeof(CellContentModel))]
	public class FieldCellContent : CommonView, IComposite
		, IAssetConsumer
		, IAudioConsumer
		, IProfileNavigatorUser
	{
		#region 非表示変数群。エディタの一番下に

		[SerializeField]
		Transform _objectGroup = null;
		[SerializeField]
		GameObject _effectGroup = null;
		[SerializeField]
		Image _jobImage = null;
		[SerializeField]
		List<Sprite> _jobSprites = null;
		[SerializeField]
		Belsavio.ItemsControl _effectsControl = null;
		[SerializeField]
		GameObject _gradeGroup = null;
		[SerializeField]
		Text _gradeText = null;
		[SerializeField]
		Image _relationImage = null;
		[SerializeField]
		GameObject _bossInfoContentParent = null;
		[SerializeField]
		Belsavio.ItemsControl _bossDamageItemsControl = null;
		[SerializeField]
		Belsavio.ContentControl _jobInfoContentControl = null;
		[SerializeField]
		Belsavio.ContentControl _npcEmpireContentControl = null;
		[SerializeField]
		GameObject _nameGroup = null;
		[SerializeField]
		Text _nameText = null;
		[SerializeField]
		CommonTangibleView _hitAreaButton = null;
		[SerializeField]
		CanvasGroup _hitAreaCanvasGroup = null;
		/// <summary>
		/// Passed unchanged to FieldCellGradeView together with the relation image.
		/// </summary>
		[SerializeField]
		Sprite[] _relationSprites = new Sprite[3];

		#endregion

		/// <summary>
		/// Supplies the terrain and ground sprites for GetFieldSprite; set on every Initialize.
		/// </summary>
		FieldSpriteSource _sprite;
		FieldCellDetailView _fieldDetailView;
		Transform _objectLayer;
		AssetManager _assetManager;
		PageGroupNavigator _navigator;
		/// <summary>
		/// Last press state from the hit-area button; OnEnableInternal and UpdateCell read it to
		/// clear a highlight left on screen.
		/// </summary>
		bool _isPressed;

		public Belsavio.DataModels.FieldDetail Detail
		{
			get;
			private set;
		}
		public CellBackground Cell
		{
			get;
			private set;
		}
		public CellForeground Foreground
		{
			get;
			private set;
		}

		public CommonTangibleView HitAreaButton => _hitAreaButton;

		/// <summary>
		/// False when there is no data context, when it is not a CellContentModel, or when the
		/// model is disabled.
		/// </summary>
		public bool IsViewModelEnabled => DataContext is CellContentModel content && content.IsEnabled;

		internal void Initialize(CellContentModel cell, FieldSpriteSource sprite, Transform objectLayer,
			 FieldCellBossPool fieldBossPool, FieldCellBossInfoContentPool fieldBossInfoPool,
			 bool isRecordingMode, Font nameFont, ShortenedDisplayNameCache displayNameCache,
			 WorldType worldType, FieldCellEffectPrefabCacheContent fieldCellEffectPrefabCacheContent)
		{
			this._sprite = sprite;
			// The vertex buffer and asset manager are made only on the first Initialize; later
			// calls on the same component reuse them.
			if (this.MeshedFieldVertexCalculateBuffer == null)
			{
				this.MeshedFieldVertexCalculateBuffer = FieldMeshBuilder.CreateVertexCacheBuffer();
			}
			if (this._assetManager == null)
				this._assetManager = this.GetAssetManager();
			
			// IMPL [フィールド]フォントの変更（2020-03~月処理）
			if (this._nameText.font != nameFont)
			{
				this._nameText.font = nameFont;
			}

			// The effects control is prepared before the effect view that draws into it is built.
			fieldCellEffectPrefabCacheContent.InitializeItemsControl(this._effectsControl);

			// A single gradeView and effectView instance is handed to several other sub-views, so
			// grade and effect output from the job, boss and NPC views lands on the same objects.
			var gradeView = new FieldCellGradeView(this._gradeGroup, this._gradeText, this._relationImage, this._relationSprites);
			var nameView = new FieldCellNameView(this._nameText, this._nameGroup, isRecordingMode, displayNameCache);
			var effectView = new FieldCellEffectView(this._effectGroup, this, this._effectsControl, this._assetManager, worldType);
			var jobView = new FieldCellJobView(this._jobImage, this._jobSprites, effectView, this._jobInfoContentControl);
			var damageView = new FieldBossDamageView(cell.Foreground.BossDamaged, this._bossDamageItemsControl);
			var bossView = new FieldCellBossView(this._bossInfoContentParent, this._objectGroup,
				 fieldBossPool, fieldBossInfoPool, gradeView, effectView, damageView, worldType);
			var npcView = new FieldCellNpcEmpireView(effectView, this._npcEmpireContentControl);
			var crystalCastleView = new FieldCellCrystalCastleView(this._objectGroup, worldType, this._assetManager);
			var obstacleObjectView = new FieldCellObstacleObjectView(this._objectGroup, worldType, this._assetManager);

			this._fieldDetailView = new FieldCellDetailView(gradeView, nameView, jobView, bossView, npcView, crystalCastleView, obstacleObjectView, effectView);
			// Registered in Disposables, which Reset clears along with the subscriptions made
			// below.
			this.Disposables.Add(this._fieldDetailView);
			this.Disposables.Add(damageView);

			this._objectLayer = objectLayer;
			// The object group is moved out of this cell's hierarchy, so UpdateCell must set its
			// localPosition separately to keep it over the cell.
			InitializeLayer(this._objectGroup, this._objectLayer);
			this._navigator = this.GetDataBagValue<PageGroupNavigator>();

			// The data context is set before the first UpdateCell, which takes its update type
			// from GetUpdateCellType(false); later updates use the type carried by Changed.
			this.DataContext = cell;
			UpdateCell(cell, cell.Foreground.GetUpdateCellType(false));
			cell.Foreground.Changed.Subscribe(updateCellType =>
				{
					UpdateCell(cell, updateCellType);
				})
				.AddTo(this.Disposables);

			// Passing reset makes the hit area transparent at once, with no fade.
			SetTransitionColor(false, true);

			// Press drives the highlight fade, while short click and hold act on the cell model
			// captured here rather than the current data context.
			Extensions仮.Add(this.Disposables,
				this._hitAreaButton.Press.Subscribe(arg =>
				{
					SetTransitionColor(arg.EventArgs.IsPressed);
				}),
				this._hitAreaButton.ShortClick.Subscribe(_ =>
				{
					OnClick(cell);
				}),
				this._hitAreaButton.Hold.Subscribe(_ =>
				{
					OnHold(cell);
				})
			);
		}

		/// <summary>
		/// 表示を初期化する。
		/// </summary>
		static void InitializeLayer(Transform transform, Transform layer)
		{
			// Returns early when the object group is already under the layer, so repeated
			// Initialize calls skip the reparent and layer change.
			if (transform.parent == layer)
				return;

			// With worldPositionStays true the group keeps its world position. The named layer is
			// then applied to the whole subtree.
			transform.SetParent(layer, true);
			transform.gameObject.SetLayerRecursively(LayerMask.NameToLayer("Background"));
		}


		/// <summary>
		/// When reset is true, alpha is set to 0 whatever isPressed is, but isPressed is still
		/// recorded. Otherwise alpha fades to 1 if pressed or 0 if not, over 0.2.
		/// </summary>
		void SetTransitionColor(bool isPressed, bool reset = false)
		{
			this._isPressed = isPressed;
			if (reset)
			{
				_hitAreaCanvasGroup.alpha = 0.0f;
				return;
			}

			CanvasGroupExtension.FadeAsync(
				_hitAreaCanvasGroup,
				isPressed ? 1.0f : 0.0f,
				0.2f,
				null
				);
		}

		/// <summary>
		/// 他のセルの後ろに表示されないようにする。
		/// </summary>
		internal void SetImageAsLastSibling()
		{
			this._objectGroup.transform.SetAsLastSibling();
		}

		/// <summary>
		/// 他のセルの手前に表示されるようにする。
		/// </summary>
		internal void SetImageAsFirstSibling()
		{
			this._objectGroup.transform.SetAsFirstSibling();
		}

		/// <summary>
		/// Valid only after Initialize has created the detail view.
		/// </summary>
		public bool HasObject => this._fieldDetailView.HasObject;

		public IObservable<System.Null> BackgroundChanged
			=> this._fieldDetailView.BackgroundChanged;


		public void OnClick(CellContentModel cell)
		{
			this.Play(SoundEffectNames.TapObject);
			cell.Foreground.OnClick();
		}

		public void OnHold(CellContentModel cell)
		{
			// Only cells whose detail has a user open a profile on hold; other holds do nothing.
			if (cell.Detail != null && cell.Detail.User != null)
			{
				var user = cell.Detail.User;
				if (user != null)
				{
					// Started as a fire-and-forget coroutine, so the hold handler returns before
					// navigation finishes.
					TaskHelper.StartCoroutine(ShowValiantProfileIterator(user), null)
						.FireAndForget();
				}
			}
		}

		IEnumerator ShowValiantProfileIterator(Belsavio.DataModels.IUser user)
		{
			// The lookup is cancelled if this view is destroyed. The page navigation runs only
			// when the result exists and reports a transition.
			var t = this.NavigateValiantProfileAsync(user, CancelOnDestroy);
			yield return t;

			if (t.Result != null && t.Result.HasTransition)
			{
				yield return this._navigator.NavigateAsync(t.Result.Key, t.Result.GroupModel);
			}
		}

		protected override void OnEnableInternal()
		{
			base.OnEnableInternal();

			// UpdateCell ignores calls while the object is inactive, so re-enabling refreshes from
			// the model: Remove when it has no detail, Update otherwise.
			if (this.DataContext != null)
			{
				var cellContentModel = (CellContentModel)this.DataContext;
				UpdateCell(cellContentModel,
					cellContentModel.Detail == null ? UpdateCellType.Remove : UpdateCellType.Update
				);
			}

			SetTransitionColor(_isPressed, true);
		}

		/// <summary>
		/// 指定セル情報を表示(更新する)
		/// </summary>
		internal void UpdateCell(CellContentModel viewModel, UpdateCellType updateCellType)
		{
			#region UpdateCell
			if (this == null)
			{
				// DeallocateしたのにUpdateCellがよばれた状態。
				// 通常FieldCellContentが参照されていて実体が解放されてないことがあるはずはないのだが、
				// 実体が解放されていなくて、GameObjectが解放されてしまった状態。
				return;
			}

			// Dropped updates are not queued; OnEnableInternal redraws from the model instead.
			if (gameObject.activeInHierarchy == false)
			{
				//非表示してあるならなにもしない
				return;
			}

			// The previous detail decides below whether the detail view must redraw, for example
			// when a detail has just been removed.
			var oldDetail = this.Detail;

			// These properties are refreshed even when the model turns out to be disabled.
			this.Cell = viewModel.BackGround;
			this.Foreground = viewModel.Foreground;
			this.Detail = viewModel.Detail;

			if (!viewModel.IsEnabled)
			{
				this.Disable();
				return;
			}

			// Applied to both this transform and the reparented object group, because they no
			// longer share a parent.
			var newLocalPosition = CalculateLocalPosition(viewModel.BackGround);

			var oldLocalPosition = transform.localPosition;
			transform.localPosition = newLocalPosition;
			this._objectGroup.localPosition = newLocalPosition;

			// An empty cell that did not move and is already active needs no further work.
			if (this.Detail == null && oldDetail == null
				&& newLocalPosition == oldLocalPosition
				&& gameObject.activeSelf == true)
			{
				// 座標が同一＆古い情報がなければ何も変わらないので return
				return;
			}

			SetActive(true);

			// The detail view redraws whenever a detail is present now or was present before; a
			// cell empty both times takes the empty-cell path instead.
			if (this.Detail != null || oldDetail != null)
			{
				this._fieldDetailView.UpdateCell(viewModel, updateCellType);
			}
			else
			{
				this._fieldDetailView.SetEmptyCellIfEffectExists();
			}

			var hasObject = this.HasObject;

			// The object group stays visible only while the detail view reports an object.
			if (this._objectGroup.gameObject.activeSelf != hasObject)
			{
				this._objectGroup.gameObject.SetActive(hasObject);
			}

			// A highlight still showing from a press is cleared once the cell has been redrawn.
			if (_isPressed)
			{
				SetTransitionColor(false, true);
			}
			#endregion
		}

		public void Disable()
		{
			this._fieldDetailView.Dispose();
			SetActive(false);
		}

		public void SetSuspendUpdate(bool suspend)
		{
			this._fieldDetailView.Suspend(suspend);
		}

		private void SetActive(bool active)
		{
			#region SetActive
			// Each SetActive call is skipped when the state already matches.
			if (this._objectGroup.gameObject.activeSelf != active)
			{
				this._objectGroup.gameObject.SetActive(active);
			}
			if (this.gameObject.activeSelf != active)
			{
				this.gameObject.SetActive(active);
			}
			#endregion
		}

		/// <summary>
		/// セルのビュー座標を計算する
		/// </summary>
		public Vector3 CalculateLocalPosition()
		{
			return CalculateLocalPosition(this.Cell);
		}

		/// <summary>
		/// セルのビュー座標を計算する
		/// </summary>
		public static Vector3 CalculateLocalPosition(CellBackground cell)
		{
			// View Y is negated and both axes are offset: for example a ViewPosition of (300, 100)
			// gives (172, -164, 0).
			return new Vector3(cell.ViewPosition.X - 128f, -64f - cell.ViewPosition.Y, 0f);
		}

		public void Reset()
		{
			// Clears every subscription registered in Disposables and drops the model references.
			// The cell needs a new Initialize before it is shown again.
			this.Disposables.Clear();
			this.DataContext = null;
			this.Cell = null;
			this.Foreground = null;
			this.Detail = null;
		}

		public Sprite GetFieldSprite()
		{
			var detail = this.DataContext is CellContentModel content ? content.Detail : null;
			// The terrain sprite is used when there is no detail or the detail view keeps terrain
			// visible. Otherwise the ground sprite for the detail is used, falling back to terrain
			// when none exists.
			if (detail == null || this._fieldDetailView.IsVisibleTerrainSprite)
			{
				return this._sprite.GetTerrainSprite(this.Cell.Code.Code, this.Cell.ModelPosition);
			}
			else
			{
				var sprite = this._sprite.GetGroundSprite(detail, this.Cell.Code.IsVertex);

				if (sprite == null)
					sprite = this._sprite.GetTerrainSprite(this.Cell.Code.Code, this.Cell.ModelPosition);

				return sprite;
			}
		}

		//メッシュフィールド作成用情報群


		/// <summary>
		/// メッシュフィールド用UV情報のIndex
		/// </summary>
		public int MeshedFieldUVIndex { get; set; }

		/// <summary>
		/// メッシュフィールド用頂点情報計算バッファー
		/// </summary>
		public Vector3[] MeshedFieldVertexCalculateBuffer { get; private set; }
	}
}
