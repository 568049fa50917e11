/*
 * Serves valiant data and actions to the rest of the model by reading repositories and masters
 * through Parent and forwarding most operations to Api. On login it subscribes level-up
 * notifications, starts a watch on hero expiry, and builds the equipment suite list padded with
 * locked placeholders. Later suite changes are rewritten so that list keeps its fixed length.
 * Friendship point story playback runs through a Channel that sends drama, reward and outline
 * messages in that order. _cts is shared between the expiry watch and logout, and the ability
 * learning repository and level-up stream are created lazily on first access.
 */
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using TaskInteraction;
using SystemAsync;

namespace Belsavio.Models
{
	public class ValiantModel : ChildModelBase
	{
		/// <summary>
		/// Holds the unlocked suites plus locked placeholders up to the configured total; it is
		/// reset on login and afterwards changed only by RaiseEquipmentSuitesChanged.
		/// </summary>
		DictionaryInventory<EquipmentSuite> _filledEquipmentSuites = new DictionaryInventory<EquipmentSuite>(true);

		public IHeroApi Api { get { return Parent.Api; } }

		public ValiantRepository Repository { get { return Parent.Repository.ValiantRepository; } }
		public EquipmentRepository EquipmentRepository { get { return Parent.Repository.EquipmentRepository; } }
		/// <summary>
		/// Returns the same equipment repository object, exposed through the enhancer interface.
		/// </summary>
		public IEnhancerRepository EnhancerRepository { get { return Parent.Repository.EquipmentRepository; } }
		StackableItemRepository Stackables { get { return Parent.Repository.StackableItemRepository; } }

		public IEnumerable<ValiantTemplateMaster> InitialValiantTemplateMasters { get { return Parent.Masters.HeroMaster.InitialTemplateMasters; } }
		public IEnumerable<ValiantTemplateMaster> ValiantTemplateMasters { get { return Parent.Masters.HeroMaster.TemplateMasters; } }
		/// <summary>
		/// The filter is re-evaluated on each enumeration, so it uses the time and unlock state
		/// current at that moment.
		/// </summary>
		public IEnumerable<ValiantTemplateMaster> ReleasedValiantTemplateMasters { get { return ValiantTemplateMasters.Where(x => x.IsReleased(Parent.Repository.Time, Repository.IsUnlocked)); } }

		public IEnumerable<VisibleValiantTemplateMaster> GetVisibleValiantTemplateMasters(bool includeDummyValiant)
		{
			var filterd = ReleasedValiantTemplateMasters.Where(x => includeDummyValiant || x.CanSummon);
			foreach(var x in filterd)
			{
				// Templates that cannot be summoned always count as summoned; summonable ones
				// count as summoned only when an unlock entry exists for their id.
				var isSummoned = x.CanSummon ? UnlockInformations.GetItem(x.Id.ToIdentity()) != null : true;
				// A null HideIfLocked counts as false, so the template is still yielded as locked.
				if(!isSummoned && (x.HideIfLocked ?? false)) continue;
				yield return new VisibleValiantTemplateMaster(x, isSummoned);
			}
		}

		AbilityLearningRepository _heroAbilityLearning;
		/// <summary>
		/// For example, a read level of 4 against a hero at level 5 means the level-up dialog is
		/// still unread.
		/// </summary>
		bool IsUnreadLevelupConfirmDialog { get { return Parent.Repository.ReadValiantLevel.Item < Repository.Hero.Item.Level; } }
		/// <summary>
		/// A hero flagged as missing never shows the dialog, whatever the read level.
		/// </summary>
		public bool CanShowValiantLevelupConfirmDialog { get { return !(Repository.Hero.Item is ValiantHero { IsMissing: true }) && IsUnreadLevelupConfirmDialog; } }

		public INotifyItemChangedInventory<EquipmentSuite> FilledEquipmentSuites { get { return _filledEquipmentSuites; } }
		public INotifyItemChangedItem<Valiant> Hero { get { return Repository.Hero; } }
		/// <summary>
		/// After Disposables is disposed, the field is cleared, so the next access builds a fresh
		/// repository.
		/// </summary>
		public AbilityLearningRepository HeroAbilityLearning { get { return _heroAbilityLearning ?? (_heroAbilityLearning = GetAbilityLearning()); } }
		AbilityLearningRepository GetAbilityLearning()
		{
			var learner = new ValiantAbilityRepository(Hero, Parent.Masters);
			Disposables.Add(learner);
			var repo = new AbilityLearningRepository(learner);
			Disposables.Add(repo);
			// Clearing the cached field on disposal stops later callers from getting a repository
			// whose learner was already disposed.
			Disposables.Add(Disposable.Create(() => _heroAbilityLearning = null));
			return repo;
		}

		public INotifyItemChangedItem<Valiant> GetValiantHolder(int id)
		{
			return InventoryItemHolder.GetItemHolder(Repository.Valiants, id);
		}
		public InventoryIndexedItemHolder<Valiant> GetIndexedValiant(int[] ids)
		{
			return InventoryIndexedItemHolder.GetArrayHolder(Repository.Valiants, ids);
		}
		public InventoryIndexedItemHolder<Valiant> GetIndexedValiant()
		{
			// Takes a snapshot of the ids at call time; valiants added later are not part of the
			// returned holder.
			var ids = Repository.Valiants.Items.Select(x => x.Id).ToArray();
			return GetIndexedValiant(ids);
		}

		/// <summary>
		/// A missing badge counts as zero, so the property is false.
		/// </summary>
		public bool HasNewFriendshipPointStory { get { var x = Parent.Repository.Badges.GetItem(BadgeType.FriendshipPointStory.ToIdentity()); return (x?.Count ?? 0) > 0; } }

		IObservable<Valiant> _levelChanged;
		/// <summary>
		/// The holder follows whichever valiant has IsHero set, and the leveled-up stream is built
		/// once and cached.
		/// </summary>
		public IObservable<Valiant> LevelChanged { get { return _levelChanged ?? (_levelChanged = new ValiantLeveledUp(InventoryItemHolder.GetItemHolder(Repository.Valiants, (Valiant x) => x.IsHero)).LeveledUp); } }

		protected override void OnLoggedIn(GetLoginDataResponse loginData)
		{
			base.OnLoggedIn(loginData);

			Disposables.Add(LevelChanged.Subscribe(v => Notification.EnqueueValiantLeveledUp(v)));

			// Runs once right away, then again on every change to the heroes inventory.
			UpdateValiantHeroStatusAsync().FireAndForget();
			Disposables.Add(Repository.Heroes.Changed.Subscribe(x => UpdateValiantHeroStatusAsync().FireAndForget()));

			_filledEquipmentSuites.Reset(FillEquipmentSuites(loginData.SyncResult.EquipmentSuites), false);
			Disposables.Add(Parent.Repository.EquipmentSuites.Changed.Subscribe(args => RaiseEquipmentSuitesChanged(args)));
		}
		/// <summary>
		/// With DefaultCount 3 and two unlock conditions, totalCount is 5; two unlocked suites
		/// yield placeholders with ids 3, 4 and 5. Enumerable.Range throws on a negative count, so
		/// the unlocked count must not exceed totalCount.
		/// </summary>
		EquipmentSuite[] FillEquipmentSuites(EquipmentSuite[] unlockedItems)
		{
			// 表示するデータの数を取得.
			int defaultCount = Parent.Masters.SmallMasterEquipmentSuiteSettings.DefaultCount;
			int unlockCount = (Parent.Masters.SmallMasterEquipmentSuiteSettings.UnlockConditions?.Count() ?? 0);
			int totalCount = defaultCount + unlockCount;
			return unlockedItems
				.Concat(Enumerable.Range(unlockedItems.Length + 1, totalCount - unlockedItems.Length).Select(x => EquipmentSuite.CreateLockedItem(x, Parent.Repository)))
				.ToArray();
		}
		/// <summary>
		/// Keeps the filled list at a fixed length. An add replaces the placeholder with the same
		/// id, a remove puts a locked placeholder back in place of the removed suite, and a reset
		/// refills the list. Other actions pass through unchanged.
		/// </summary>
		void RaiseEquipmentSuitesChanged(IInventoryItemChangedArg<EquipmentSuite> args)
		{
			var change = args;
			switch (args.Action)
			{
				case InventoryItemChangedAction.Add:
					if (args.Item != null)
						change = InventoryItemChangedArg.Update(args.Item, _filledEquipmentSuites.GetItem(args.Item.Id.ToIdentity()));
					break;
				case InventoryItemChangedAction.Remove:
					if (args.Item != null)
						change = InventoryItemChangedArg.Update(EquipmentSuite.CreateLockedItem(args.Item.Id, Parent.Repository), args.Item);
					break;
				case InventoryItemChangedAction.Reset:
					if (args.AllItems != null)
						change = InventoryItemChangedArg.Reset(FillEquipmentSuites(args.AllItems.ToArray()));
					break;
			}
			_filledEquipmentSuites.Change(change, false);
		}

		/// <summary>
		/// Belongs to the latest expiry wait started by UpdateValiantHeroStatusAsync; logout
		/// cancels it.
		/// </summary>
		CancellationTokenSource _cts;
		protected override void OnLoggingOut()
		{
			_cts?.Cancel();
		}

		/// <summary>
		/// Results are sorted by ascending grade; a null equipment returns all of them.
		/// </summary>
		public IEnumerable<Enhancer> GetAvailableEnhancers(Equipment eq)
		{
			var ens = Stackables.GetAvailableEnhancers(ItemSortHelper.EnhancerSortType.AscendingGrade);
			if (eq == null) return ens;

			// If the equipment already carries an enhancer with master 7, every enhancer with
			// MasterId 7 is left out.
			var masters = eq.Enhancers.Where(x => x.Item != null).Select(x => x.Item.MasterId).ToArray();
			return ens.Where(x => !masters.Contains(x.MasterId));
		}

		public IEnumerable<int> GetSoldierMasterTiers()
		{
			return Parent.Soldier.SoldierMasterTiers;
		}

		public INotifyItemChangedInventory<ValiantTemplateUnlockInfo> UnlockInformations { get { return Parent.Repository.ValiantTemplateUnlockInformations; } }

		public Task UpgradeSkillAsync(int valiantId, int treeId, int nodeId)
		{
			return Api.UpgradeSkillAsync(valiantId, treeId, nodeId);
		}

		public Task ChangeEquipmentSuiteAsync(int valiantId, int suite)
		{
			return Api.ChangeEquipmentSuiteAsync(valiantId, suite);
		}

		/// <summary>
		/// A null equipment clears the slot. A matching part or a BodyPart.Any slot equips
		/// directly. Otherwise the equipment goes to the first other occupied slot of its own part,
		/// using this slot's suite id; if no such slot exists, nothing is sent.
		/// </summary>
		public async Task EquipAsync(EquipmentSlot slot, Equipment equipment)
		{
			var valiant = slot.Valiant;

			if (equipment == null)
			{
				await Api.RemoveEquipmentFromAsync(valiant.Id, slot.SuiteId, slot.Index);
				return;
			}

			var eqMaster = equipment.EquipmentMaster;
			if (slot.Part == eqMaster.Part || slot.Part == BodyPart.Any)
			{
				await Api.AddEquipmentAsync(valiant.Id, slot.SuiteId, slot.Index, equipment.Id);
				return;
			}

			var slots = valiant.GetSlots(eqMaster.Part);
			var suiteSlots = slots.Where(s => s != slot && s.EquipmentId != null);
			foreach (var s in suiteSlots)
			{
				await Api.AddEquipmentAsync(valiant.Id, slot.SuiteId, s.Index, equipment.Id);
				return;
			}
		}

		public Task RemoveEquipmentAsync(int equipmentId)
		{
			return Api.RemoveEquipmentAsync(equipmentId);
		}

		public Task RemoveEquipmentFromAsync(EquipmentSlot slot)
		{
			return Api.RemoveEquipmentFromAsync(slot.Valiant.Id, slot.SuiteId, slot.Index);
		}

		public Task AddEnhancerAsync(Enhancer enhancer, int equipmentId, int slotIndex)
		{
			return Api.AddEnhancerAsync(equipmentId, slotIndex, enhancer.Id);
		}

		#region FriendshipPointStory

		public Task<IEnumerable<ValiantFriendshipPointStoryOutline>> GetFriendshipPointStoryOutlines(int templateId, int? skinTemplateId = null, bool isSuppressIndicator = false)
		{
			// IsSuppressIndicator is passed through on the request object rather than as an API
			// argument.
			var request = new GetFriendshipPointStoryOutlinesRequest(templateId, skinTemplateId)
			{
				IsSuppressIndicator = isSuppressIndicator,
			};
			return Api.GetFriendshipPointStoryOutlinesAsync(request)
				.OnSuccess(t => t.Outlines.AsEnumerable());
		}

		public Channel<FriendFriendshipPointStoryProgress> GetFriendshipPointStoryChannel(int id, int templateId, int? skinTemplateId = null)
		{
			// The channel runs RunStoryAsync as its producer, with the channel and a cancellation
			// token supplied by the channel itself.
			return new Channel<FriendFriendshipPointStoryProgress>((ch, ct)
				=> RunStoryAsync(ch, id, templateId, skinTemplateId, ct));
		}

		async Task RunStoryAsync(Channel<FriendFriendshipPointStoryProgress> channel, int id, int templateId, int? skinTemplateId, CancellationToken ct)
		{
			var dramaResponse = await Api.GetFriendshipPointStoryDramaAsync(id);
			var drama = dramaResponse.Drama;
			// Cancellation while the drama is playing is swallowed, so the story is still marked
			// read and its rewards and outlines are still sent.
			try
			{
				await channel.SendAsync(new PlayFriendFriendshipPointStoryDrama(drama));
			}
			catch (OperationCanceledException)
			{
				// シナリオ再生はスキップできるようにしたいため
				// シナリオ再生中にシーン遷移が起こった場合
				// 例外的に処理はそのまま継続
			}
			var readStoryresponse = await Api.ReadFriendshipPointStoryAsync(id, templateId, skinTemplateId);
			var rewards = readStoryresponse.Rewards;
			// Null or empty rewards skip the reward message; the outline update is always sent
			// last.
			if (rewards?.Any() == true)
				await channel.SendAsync(new ShowFriendFriendshipPointStoryReward(rewards));
			await channel.SendAsync(new UpdateFriendFriendshipPointStoryOutlines(readStoryresponse.Outlines));
		}

		
		public Task<GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummary(int id)
		{
			return Api.GetFriendshipPointStorySummaryAsync(id);
		}

		public Task ReadValiantLevelUpSummaryAsync()
		{
			return Api.ReadValiantLevelUpSummaryAsync();
		}
		
		public async Task<int[]> GetFriendshipPointStoryUnreadIdsAsync()
		{
			var res=await Api.GetFriendshipPointStoryUnreadIdsAsync();
			return res.TemplateIds;
		}

		public Task<GetFriendshipPointStoryUnreadSkinTemplateIdsResponse> GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(int templateId)
		{
			return Api.GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(templateId);
		}

		#endregion FriendshipPointStory

		public async Task ChangeHeroAsync(int templateId)
		{
			await Api.ChangeHeroAsync(templateId);
		}

		public Task ChangeSkinAsync(int? skinTemplateId)
		{
			// Applies the skin to the current hero's template; a null skin id is passed on as is.
			return Api.ChangeSkinAsync(Hero.Item.Info.TemplateId, skinTemplateId);
		}
		
		public async Task ChangeEquipmentSuiteSymbolAsync(int suite, int? equipmentSuiteSymbolMasterId)
		{
			await Api.ChangeEquipmentSuiteSymbolAsync(suite, equipmentSuiteSymbolMasterId);
		}

		public async Task SwapEquipmentSuiteAsync(int beforeSuite, int afterSuite)
		{
			await Api.SwapEquipmentSuiteAsync(beforeSuite, afterSuite);
		}

		public Task<EquipmentDisplaySlot[]> GetNpcEmpireValiantEquipmentsAsync(int npcEmpireId)
		{
			return Api.GetNpcEmpireValiantEquipmentsAsync(npcEmpireId)
				.OnSuccess(response => response.Equipments);
		}

		async Task UpdateValiantHeroStatusAsync()
		{
			var heroes = Repository.Heroes.Items;
			// No heroes means there is nothing to wait for, and any earlier wait keeps running.
			if (heroes.Count() == 0) return;

			var earliestHero = heroes.GetEarliest();
			if (earliestHero == null) return;

			// Cancelling the previous source first ensures that only the newest wait can reach the
			// synchronization below.
			_cts?.Cancel();
			_cts = new CancellationTokenSource();
			var ct = _cts.Token;

			var expired = await earliestHero.AwaitExpiredDate(Parent.Repository.Time, ct);

			// Only a true result from the wait triggers a full synchronization.
			if (expired) await Parent.SynchronizeAsync();
		}
	}
}
