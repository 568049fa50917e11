/*
 * Backs the expedition screens with a shared group object that holds the game model and the last
 * destination id, and builds both page models from itself. The page model loads the expedition
 * status, stores the last destination id on the group object, and pushes any returned result to
 * subscribers. The area page model reads that id once in its constructor to pick the starting area
 * group, so the status should be loaded before it is created. It then rebuilds the area name and
 * the per-area content models whenever the selected group changes. The ability list view and its
 * models show either real abilities or "unknown" placeholders, with the row background alternating
 * by index.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using WelneLio.Inventories;
using WelneLio.ComponentModel;
using GeneratedCommon.Common;
using GeneratedCommon.Tasks;
using Belsavio;
using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.Expedition
{
	public class ExpeditionGroupModel
	{
		public ExpeditionGroupModel(GameModel gameModel)
		{
			GameModel = gameModel;
		}

		public ExpeditionPageModel GetExpedition()
		{
			return new ExpeditionPageModel(this);
		}

		public ExpeditionAreaPageModel GetExpeditionArea()
		{
			return new ExpeditionAreaPageModel(this);
		}

		public GameModel GameModel { get; private set; }
		public ExpeditionModel Model { get { return GameModel.Expedition; } }
		public int? LastExpeditionDestinationId { get; set; }

		public VisitingAreaInfo GetVisitingAreaInfo()
		{
			// With no recorded destination, the master's initial destination is the target.
			var targetDestinationId = LastExpeditionDestinationId ?? GameModel.Masters.SmallMasterExpedition.InitialDestinationId;
			// Takes the first area group that has a node in any of its areas pointing at the
			// target destination.
			var visitingAreaGroup = Model.AreaGroupMasters
				.FirstOrDefault(x => x.Areas
					.SelectMany(area => area.Nodes)
					.Any(y => y.ExpeditionDestinationMasterId == targetDestinationId)
				);

			if (visitingAreaGroup == null)
			{
				// When no group matches, the result is the first group, area index 0 and no node
				// to center on; First throws if there are no area groups at all.
				return new VisitingAreaInfo(Model.AreaGroupMasters.First().Id, 0, null);
			}

			// The index is a position among the areas sorted by Id, not the Id itself: with area
			// ids 5, 3 and 9 and the target in area 9, the order is 3, 5, 9 and the index is 2.
			var indexedArea = visitingAreaGroup.Areas
				.OrderBy(x => x.Id)
				.Select((Area, Index) => new { Area, Index })
				.FirstOrDefault(x => x.Area.Nodes.Any(y => y.ExpeditionDestinationMasterId == targetDestinationId));
			var visitingAreaIndex = indexedArea != null ? indexedArea.Index : 0;

			// Finds the node master that the map should center on, or null if no node matches.
			var visitingDestinationMaster = visitingAreaGroup.Areas
				.SelectMany(x => x.Nodes)
				.FirstOrDefault(x => x.ExpeditionDestinationMasterId == targetDestinationId);

			return new VisitingAreaInfo(visitingAreaGroup.Id, visitingAreaIndex, visitingDestinationMaster);
		}
	}

	/// <summary>
	/// Holds the area group id, the area position and the node to center on, as chosen by
	/// GetVisitingAreaInfo.
	/// </summary>
	public struct VisitingAreaInfo
	{
		public VisitingAreaInfo(int areaGroupId, int areaIndex, ExpeditionNodeMaster centeringTargetNodeMaster) : this()
		{
			AreaGroupId = areaGroupId;
			AreaIndex = areaIndex;
			CenteringTargetNodeMaster = centeringTargetNodeMaster;
		}

		public int AreaGroupId { get; private set; }
		public int AreaIndex { get; private set; }
		public ExpeditionNodeMaster CenteringTargetNodeMaster { get; private set; }
	}

	public class ExpeditionAreaPageModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Backing fields for the notifying properties, so SetProperty can compare and assign them
		/// by reference.
		/// </summary>
		NotifyRecord _value;

		public ExpeditionAreaPageModel(ExpeditionGroupModel groupModel)
		{
			GroupModel = groupModel;

			var items = GroupModel.Model.AreaGroupMasters.OrderBy(x => x.Id);
			var inventory = new DictionaryInventory<ExpeditionAreaGroupMaster>(true);

			inventory.Reset(items);

			// The ids array and the inventory together let the holder move between groups by
			// index, starting at the visiting group.
			var ids = GroupModel.Model.AreaGroupMasters.Select(x => x.Id).ToArray();

			// Computed once here, so a LastExpeditionDestinationId set later does not change the
			// starting group of this instance.
			VisitingAreaInfo = GroupModel.GetVisitingAreaInfo();
			ExpeditionAreaGroupMasterHolder = InventoryIndexedItemHolder.GetArrayHolder(inventory, ids, VisitingAreaInfo.AreaGroupId);
		}

		private static readonly PropertyChangedEventArgs AreaNameProperty = new PropertyChangedEventArgs("AreaName");
		private static readonly PropertyChangedEventArgs AreaContentModelsProperty = new PropertyChangedEventArgs("AreaContentModels");

		public string AreaName { get { return _value.AreaName; } set { SetProperty(ref _value.AreaName, value, AreaNameProperty); } }
		public ExpeditionAreaContentModel[] AreaContentModels { get { return _value.AreaContentModels; } set { SetProperty(ref _value.AreaContentModels, value, AreaContentModelsProperty); } }

		ExpeditionGroupModel GroupModel { get; set; }

		public InventoryIndexedItemHolder<ExpeditionAreaGroupMaster> ExpeditionAreaGroupMasterHolder { get; private set; }
		public ExpeditionDestinationFilterType CurrentFilterType { get; private set; }
		public VisitingAreaInfo VisitingAreaInfo { get; private set; }

		/// <summary>
		/// The area change button is shown only when there is more than one area group.
		/// </summary>
		public bool IsDisplayAreaChangeButton { get { return GroupModel.Model.AreaGroupMasters.Count() > 1; } }

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// The subscription goes into Disposables so it ends when the model detaches;
			// afterwards the current item is shown once, because Changed fires only on later
			// moves.
			Disposables.Add(ExpeditionAreaGroupMasterHolder.Changed.Subscribe(arg =>
			{
				Invalidate(arg.Item);
			}));

			Invalidate(ExpeditionAreaGroupMasterHolder.Item);
		}

		public void Invalidate(ExpeditionAreaGroupMaster areaGroupMaster)
		{
			AreaName = areaGroupMaster.Name;
			// Assigning new values through the setters raises AreaName and AreaContentModels
			// change notifications for the bound view.
			AreaContentModels = CreateAreaContentModels(areaGroupMaster).ToIndexedArray();
		}

		IEnumerable<ExpeditionAreaContentModel> CreateAreaContentModels(ExpeditionAreaGroupMaster areaGroupMaster)
		{
			// エリアが複数あることを想定しているなぁ…
			foreach (var area in areaGroupMaster.Areas)
			{
				// Each area yields one content model with one destination info per node, and the
				// current filter is passed so rebuilt models keep the active tab.
				var destinationInfos = area.Nodes.Select(x => GroupModel.Model.CreateExpeditionDestinationInfo(x.ExpeditionDestinationMaster, x.Layout)).ToArray();
				yield return new ExpeditionAreaContentModel(area, destinationInfos, CurrentFilterType);
			}
		}

		public void ChangeTab(ExpeditionDestinationFilterType type)
		{
			// The stored filter is used by later rebuilds, and the loop updates the models that
			// already exist.
			CurrentFilterType = type;

			foreach (var x in AreaContentModels)
			{
				x.CurrentFilterType = type;
			}
		}

		public void ChangeAreaGroup(ExpeditionAreaGroupMaster master)
		{
			// Finds the master's position by reference in the source order of AreaGroupMasters;
			// First throws if the master is not in that list.
			var index = GroupModel.Model.AreaGroupMasters.Indexed().Where(x => x.Item == master).Select(x => x.Index).First();
			ExpeditionAreaGroupMasterHolder.Index = index;
			Invalidate(master);
		}

		public Task DepartAsync(int destinationId, bool instantly)
		{
			// Departs with the two middle arguments left null.
			return GroupModel.Model.DepartAsync(destinationId, null, null, instantly);
		}

		struct NotifyRecord
		{
			public string AreaName;
			public ExpeditionAreaContentModel[] AreaContentModels;
		}
	}

	public class ExpeditionPageModel : DisposeOnDetachingBindableBase
	{
		public ExpeditionPageModel(ExpeditionGroupModel groupModel)
		{
			GroupModel = groupModel;
			// The related job holder is fetched once, and RelatedJob reads its current item each
			// time.
			_relatedJob = groupModel.Model.GetExpeditionerRelatedJobs();
		}

		ExpeditionGroupModel GroupModel { get; set; }
		public JobContentModel RelatedJob { get { return _relatedJob.Item; } }
		public Drama[] ReceiveReportDramas { get { return GroupModel.Model.SmallMasterExpedition.ReceiveReportDramaMaster.Dramas; } }

		/// <summary>
		/// Emits each non-null expedition result that LoadIterator receives.
		/// </summary>
		Subject<ExpeditionResult> _received = new Subject<ExpeditionResult>();
		public IObservable<ExpeditionResult> Received { get { return _received; } }

		public Task LoadAsync()
		{
			// Runs the loading coroutine and exposes its completion as a Task.
			return TaskHelper.StartCoroutine(LoadIterator(), null);
		}

		System.Collections.IEnumerator LoadIterator()
		{
			var t = GroupModel.Model.GetExpeditionStatusAsync();
			// Yielding the task makes the coroutine wait for it, so t.Result is ready on the next
			// line.
			yield return t;
			// Stored so GetVisitingAreaInfo can start from the last destination.
			GroupModel.LastExpeditionDestinationId = t.Result.LastExpeditionDestinationId;

			if (t.Result.Result != null)
			{
				_received.OnNext(t.Result.Result);
			}
		}

		InventoryItemHolder<JobContentModel> _relatedJob;

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// Changes from both the expedition job and the preparation job inventories are handled
			// the same way.
			var jobChanged = GroupModel.Model.ExpeditionJob.Changed.Merge(GroupModel.Model.ExpeditionPreparationJob.Changed);

			Disposables.Add(jobChanged.Subscribe(x => OnJobChanged(x)));
		}

		private void OnJobChanged(IInventoryItemChangedArg<JobContentModel> args)
		{
			OnPropertyChanged("RelatedJob");

			// When an expedition job is removed, the status is loaded again so its result reaches
			// Received.
			if (args.Action == InventoryItemChangedAction.Remove && args.Item.Type == JobType.Expedition)
			{
				LoadAsync().FireAndForget();
			}
		}
	}

	[DataContextType(typeof(ExpeditionAbilityListContentModel))]
	public class ExpeditionAbilityListContent : CommonView, IDataContextType
	{
		System.Type IDataContextType.DataContextType { get { return typeof(ExpeditionAbilityListContentModel); } }
		public new ExpeditionAbilityListContentModel ViewModel { get { return (ExpeditionAbilityListContentModel)DataContext; } }

		[SerializeField]
		Image _backgroundImage = null;

		[SerializeField]
		Text _requiredCollectionCountText = null;

		[SerializeField]
		ListView _abilityListView = null;

		void OnStart()
		{
			// The three displayed values are refreshed on a new data context, on each named
			// property change, and once now if a model is already present.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) { return; }
				SetRequiredCollectionCount(ViewModel == null ? 0 : ViewModel.RequiredCollectionCount);
				SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "RequiredCollectionCount": SetRequiredCollectionCount(ViewModel == null ? 0 : ViewModel.RequiredCollectionCount); break;
					// IsCurrent changes are received but change nothing in this view.
					case "IsCurrent": break;
					case "ContentModels": SetContentModels(ViewModel == null ? null : ViewModel.ContentModels); break;
					case "Index": SetIndex(ViewModel == null ? 0 : ViewModel.Index); break;
				}
			});

			if (ViewModel != null)
			{
				SetRequiredCollectionCount(ViewModel == null ? 0 : ViewModel.RequiredCollectionCount);
				SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetContentModels(IIndexedContentModel[] value)
		{
			_abilityListView.DataContext = value;
		}

		void SetRequiredCollectionCount(int value)
		{
			_requiredCollectionCountText.text = value.ToString();
		}

		void SetIndex(int value)
		{
			if (_backgroundImage == null) return;

			var c = _backgroundImage.color;
			// Even indexes get a half-transparent background and odd ones a clear one: index 4
			// gives alpha 0.5, index 3 gives 0.
			c.a = value % 2 == 0 ? 0.5f : 0f;
			_backgroundImage.color = c;
		}
	}

	public class ExpeditionAbilityListContentModel : DisposeOnDetachingBindableBase, IIndexedContentModel
	{
		public ExpeditionAbilityListContentModel(ExpeditionAbilityDifference diff)
		{
			RequiredCollectionCount = diff.RequiredCollectionCount;

			var contentModels = CreateContentModels(diff);
			foreach (var x in contentModels) { x.Index = (1); }
			ContentModels = contentModels;
		}

		public int RequiredCollectionCount { get; private set; }
		public IIndexedContentModel[] ContentModels { get; private set; }
		public int Index { get; set; }

		private IIndexedContentModel[] CreateContentModels(ExpeditionAbilityDifference diff)
		{
			// While the ability set is locked, each ability becomes a placeholder, so the list
			// keeps the same number of rows without showing what the abilities are.
			if (!diff.IsUnlocked)
			{
				return diff.Abilities.Select(x => new ExpeditionAbilityUnknownContentModel()).ToArray();
			}

			return diff.Abilities.Select(x => new AbilityContentModel(x)).ToArray();
		}
	}

	[DataContextType(typeof(ExpeditionAbilityUnknownContentModel))]
	public class ExpeditionAbilityUnknownContent : CommonView, IDataContextType
	{
		System.Type IDataContextType.DataContextType { get { return typeof(ExpeditionAbilityUnknownContentModel); } }
		public new ExpeditionAbilityUnknownContentModel ViewModel { get { return (ExpeditionAbilityUnknownContentModel)DataContext; } }

		[SerializeField]
		Text _labelText = null;

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) { return; }
			});
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();

			// The label is set after start to fixed placeholder text, and the data context is not
			// read for it.
			_labelText.text = "？？？";
		}
	}

	/// <summary>
	/// Placeholder model that carries only the row index used by the indexed list.
	/// </summary>
	public class ExpeditionAbilityUnknownContentModel : IIndexedContentModel
	{
		public ExpeditionAbilityUnknownContentModel()
		{
		}

		public int Index { get; set; }
	}
}
