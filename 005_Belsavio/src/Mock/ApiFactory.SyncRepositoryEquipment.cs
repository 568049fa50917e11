/*
 * Mock handlers for equipment, enhancer, ranking event and ability research calls, working on the
 * in-memory _syncRepository and master data. Most handlers change repository objects directly,
 * record the changed items in a SyncDifferenceBuffer, and wrap the confirmed diff in a response
 * after a simulated Delay. Some confirm before the delay and some confirm inside the continuation.
 * Private iterators build sample equipment, enhancers and crafted items from master data, using
 * _random for grades, quantities and picks.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.DataModels.Terminal;
using Belsavio.DataModels.Terminal.Client;
using Belsavio.DataModels.Terminal.Logging;
using UnityEngine.Assertions;

namespace Belsavio.Mock
{
	public partial class ApiFactory : IApiFactory
	{
		/// <summary>
		/// The delay is awaited first. Updated and removed outlines from _eventManager then go into
		/// one buffer, updates before removes, and only the RankingEventOutlines part of the
		/// confirmed diff is returned.
		/// </summary>
		public async Task<GetRankingEventOutlinesResponse> GetRankingEventOutlines( Null arg )
		{
			await Delay();
			var syncDiff = GetSyncDifferenceBuffer();
			var updates = _eventManager.GetUpdateRankingEvents( );
			var removes = _eventManager.GetRemovingRankingEvents( );
			syncDiff.UpdateRange< RankingEventOutline >( SyncRepositoryProperties.RankingEventOutlines, updates );
			syncDiff.RemoveRange< RankingEventOutline >( SyncRepositoryProperties.RankingEventOutlines, removes );
			var diff = syncDiff.Confirm( );
			return new GetRankingEventOutlinesResponse( diff.RankingEventOutlines );
		}

		/// <summary>
		/// Lazy iterator: slots are cleared only while a caller enumerates it. Every valiant is
		/// yielded and has its abilities invalidated, whether or not one of its slots held the
		/// equipment.
		/// </summary>
		private static IEnumerable< Valiant > DetachEquipment( RemoveEquipmentRequest arg, SyncRepository reposytory )
		{
			foreach ( var valiant in reposytory.Valiants.Items ) {
				foreach ( var slot in valiant.GetSlots( ) )
					if ( slot.EquipmentId == arg.EquipmentId )
						slot.EquipmentId = null;

				valiant.InvalidateAbilities( );
				yield return valiant;
			}
		}

		/// <summary>
		/// The foreach drives DetachEquipment, so the repository changes right away and every
		/// valiant is marked updated. Confirm runs later, inside the continuation after the delay.
		/// </summary>
		public Task< RemoveEquipmentResponse > RemoveEquipment( RemoveEquipmentRequest arg )
		{
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );

			foreach ( var valiant in DetachEquipment( arg, _syncRepository ) )
				syncDiff.Update( SyncRepositoryProperties.Valiants, valiant );

			return Delay( ).ContinueWith( _ => {
				var diff = syncDiff.Confirm( );
				return new RemoveEquipmentResponse( diff );
			} );
		}

		/// <summary>
		/// The valiant id is expected to exist. The slot is changed and the diff is confirmed
		/// before the delay, so the response reflects the state at call time.
		/// </summary>
		public Task< AddEquipmentResponse > AddEquipment( AddEquipmentRequest arg )
		{
			var valiant = _syncRepository.Valiants.FirstOrDefault( x => x.Id == arg.ValiantId );
			var slot = valiant.GetSlot( arg.ValiantSlotIndex );
			slot.EquipmentId = arg.EquipmentId;
			valiant.InvalidateAbilities( );
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );
			syncDiff.Update( SyncRepositoryProperties.Valiants, valiant );
			var diff = syncDiff.Confirm( );
			return Delay( ).ContinueWith( _ => new AddEquipmentResponse( diff ) );
		}

		/// <summary>
		/// The enhancer's id, master id and grade are copied into the equipment slot. Its level
		/// goes only into the enhancer history entry, which is recorded in the same buffer as the
		/// equipment update.
		/// </summary>
		public Task< AddEnhancerResponse > AddEnhancer( AddEnhancerRequest arg )
		{
			var equipment = _syncRepository.Equipments.FirstOrDefault( x => x.Id == arg.EquipmentId );
			var slot = equipment.GetSlot( arg.EnhancerSlotIndex );
			var enhancer = arg.Enhancer;
			slot.Id = enhancer.Id;
			slot.EnhancerMasterId = enhancer.MasterId;
			slot.EnhancerGrade = enhancer.Grade;
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );
			syncDiff.Update( SyncRepositoryProperties.Equipments, equipment );
			syncDiff.AddEnhancerHistory( new EnhancerHistory { Id = enhancer.Id, Level = enhancer.Level } );
			var diff = syncDiff.Confirm( );
			return Delay( ).ContinueWith( _ => new AddEnhancerResponse( diff ) );
		}

		/// <summary>
		/// The equipment is marked Removed only when the id is found. For an unknown id, nothing is
		/// recorded, but the response is still built from Confirm.
		/// </summary>
		public Task< SellEquipmentResponse > SellEquipment( SellEquipmentRequest req )
		{
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );

			var item = _syncRepository.Equipments.FirstOrDefault( x => x.Id == req.EquipmentId );
			if ( item != null )
				syncDiff.UpdateItem( SyncRepositoryProperties.Equipments, item, SyncDifferenceAction.Removed );

			return Delay( ).ContinueWith( _ => {
				return new SellEquipmentResponse( syncDiff.Confirm( ) );
			} );
		}

		/// <summary>
		/// Yields the id of each equipment master whose first grade lists a BossAttack ability with
		/// an option. The break stops after the first match, so a master id is yielded at most
		/// once.
		/// </summary>
		private IEnumerable< int > EnhancerAbilities( )
		{
			foreach ( var master in Masters.Equipments ) {
				var abilities = master.GradeMasters[ 0 ].Abilities;
				if ( abilities == null )
					continue;

				foreach ( var ability in abilities ) {
					if ( ability.Index.HasOption && ability.Index.ParameterCode == ParameterCode.BossAttack ) {
						yield return master.Id;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Recipes are grouped by equipment master and then by grade, giving one equipment for each
		/// pair with at least two recipes. Ids count up from startId, so with startId 100 and three
		/// such pairs the ids are 100, 101 and 102. Slot counts come from the master's
		/// EnhancerSlot, and the slots are left empty.
		/// </summary>
		private IEnumerable< Equipment > UpgradableEquipments( int startId )
		{
			foreach ( var m in Masters.EquipmentUpgradeRecipes.GroupBy( x => x.EquipmentMasterId ).ToArray( ) )
			foreach ( var r in m.GroupBy( x => x.Grade ).ToArray( ) )
			{
				if ( r.Count( ) < 2 )
					continue;

				yield return new Equipment {
					Id = startId++,
					MasterId = m.Key,
					Grade = r.Key,
					EnhancerSlots = Enumerable.Range( 0, Masters.GetEquipment( m.Key ).EnhancerSlot ).Select( b => new EnhancerSlot( ) ).ToArray( )
				};
			}
		}

		/// <summary>
		/// Creates one enhancer per master grade. Next(1, 20) gives quantities from 1 to 19.
		/// </summary>
		private IEnumerable< Enhancer > CreateEnhancers( )
		{
			foreach ( var master in Masters.Enhancers )
			foreach ( var grade in master.Grades )
				yield return new Enhancer {
					MasterId = master.Id,
					Grade = grade.Grade,
					Quantity = _random.Next( 1, 20 )
				};
		}

		/// <summary>
		/// Next(100) &gt; 50 holds for 51 to 99, so grade 2 comes up in 49 of 100 draws and grade 1
		/// otherwise. Ids run from 1 in master order. The enhancer index is drawn with Next(Length
		/// - 1), which gives 0 to Length - 2. The max check runs after each yield, so one item is
		/// produced even when max is 0, as long as any master exists.
		/// </summary>
		private IEnumerable< CraftedEquipment > CreateCraftedEquipments( int max )
		{
			var index = 0;

			foreach ( var master in Masters.Equipments ) {
				var isGreatSuccess = _random.Next( 100 ) > 50;
				var grade = isGreatSuccess ? 2 : 1;
				var equipment = new Equipment( index + 1, master.Id, grade, null, null );
				Enhancer enhancer = null;

				if ( _random.Next( 100 ) > 50 ) {
					var enhancers = Masters.Enhancers.ToArray( );
					enhancer = new Enhancer( enhancers[ _random.Next( enhancers.Length - 1 ) ].Id, 1, 1L );
				}

				IEnumerable< RewardPlan > rewards = new[] { new RewardPlanExp( 1000L ) }.AsEnumerable( );
				yield return new CraftedEquipment( equipment, enhancer, rewards, DateTime.Now, isGreatSuccess, null );

				++index;
				if ( index >= max )
					yield break;
			}
		}

		/// <summary>
		/// Picks mids.Length master ids at random, with repeats allowed, from the BossAttack
		/// masters. Each pick gets a new id from IdSequence, a grade from 1 to 5, and slots filled
		/// with enhancers chosen from tmpEnhancers. When no master qualifies, nothing is inserted.
		/// </summary>
		public Task< CreateEquipmentResponse > CreateEquipment( Null arg )
		{
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );
			var mids = EnhancerAbilities( ).ToArray( );
			var tmpEnhancers = CreateEnhancers( ).ToArray( );

			Func< int, int, Equipment > createEquipment = ( masterId, id ) => new Equipment {
				Id = id,
				MasterId = masterId,
				Grade = _random.Next( 1, 6 ),
				EnhancerSlots = Enumerable.Range( 0, Masters.GetEquipment( masterId ).EnhancerSlot ).Select( b => new EnhancerSlot( Choose( tmpEnhancers ) ) ).ToArray( )
			};

			foreach ( var masterId in Enumerable.Range( 0, mids.Length ).Select( b => mids[ _random.Next( 0, mids.Length ) ] ).ToArray( ) )
			{
				var equipment = createEquipment( masterId, _syncRepository.Equipments.IdSequence.Generate( ) );

				syncDiff.InsertItem( SyncRepositoryProperties.Equipments, equipment );
			}

			return Delay( ).ContinueWith( _ => new CreateEquipmentResponse( syncDiff.Confirm( ) ) );
		}

		/// <summary>
		/// Nothing is recorded in the buffer before it is confirmed.
		/// </summary>
		public Task< UpgradeEquipmentResponse > UpgradeEquipment( Null arg )
		{
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );

			return Delay( ).ContinueWith( _ => new UpgradeEquipmentResponse( syncDiff.Confirm( ) ) );
		}

		/// <summary>
		/// DecrementEnhancer returns the base, material and completed items. The slot holding the
		/// base is looked up, and creation histories are built for the material and the completed
		/// enhancer. The asserts check that the slot still matches the base before it is
		/// overwritten with the completed enhancer.
		/// </summary>
		public Task< CombineEnhancerResponse > CombineEnhancer( CombineEnhancerRequest arg )
		{
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );
			var equipment = _syncRepository.Equipments.FirstOrDefault( x => x.Id == arg.EquipmentId );
			syncDiff.UpdateItem( SyncRepositoryProperties.Equipments, equipment, SyncDifferenceAction.Modified );
			var info = syncDiff.DecrementEnhancer( arg.EnhancerId, 1 );
			var slot = equipment.EnhancerSlots.FirstOrDefault( x => x.Id == info.BaseItem.Id );
			var hist = IntegrationAssistant.CreateEnhancerHistories
				   .CreateHistory( info.MaterialItem.Id, info.MaterialItem.EnhancerMasterId, info.MaterialItem.EnhancerGrade, EnhancerCreationLogType.EnhancerCombineMaterial );

			var done = IntegrationAssistant.CreateEnhancerHistories.CreateHistory( info.CompletedItem.Id, info.CompletedItem.MasterId, info.CompletedItem.Grade, EnhancerCreationLogType.EnhancerCombine );

			syncDiff.AddEnhancerHistory( new EnhancerHistory { Id = info.CompletedItem.Id, Level = info.CompletedItem.Level } );
			syncDiff.AddEnhancerCreationHistories( hist );
			syncDiff.AddEnhancerCreationHistories( done );

			Assert.AreEqual( slot.Id, info.BaseItem.Id );
			Assert.AreEqual( slot.EnhancerMasterId, info.BaseItem.MasterId );
			Assert.AreEqual( slot.EnhancerGrade, info.BaseItem.Grade );
			var masterId = info.CompletedItem.MasterId;
			var grade = info.CompletedItem.Grade;
			slot.Id = info.CompletedItem.Id;
			slot.EnhancerMasterId = masterId;
			slot.EnhancerGrade = grade;

			return Delay( ).ContinueWith( _ => new CombineEnhancerResponse( syncDiff.Confirm( ) ) );
		}

		/// <summary>
		/// The research update runs only if the delay did not fault, but Confirm runs either way.
		/// The second continuation starts after the first has set diff, so it reads the confirmed
		/// result.
		/// </summary>
		public Task< UpgradeResearchResponse > UpgradeResearch( UpgradeResearchRequest arg )
		{
			var syncDiff = new SyncDifferenceBuffer( _syncRepository );
			var tree = _syncRepository.AbilityLearningTrees.FirstOrDefault( x => x.TreeId == arg.TreeId );
			SyncDifferences diff = null;

			return Delay( ).ContinueWith( t => {
				if ( t.IsFaulted == false )
					UpgradeResearchInternal( syncDiff, arg.TreeId, arg.NodeId );

				diff = syncDiff.Confirm( );
			} ).ContinueWith( _ => new UpgradeResearchResponse( diff ) );
		}

		/// <summary>
		/// The cost is taken for nodeId + 1, and the asserts require a learning record, a master
		/// node and a cost other than -1.
		/// </summary>
		private void UpgradeResearchInternal( SyncDifferenceBuffer syncDiff, int treeId, int nodeId )
		{
			var treeLearning = _syncRepository.AbilityLearnings.FirstOrDefault( x => x.TreeId == treeId && x.NodeId == nodeId );
			var treeLearningMaster = _masterDataRepository.AbilityLearningNodes[ treeId, nodeId ];

			var cost = _masterDataRepository.AbilityLearningCosts.GetCost( treeId, nodeId + 1 ).Cost;
			var diff = syncDiff;

			Assert.AreNotEqual( null, treeLearning );
			Assert.AreNotEqual( null, treeLearningMaster );
			Assert.AreNotEqual( -1, cost );

			var updateCost = new PlayerResourceDiff( ResourceType.Coin, cost, PlayerResourceAction.Modified, PhysicalResourceType.Coin );
			diff.UpdatePlayerResources( updateCost );

			// The level is 1 when nodeId > 0 and 0 otherwise. For example, nodeId 0 gives 0 and
			// nodeId 3 gives 1.
			var updateAbilityLearning = new AbilityLearning( treeId, nodeId, ( 1 < nodeId + 1 ) ? 1 : 0, treeLearning.ReleaseDate );
			diff.Update( SyncRepositoryProperties.AbilityLearnings, updateAbilityLearning );

			var abilities = treeLearningMaster.Abilities;

			if ( abilities.Length < 1 )
				return;

			// The array length is at least nodeId + 1, so indexing by nodeId is always in range.
			// For example, nodeId 4 with 2 master abilities gives length 5: entries 0 and 1 are
			// copied and entries 2 to 4 stay default.
			var tmpAbilities = new AbilityIndexedValue[ Math.Max( nodeId + 1, abilities.Length ) ];
			Array.Copy( abilities, tmpAbilities, Math.Min( tmpAbilities.Length, abilities.Length ) );

			// tmpAbilities is filled from the master, so this slot holds the master's ability for
			// nodeId, or a default value when the master defines fewer abilities.
			var target = tmpAbilities[ nodeId ];

			// A BossAttack ability tied to a valiant master gets its index rebuilt with that
			// master's ValiantType as the option, keeping its ratio and value.
			if (target.Index.ParameterCode == ParameterCode.BossAttack && treeLearningMaster.ValiantMasterId.HasValue)
			{
				var valiantMasterId = treeLearningMaster.ValiantMasterId;
				var valiantMaster = valiantMasterId.HasValue ? _masterDataRepository.Valiants[ valiantMasterId.Value ] : null;
				var option = (int)valiantMaster?.ValiantType;

				target = new AbilityIndexedValue(new AbilityIndex(target.Index.Id, option), target.Ratio, target.Value);
			}
			
			tmpAbilities[ nodeId ] = target;

			// Every valiant is invalidated and marked Modified, not only the ones linked to this
			// tree.
			foreach ( var valiant in _syncRepository.Valiants ) {
				valiant.InvalidateAbilities( );
				syncDiff.UpdateItem( SyncRepositoryProperties.Valiants, valiant, SyncDifferenceAction.Modified );
			}

			var abilityLearning = updateAbilityLearning;
			// The patched ability array is handed to _abilityLearningMaster after the diff entries
			// have been recorded.
			_abilityLearningMaster.AcceptAbility( abilityLearning.TreeId, abilityLearning.NodeId, tmpAbilities );
		}
	}
}
