/*
 * Shows the field map page for a FieldViewModel. It wires the model's layout to a scroll view, a
 * pooled set of cell views, march animations, the side menu and the search, boss-search and
 * bookmark buttons, and opens a dialog for each map selection. SetData checks the data context's
 * type, then runs OnDataInitialized, which registers nearly every subscription in
 * DataContextDisposables so each one ends with the context. A coroutine updates the model every
 * frame until that release cancels it. The cell pool takes whatever sprite source PreloadAsync has
 * loaded by then. The pools are freed only by DisposeAsync, and the effect prefab cache is
 * disposed when the view is destroyed.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Field.DataModels;
using Belsavio.Models.FieldObjectSelection;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using SysComp = System.ComponentModel;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Controls;
using SystemAsync;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldViewModel))]
	public partial class FieldView : CommonView, IComposite, SystemAsync.IAsyncDisposable, IFieldDialogView, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IBookmarkNavigatorUser, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
	{
		[SerializeField]
		private GameObject _cellContentPrefab;

		[SerializeField]
		private ScrollRect _scrollRect;

		[SerializeField]
		private BackgroundCameraScaler _scaler;

		[SerializeField]
		private BackgroundCanvasContent _backgroundCanvasContent;

		[SerializeField]
		private GameObject _loadingIcon;

		[SerializeField]
		private Belsavio.Common.Job.JobLayout _jobLayout;

		[SerializeField]
		private CanvasGroup _worldNameGroup;

		[SerializeField]
		private Text _worldNameText;

		[SerializeField]
		private CanvasGroup _positionGroup;

		[SerializeField]
		private Text _positionText;

		[SerializeField]
		private SideMenuView _sideMenu;

		[SerializeField]
		private CommonButton _searchButton;

		[SerializeField]
		private CommonButton _fieldBossSearchButton;

		[SerializeField]
		private CommonButton _bookmarkButton;

		[SerializeField]
		private CanvasGroup _homeButtonGroup;

		[SerializeField]
		private CommonButton _homeButton;

		[SerializeField]
		private Text _distanceText;

		[SerializeField]
		private Selector _movableObjectsControl;

		[SerializeField]
		private FieldLayerGroup _layerGroup;

		[SerializeField]
		private List<CanvasGroup> _menuPanels;

		[SerializeField]
		private ColosseumRankingEventView _colosseumRankingEventView;

		[SerializeField]
		private FieldCellContent _cellPrefab;

		[SerializeField]
		private FieldCellBossInfoContent _cellBossInfoPrefab;

		[SerializeField]
		private GameObject _cellPanel;

		[SerializeField]
		private MeshRenderer _meshedFieldRenderer;

		[SerializeField]
		private Font _nameFont;

		[SerializeField]
		private FieldCellEffectPrefabCacheContent _fieldCellEffectPrefabCacheContent;

		/// <summary>
		/// Set by OnDataInitialized. SearchAsync, FocusAsync, ScrollAsync, the boss search and
		/// DramaView all dereference it, so they need data to have been set first.
		/// </summary>
		private FieldLayoutModel _layout;
		private FieldScrollView _scroller;
		private FieldCellPool _cellViews;
		private FieldMarchAnimationPool _marchAnimationPool;
		/// <summary>
		/// Created once for the view's lifetime and never replaced, so subscribers to
		/// SideMenuResult keep receiving menu results across later data contexts.
		/// </summary>
		private Subject<SideMenuResult> _sideMenuResult = new Subject<SideMenuResult>();
		/// <summary>
		/// Built from _nameFont on the first data initialization and reused for every later
		/// context.
		/// </summary>
		private Font _duplicatedNameFont;
		private FieldSpriteSource _spriteSource;

		private bool _isLoading;

		Type IDataContextType.DataContextType => typeof(FieldViewModel);

		public BackgroundCameraScaler Scaler => _scaler;

		public BackgroundCanvasContent BackgroundCanvasContent => _backgroundCanvasContent;

		public FieldLayerGroup FieldLayerGroup => _layerGroup;

		/// <summary>
		/// Builds a new drama view on each read from the current scroller, cell pool and terrain.
		/// It needs OnDataInitialized to have run, because _layout is dereferenced.
		/// </summary>
		internal FieldDramaView DramaView => new FieldDramaView(_scroller, _cellViews, _layout.Terrain);


		public Task PreloadAsync(World world, CancellationToken ct)
		{
			// Both loads run at once, and the returned task completes when both have finished.
			return Task.WhenAll(LoadSpriteSourceAsync(world, ct), LoadEffectPrefabsAsync(world, ct));
		}

		private Task LoadSpriteSourceAsync(World world, CancellationToken ct)
		{
			// A source loaded for the same world type is kept, so only a change of world type
			// reloads sprites.
			if (_spriteSource != null && _spriteSource.WorldType == world.WorldType)
			{
				return Task.CompletedTask;
			}

			var assetManager = this.GetAssetManager();
			if (assetManager == null)
			{
				// With no asset manager the load is skipped, and _spriteSource keeps whatever it
				// held before, possibly null.
				return Task.CompletedTask;
			}

			// The field is assigned only when creation succeeds, so a failed load leaves the
			// previous source in place.
			return FieldSpriteSource.CreateAsync(assetManager, world).OnSuccess(r => _spriteSource = r);
		}

		private Task LoadEffectPrefabsAsync(World world, CancellationToken ct)
		{
			return _fieldCellEffectPrefabCacheContent.LoadAsync(new FieldCellEffectPrefabCacheContentModel(world), ct);
		}

		private static Font InstantiateFont(Font originalFont)
		{
			// Makes a separate dynamic font that has the asset font's name and size.
			return Font.CreateDynamicFontFromOSFont(originalFont.name, originalFont.fontSize);
		}

		private FieldCellContentCache GetOrCreateFieldCellContentCache(FieldViewModel data)
		{
			// The cache is sized to the layout's largest dimension count. It lives in the data
			// bag, so a later context reuses it and only changes its capacity.
			var count = data.LayoutModel.Dimension.MaxDimension.Count;
			var cache = this.GetDataBagValue<FieldCellContentCache>();
			if (cache != null)
			{
				cache.ChangeCapacity(count);
				return cache;
			}

			cache = new FieldCellContentCache(count, _cellContentPrefab, _cellPanel);
			this.SetDataBagValue(cache);
			return cache;
		}

		private void UpdateVipState(FieldViewModel data)
		{
			// The boss search button shows only when a VIP is active and the rank is high enough
			// for recommended boss search.
			_fieldBossSearchButton.gameObject.SetActive(data.HasActivatingVip && !data.LacksVipRankForSearchRecommendedFieldBoss);
		}

		private IEnumerator UpdateIterator(FieldViewModel model, FieldCellPool pool, CancellationToken ct)
		{
			// Runs once per frame with the target frame rate, and stops at the first frame after
			// the token set up in OnDataInitialized is cancelled by the context's release.
			while (!ct.IsCancellationRequested)
			{
				model.Update(Application.targetFrameRate);
				pool.SuspendUpdateWhileScrolling();
				yield return null;
			}
		}

		/// <summary>
		/// Builds the map's parts over the layout (scrolling, cells, marches, dialogs) and binds the menus; all is
		/// released with the data context, the pools by DisposeAsync.
		/// </summary>
		private void OnDataInitialized(FieldViewModel data)
		{
			var layout = data.LayoutModel;
			_layout = layout;
			// Display names are shortened in Colosseum mode when the world is a Colosseum.
			var displayNameCache = new ShortenedDisplayNameCache(data.World.WorldType == WorldType.Colosseum);
			this.DataContextDisposables.Add(displayNameCache);
			if (_duplicatedNameFont == null)
			{
				_duplicatedNameFont = InstantiateFont(_nameFont);
			}

			var cityGuide = new FieldCityGuide(_scrollRect, _positionText, _homeButtonGroup, _homeButton, _distanceText, data.SmallMasterOperation, data.IsWatching);
			_scroller = new FieldScrollView(layout, _scrollRect, _scaler, cityGuide);
			this.DataContextDisposables.Add(_scroller);

			var recording = this.GetDataBagValue<Belsavio.Pages.RecordingSetting>();
			_cellViews = new FieldCellPool(_cellPrefab, _cellPanel, _layerGroup, _spriteSource, layout, GetOrCreateFieldCellContentCache(data), _meshedFieldRenderer, recording, _duplicatedNameFont, displayNameCache, _cellBossInfoPrefab, _fieldCellEffectPrefabCacheContent);
			_marchAnimationPool = new FieldMarchAnimationPool(this.GetAssetManager(), _layerGroup.CacheLayer);
			// The subscription is made before the jobs are assigned, so any march view created
			// during that assignment also gets the animation pool and the name cache.
			this.DataContextDisposables.Add(_movableObjectsControl.ViewCreated.Subscribe(e => OnMovableObjectCreated(e, displayNameCache)));
			_movableObjectsControl.DataContext = data.ViewableMarchJobs;
			// A tap on a march selects its job, whose detail dialog then shows.
			this.DataContextDisposables.Add(_movableObjectsControl.SubscribeResult<int>(id => layout.SelectJob(id)));

			// Taps on cells, details and marches open their dialogs through this view.
			this.DataContextDisposables.Add(layout.Subscribe(this));

			_jobLayout.DataContext = data.JobLayoutModel;
			_sideMenu.DataContext = data.SideMenuModel;
			this.DataContextDisposables.Add(_sideMenu.SideMenu.Subscribe(x => _sideMenuResult.OnNext(x)));
			_colosseumRankingEventView.DataContext = data.ColosseumRankingEventViewModel;
			// The menu panels are hidden while a dialog is shown.
			this.DataContextDisposables.Add(this.HideOnDialogShown(_menuPanels));

			// A null world name hides the whole name group.
			_worldNameGroup.gameObject.SetActive(data.WorldName != null);
			_worldNameText.text = data.WorldName;

			// Applied once now, then again on each VIP state change.
			UpdateVipState(data);
			this.DataContextDisposables.Add(data.VipStateChanged.Subscribe(_ => UpdateVipState(data)));
			this.DataContextDisposables.Add(_fieldBossSearchButton.Click.Subscribe(_ => FocusRecommendedFieldBossAsync(data).FireAndForget()));
			this.DataContextDisposables.Add(_searchButton.Click.Subscribe(_ => SearchAsync(data).FireAndForget()));
			this.DataContextDisposables.Add(_bookmarkButton.Click.Subscribe(_ => this.ShowBookmarkDialogAsync().FireAndForget()));

			// The id to follow comes at once when one is set, then on each change.
			this.DataContextDisposables.Add(data.TrackJobIdChanged.Subscribe(id => TrackJob(id, data.MarchJobs, layout)));

			// Cancelled when the context's disposables are released, which ends the UpdateIterator
			// loop.
			var updateCts = new CancellationTokenSource();
			this.DataContextDisposables.Add(() => updateCts.Cancel());
			TaskHelper.StartCoroutine(UpdateIterator(data, _cellViews, updateCts.Token), updateCts.Token).FireAndForget();
		}

		/// <summary>
		/// Asks for a position on the search dialog and goes there.
		/// </summary>
		private async Task SearchAsync(FieldViewModel data)
		{
			var ct = CancelOnUnsubscribed;
			// The dialog starts at the current model position, with the world and the fixed master
			// positions.
			var vm = new FieldSearchDialogModel(_layout.Position.ModelPosition.ToIndex(), data.World, data.SmallMasterConstantPotisions);
			var position = await DialogExtensions.GetDialogGroup(this).ShowModalResultDialogAsync<PositionIndex?>(vm, ct);
			// A null result, as from a cancelled dialog, leaves the map where it is.
			if (position.HasValue)
			{
				await FocusAsync(position.Value);
			}
		}

		protected override void OnEnableInternal()
		{
			base.OnEnableInternal();
			// The background canvas stops taking raycasts while this view is enabled, and
			// OnDisableInternal turns it back on.
			var backgroundCanvasRayCaster = MainScene.Current.BackgroundCanvas.GetComponent<GraphicRaycaster>();
			if (backgroundCanvasRayCaster != null)
			{
				backgroundCanvasRayCaster.enabled = false;
			}
		}

		protected override void OnDisableInternal()
		{
			var backgroundCanvasRayCaster = MainScene.Current.BackgroundCanvas.GetComponent<GraphicRaycaster>();
			if (backgroundCanvasRayCaster != null)
			{
				backgroundCanvasRayCaster.enabled = true;
			}

			base.OnDisableInternal();
		}

		void OnMovableObjectCreated(ViewCreatedEventPattern e, ShortenedDisplayNameCache displayNameCache)
		{
			// Each created march view is given the shared animation pool and name cache.
			var content = e.EventArgs.View.GetComponent<FieldMovableObjectContent>();
			content.InitializeAfterCreate(_marchAnimationPool, displayNameCache);
		}

		private void TrackJob(int trackJobId, INotifyItemChangedInventory<JobObject> marchJobs, FieldLayoutModel layout)
		{
			// A job already in the inventory is selected at once. Otherwise the first change that
			// adds or removes that id selects it, and the wait stops with the navigation token.
			var job = marchJobs.GetItem(trackJobId.ToIdentity());
			if (job != null)
			{
				layout.SelectJob(trackJobId);
			}
			else
			{
				marchJobs.Changed
					.Where(arg => Contains(trackJobId, arg))
					.ToFirstTask(this.GetNavigationToken(), false)
					.Fire(arg => layout.SelectJob(trackJobId));
			}

			return;
		}

		private bool Contains(int trackJobId, IInventoryItemChangedArg<JobObject> arg)
		{
			// An add matches when any new item has the id. A removal matches on its single item,
			// so removing job 42 while tracking 42 also triggers the selection.
			if (arg.Action == InventoryItemChangedAction.Add && arg.NewItems != null)
			{
				if (arg.NewItems.Any(x => x.Id == trackJobId))
				{
					return true;
				}
			}
			else if (arg.Action == InventoryItemChangedAction.Remove)
			{
				if (arg.Item.Id == trackJobId)
				{
					return true;
				}
			}

			return false;
		}

		private Task FocusRecommendedFieldBossAsync(FieldViewModel data)
		{
			return TaskHelper.StartCoroutine(FocusRecommendedFieldBossIterator(data));
		}

		private IEnumerator FocusRecommendedFieldBossIterator(FieldViewModel data)
		{
			var ct = CancelOnUnsubscribed;
			var loading = this.GetDataBagValue<ILoading>();
			// The search runs while the loading indicator shows. A cancellation during the wait
			// throws here, before any result is read.
			var boss = _layout.SearchRecommendedFieldBossAsync(ct);
			yield return loading.LoadingOn(_ => boss, ct);
			ct.ThrowIfCancellationRequested();

			if (boss.Result.HasValue)
			{
				var position = boss.Result.Value.Boss.ActualPosition;
				// A boss that asked for help is focused, which scrolls to it and selects its cell.
				// Any other boss is only scrolled to.
				if (boss.Result.Value.IsHelpRequested)
				{
					FocusAsync(position).FireAndForget();
				}
				else
				{
					ScrollAsync(position).FireAndForget();
				}
			}
			else
			{
				// With no boss found, the user sees a message that holds the current position.
				var modelPos = _layout.Position.ModelPosition.ToIndex().Format();
				var message = string.Format(ScriptLocalization.TermDefinition_FieldView.RecommendedFieldBossIsNotFoundFormat, modelPos);
				DialogExtensions.GetDialogGroup(this).ShowConfirmationMessageAsync(message, ct)
					.FireAndForget();
			}
		}

		public IObservable<SideMenuResult> SideMenuResult => _sideMenuResult;


		/// <summary>
		/// Goes through ShowFieldDialogAsync, so a cancelled selection yields null rather than an
		/// exception.
		/// </summary>
		public Task<FieldTransition?> ShowDetailAsync(FieldDetailDialogModel vm, CancellationTokenBundle<CancelReason> ct)
		{
			return ShowFieldDialogAsync<FieldTransition?>(vm, ct);
		}

		public Task<FieldTransition?> ShowCellInfoAsync(FieldCellDialogModel vm, CancellationTokenBundle<CancelReason> ct)
		{
			return ShowFieldDialogAsync<FieldTransition?>(vm, ct);
		}

		private IEnumerator ShowMovableObjectIterator(FieldMovableObjectDialogModel vm, CancellationTokenBundle<CancelReason> ct)
		{
			// Run as a coroutine so the result can be read after the dialog task finishes.
			var t = ShowFieldDialogAsync<PositionIndex?>(vm, ct);
			yield return t;

			// The dialog closes with the march's destination when the user asks to go there.
			if (t.Result.HasValue)
			{
				FocusAsync(t.Result.Value).FireAndForget();
			}
		}

		/// <summary>
		/// Shows the dialog of a map selection; a selection cancelled by another tap or a move of the map
		/// closes it with no result.
		/// </summary>
		private async Task<T> ShowFieldDialogAsync<T>(object vm, CancellationTokenBundle<CancelReason> ct)
		{
			try
			{
				return await DialogExtensions.GetDialogGroup(this).ShowModalResultDialogAsync<T>(vm, ct.Token);
			}
			catch (OperationCanceledException)
			{
				return default(T);
			}
		}

		/// <summary>
		/// Only PositionChanged maps to Close.
		/// </summary>
		private static DialogCloseMode ToCloseMode(CancelReason reason)
		{
			switch (reason)
			{
				case CancelReason.OtherTapped:
				// Any reason other than a move of the map, including another tap, closes the dialog in Cancel mode.
				default:
					return DialogCloseMode.Cancel;

				case CancelReason.PositionChanged:
					return DialogCloseMode.Close;
			}
		}

		public Task ShowMovableObjectAsync(FieldMovableObjectDialogModel vm, CancellationTokenBundle<CancelReason> ct)
		{
			// A model with no job opens nothing.
			if (vm.Job == null)
			{
				return Task.CompletedTask;
			}

			return TaskHelper.StartCoroutine(ShowMovableObjectIterator(vm, ct));
		}

		/// <summary>
		/// Setting the value also shows or hides the loading icon to match.
		/// </summary>
		[BindingProperty("IsLoading")]
		public bool IsLoading
		{
			get { return _isLoading; }
			set
			{
				_isLoading = value;
				_loadingIcon.SetActive(_isLoading);
			}
		}

		/// <summary>
		/// The steps run in order, each only if the one before succeeded: scroll to the position,
		/// wait for the model to finish loading, then select the cell.
		/// </summary>
		public Task FocusAsync(PositionIndex modelPosition)
		{
			var ct = CancelOnUnsubscribed;
			return ScrollAsync(modelPosition, ct)
				.OnSuccessWithTask(() => ViewModel.AwaitLoading(ct)
					.OnSuccessWithTask(() => _layout.SelectCellAsync(modelPosition, ct)));
		}

		public Task ScrollAsync(PositionIndex modelPosition)
		{
			var ct = CancelOnUnsubscribed;
			return ScrollAsync(modelPosition, ct);
		}

		/// <summary>
		/// The layout's position enters its changing state before the scroll starts.
		/// </summary>
		private Task ScrollAsync(PositionIndex modelPosition, CancellationToken ct)
		{
			_layout.Position.EnterPositionChanging();
			return _scroller.ScrollAsync(modelPosition, ct, true, true);
		}

		public void StoreCellContent()
		{
			// Before any data is set there is no pool, and nothing is stored.
			if (_cellViews == null)
			{
				return;
			}

			_cellViews.StoreCellContent();
		}

		public Task DisposeAsync()
		{
			// A pool never created, because no data came, counts as already completed.
			return Task.WhenAll(
				_marchAnimationPool?.DisposeAsync() ?? Task.CompletedTask,
				_cellViews?.DisposeAsync() ?? Task.CompletedTask);
		}

		protected override void OnDestroyInternal()
		{
			base.OnDestroyInternal();
			// The effect prefab cache lives with the view object, not with a data context.
			_fieldCellEffectPrefabCacheContent.Dispose();
		}

		public FieldViewModel ViewModel => (FieldViewModel)DataContext;

		protected override void SetData(object source)
		{
			// Through Unity's overloaded equality, this == null is true for a destroyed object, so
			// a destroyed view ignores new data.
			if (source == null || this == null)
			{
				return;
			}

			if (!(source is FieldViewModel data))
			{
				// Any data context other than a FieldViewModel throws.
				throw new InvalidCastException($"{source.GetType()} can't cast {typeof(FieldViewModel).FullName}");
			}

			base.SetData(source);

			SetData(data);

		}

		private void SetData(FieldViewModel data)
		{
			// The loading state is applied before the map parts are built.
			IsLoading = data.IsLoading;

			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, SysComp.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var data = DataContext as FieldViewModel;
			if (data == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, SysComp.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var data = DataContext as FieldViewModel;
			if (data == null)
			{
				return;
			}

			// IsLoading is the only source property mirrored onto the view.
			if (e.PropertyName == "IsLoading")
			{
				IsLoading = data.IsLoading;
			}
		}
	}
}
