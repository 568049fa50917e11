/*
 * Tracks which persistent effects a field cell shows and plays its timed one-shot effects.
 * Persistent effects live in a dictionary keyed by effect type. Each setter goes through
 * SetEffect, which reports whether the dictionary changed, and only then does UpdateItemsSource
 * copy the values into a reused list and assign it to the items control. Warp effects load a
 * prefab, play a sound, call the callback after one delay and destroy the prefab after a longer
 * one. The field-boss methods run as coroutines that add and remove effect entries on timers, and
 * some clear the summoned markers when cancelled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;

namespace Belsavio.Pages.Field
{
	internal class FieldCellEffectView
	{
		private readonly GameObject _effectGroup;
		private readonly IAudioConsumer _audio;
		private readonly ItemsControl _effectsControl;
		private readonly AssetManager _assetManager;
		private readonly WorldType _worldType;
		/// <summary>
		/// Holds at most one model per effect type. Its entries are exactly what UpdateItemsSource
		/// hands to the items control.
		/// </summary>
		private readonly Dictionary<FieldCellEffectType, IFieldCellEffectContentModel> _effectContentModels;
		/// <summary>
		/// The same list instance is refilled and reassigned as DataContext on every refresh, so
		/// the control never holds a stale copy.
		/// </summary>
		private readonly List<IFieldCellEffectContentModel> _effectContentModelsCache;

		public  FieldCellEffectView( GameObject effectGroup, IAudioConsumer audio, ItemsControl effectsControl, AssetManager assetManager, WorldType worldType )
		{
			this._effectGroup		 = effectGroup;
			this._audio				 = audio;
			this._effectsControl	 = effectsControl;
			// Clears the control's DataContext so the cell starts with no effects until the first
			// setter reports a change.
			this._effectsControl.DataContext = null;
			this._assetManager		 = assetManager;
			this._worldType			 = worldType;
			this._effectContentModels = new Dictionary<FieldCellEffectType, IFieldCellEffectContentModel>();
			this._effectContentModelsCache = new List<IFieldCellEffectContentModel>( FieldCellEffectView.FieldCellEffectTypeLength );
		}

		/// <summary>
		/// The number of names in the effect type enum, used as the cache's initial capacity so the
		/// list can hold one entry per type without growing.
		/// </summary>
		private static int FieldCellEffectTypeLength = Enum.GetNames( typeof ( FieldCellEffectType ) ).Length;

		/// <summary>
		/// Rebuilds the displayed list from the dictionary values in the dictionary's enumeration
		/// order. Callers invoke it only after SetEffect returns true.
		/// </summary>
		private void UpdateItemsSource()
		{
			this._effectContentModelsCache.Clear();
			this._effectContentModelsCache.AddRange( this._effectContentModels.Values );

			this._effectsControl.DataContext = this._effectContentModelsCache;
		}

		/// <summary>
		/// Wraps PlayIterator in a task through TaskHelper.StartCoroutine.
		/// </summary>
		private Task PlayAsync( FieldCellEffectorType type, SoundEffectNames seName, int timeToDestroy, int timeToCallback, Action callback, CancellationToken ct )
		{
			return TaskHelper.StartCoroutine( this.PlayIterator( type, seName, timeToDestroy, timeToCallback, callback, ct ), null );
		}

		private IEnumerator PlayIterator( FieldCellEffectorType type, SoundEffectNames seName, int timeToDestroy, int timeToCallback, Action callback, CancellationToken ct )
		{
			// Only ForceWarpOut loads the prefab variant for this view's world type; every other
			// effector loads the Normal variant.
			var worldType = type == FieldCellEffectorType.ForceWarpOut ? this._worldType : WorldType.Normal;
			var loadTask = this._effectGroup.CreateFieldCellPrefabAsync( this._assetManager, type.ToString(), worldType, ct );
			yield return loadTask;
			var prefab = loadTask.Result;
			// If the prefab does not load, the iterator ends here: no sound plays and the callback
			// is never invoked.
			if( prefab == null ) yield break;

			this._audio.Play( seName );

			// Delays are in milliseconds. For example, TeleportInAsync calls back at 3000 ms and
			// destroys the prefab at 4000 ms, so the callback runs while the effect is still
			// visible.
			var callbackDelay = Task.Delay( timeToCallback, ct ).OnSuccess( () => callback(), this._effectGroup );

			var removalDelay = Task.Delay( timeToDestroy, ct ).Then( _ => UnityEngine.Object.Destroy( prefab ), this._effectGroup );

			// 演出破棄を待つ
			yield return Task.WhenAll( callbackDelay, removalDelay );
		}
		/// <summary>
		/// Warp-in effect: the callback runs at 3000 ms and the prefab is removed at 4000 ms.
		/// </summary>
		public Task TeleportInAsync( Action callback, CancellationToken ct )
		{
			return this.PlayAsync( FieldCellEffectorType.WarpIn, SoundEffectNames.TeleportEnd, 4000, 3000, callback, ct );
		}

		/// <summary>
		/// Warp-out effect: the callback runs at 2340 ms and the prefab is removed at 3000 ms.
		/// </summary>
		public Task TeleportOutAsync( Action callback, CancellationToken ct )
		{
			return this.PlayAsync( FieldCellEffectorType.WarpOut, SoundEffectNames.TeleportStart, 3000, 2340, callback, ct );
		}

		/// <summary>
		/// Forced warp-out uses the world-specific prefab, with the callback at 3500 ms and removal
		/// at 5250 ms.
		/// </summary>
		public Task ForceTeleportOutAsync( Action callback, CancellationToken ct )
		{
			return this.PlayAsync( FieldCellEffectorType.ForceWarpOut, SoundEffectNames.ForceWarpOut, 5250, 3500, callback, ct );
		}

		/// <summary>
		/// Plays the same effector, sound and timings as TeleportOutAsync.
		/// </summary>
		public Task LostFieldBossAsync( Action callback, CancellationToken ct )
		{
			return this.PlayAsync( FieldCellEffectorType.WarpOut, SoundEffectNames.TeleportStart, 3000, 2340, callback, ct );
		}

		/// <summary>
		/// Adds, replaces or removes the entry for a type and returns whether anything changed. The
		/// check is a reference comparison on the model. For example, SetBarrier(true) twice finds
		/// the same Instance the second time and returns false, so no refresh happens. If value is
		/// true and vm is null, a null entry is stored.
		/// </summary>
		private bool SetEffect( bool value, FieldCellEffectType type, IFieldCellEffectContentModel vm = null )
		{
			IFieldCellEffectContentModel exist_vm = null;
			var exist = this._effectContentModels.TryGetValue( type, out exist_vm );
			// There is nothing to do when the entry is absent and removal was asked for, or when
			// it is present with the same model and display was asked for.
			if( value == exist && ( !exist || exist_vm == vm ) ) return false;

			if( value ) {
				this._effectContentModels[type] = vm;
			} else {
				this._effectContentModels.Remove( type );
			}
			return true;
		}

		public void SetBarrier( bool showBarrier )
		{
			if( this.SetEffect( showBarrier, FieldCellEffectType.Barrier, FieldCellEffectBarrierContentModel.Instance ) ) {
				this.UpdateItemsSource();
			}
		}

		/// <summary>
		/// null removes both fire and smoke. true shows smoke and removes fire, and false does the
		/// reverse, so this method never leaves both shown. Each |= evaluates both SetEffect calls,
		/// so both always run.
		/// </summary>
		public void SetPostWar( bool? isVictory )
		{
			var isUpdated = false;
			if( isVictory.HasValue ) {
				if( isVictory.Value ) {
					isUpdated |= this.SetEffect( true,  FieldCellEffectType.Smoke, FieldCellEffectSmokeContentModel.Instance );
					isUpdated |= this.SetEffect( false, FieldCellEffectType.Fire );
				} else {
					isUpdated |= this.SetEffect( true,  FieldCellEffectType.Fire, FieldCellEffectFireContentModel.Instance );
					isUpdated |= this.SetEffect( false, FieldCellEffectType.Smoke );
				}
			} else {
				isUpdated |= this.SetEffect( false, FieldCellEffectType.Fire );
				isUpdated |= this.SetEffect( false, FieldCellEffectType.Smoke );
			}
			if( isUpdated ) {
				this.UpdateItemsSource();
			}
		}

		public void SetHeroCapturing( bool hasCapturedHero )
		{
			if( this.SetEffect( hasCapturedHero, FieldCellEffectType.HeroCapturing, FieldCellEffectHeroCapturingContentModel.Instance ) ) {
				this.UpdateItemsSource();
			}
		}

		public void SetFieldBossAwakening( bool isAwakening )
		{
			if( this.SetEffect( isAwakening,  FieldCellEffectType.Awakening, FieldCellEffectBossAwakeningContentModel.Instance ) ) {
				this.UpdateItemsSource();
			}
		}

		/// <summary>
		/// Uses float timings through TaskHelper.Delay, unlike the integer millisecond delays of
		/// PlayAsync.
		/// </summary>
		public Task SummonFieldBossAsync( Action callback, CancellationToken ct )
		{
			return TaskHelper.StartCoroutine( this.SummonFieldBossIterator( 7.1f, 5.1f, callback, ct ), null );
		}

		private IEnumerator SummonFieldBossIterator( float timeToDestroy, float timeToCallback, Action callback, CancellationToken ct )
		{
			// The summoning effect is added at once, before either delay starts.
			if( this.SetEffect( true, FieldCellEffectType.Summoninig, FieldCellEffectSummoninigContentModel.Instance ) ) {
				this.UpdateItemsSource();
			}

			var callbackDelay = TaskHelper.Delay( timeToCallback, this._effectsControl, ct ).OnSuccess( () => callback(), this._effectGroup );

			// When the longer delay ends, the summoning entry is removed, and the list refreshes
			// only if the entry was still present.
			var removalDelay = TaskHelper.Delay( timeToDestroy, this._effectsControl, ct ).Then( _ => {
				if( this.SetEffect( false, FieldCellEffectType.Summoninig ) ) {
					this.UpdateItemsSource();
				}
			}, this._effectGroup );

			// 演出破棄を待つ
			yield return Task.WhenAll( callbackDelay, removalDelay );
		}

		public Task SetFieldBossSummonedAsync( SummonerInfo summonerInfo, CancellationToken ct )
		{
			return TaskHelper.StartCoroutine( this.FieldBossEffectIterator( summonerInfo, 2f, ct ), null );
		}

		/// <summary>
		/// The delay runs first, then the summoned markers are set. If the token is cancelled
		/// during the wait, the markers are cleared instead. A null summonerInfo leaves existing
		/// markers unchanged.
		/// </summary>
		private IEnumerator FieldBossEffectIterator( SummonerInfo summonerInfo, float delay, CancellationToken ct )
		{
			// テロップ表示とカラダブルくっつかないように遅延
			yield return TaskHelper.Delay( delay, this._effectsControl, ct );
			if( ct.IsCancellationRequested ) {
				this.ClearBossSummoned();
				yield break;
			}

			var isUpdate = false;
			if( summonerInfo != null ) {
				// 召喚者情報を持っているときは状態によって演出を変更する
				if( summonerInfo.IsProtected && summonerInfo.GetRelationship() == UserRelationship.Other ) {
					isUpdate = this.SetEffect( true,  FieldCellEffectType.SummonedProtected, FieldCellEffectSummonedProtectedContentModel.Instance );
					isUpdate |= this.SetEffect( false, FieldCellEffectType.Summoned );
				} else {
					isUpdate = this.SetEffect( true,  FieldCellEffectType.Summoned, FieldCellEffectSummonedContentModel.Instance );
					isUpdate |= this.SetEffect( false, FieldCellEffectType.SummonedProtected );
				}
			}
			if( isUpdate ) {
				this.UpdateItemsSource();
			}
		}

		/// <summary>
		/// The || short-circuits: if Summoned was removed, SummonedProtected is not checked. This
		/// relies on the setters keeping at most one of the two present.
		/// </summary>
		public void ClearBossSummoned()
		{
			if( this.SetEffect( false, FieldCellEffectType.Summoned )
				|| this.SetEffect( false, FieldCellEffectType.SummonedProtected )
			) {
				this.UpdateItemsSource();
			}
		}

		/// <summary>
		/// Time-attack bosses reuse the summoning animation and its timings.
		/// </summary>
		public Task TimeAttackFieldBossAsync( Action callback, CancellationToken ct )
		{
			return this.SummonFieldBossAsync( callback, ct );
		}

		public Task SetTimeAttackFieldBossAsync( FieldDetailFieldBossTimeAttackInfo timeAttackInfo, CancellationToken ct )
		{
			return TaskHelper.StartCoroutine( this.FieldBossTimeAttackEffectIterator( timeAttackInfo, 2f, ct ), null );
		}

		/// <summary>
		/// A null info returns before any delay. Otherwise the protected variant applies when the
		/// info is protected or the relationship is neither Self nor Allied, since &amp;&amp; binds
		/// tighter than ||. For example, an unprotected Allied owner gets Summoned.
		/// </summary>
		private IEnumerator FieldBossTimeAttackEffectIterator( FieldDetailFieldBossTimeAttackInfo timeAttackInfo, float delay, CancellationToken ct )
		{
			if( timeAttackInfo == null ) yield break;

			// テロップ表示とカラダブルくっつかないように遅延
			yield return TaskHelper.Delay( delay, this._effectsControl, ct );
			if( ct.IsCancellationRequested ) {
				this.ClearBossTimeAttack();
				yield break;
			}

			var isUpdate = false;
			var relationship = timeAttackInfo.GetRelationship();
			if( timeAttackInfo.IsProtected || relationship != UserRelationship.Self && relationship != UserRelationship.Allied ) {
				isUpdate = this.SetEffect( true,  FieldCellEffectType.SummonedProtected, FieldCellEffectSummonedProtectedContentModel.Instance );
				isUpdate |= this.SetEffect( false, FieldCellEffectType.Summoned );
			} else {
				isUpdate = this.SetEffect( true,  FieldCellEffectType.Summoned, FieldCellEffectSummonedContentModel.Instance );
				isUpdate |= this.SetEffect( false, FieldCellEffectType.SummonedProtected );
			}
			if( isUpdate ) {
				this.UpdateItemsSource();
			}
		}

		/// <summary>
		/// Time-attack markers share the Summoned and SummonedProtected entries, so clearing them
		/// is the same operation.
		/// </summary>
		public void ClearBossTimeAttack()
		{
			this.ClearBossSummoned();
		}

		/// <summary>
		/// Clears the dictionary only when the control's ItemsSource currently holds at least one
		/// item; otherwise nothing happens.
		/// </summary>
		public void ClearEffects()
		{
			if( this._effectsControl.ItemsSource != null && ( ( ICollection )this._effectsControl.ItemsSource ).Count > 0 ) {
				this._effectContentModels.Clear();
				this.UpdateItemsSource();
			}
		}

		public void SetEffectiveTitle( EffectiveTitleMaster master )
		{
			// A new model is built on every call, so a non-null master always counts as a change
			// and triggers a refresh, while a null master removes the entry.
			if( this.SetEffect( master != null, FieldCellEffectType.EffectiveTitle, new FieldCellEffectiveTitleContentModel( master ) ) ) {
				this.UpdateItemsSource();
			}
		}

		public void SetWarTraceOccupancy( bool showEffect )
		{
			if( this.SetEffect( showEffect, FieldCellEffectType.WarTraceOccupancy, FieldCellEffectWarTraceOccupancyContentModel.Instance ) ) {
				this.UpdateItemsSource();
			}
		}

		public void SetDriftingFieldBoss( bool showEffect )
		{
			if( this.SetEffect( showEffect, FieldCellEffectType.DriftingFieldBoss, FieldCellEffectDriftingFieldBossContentModel.Instance ) ) {
				this.UpdateItemsSource();
			}
		}

		public void SetDriftingFieldBossTrace( bool showEffect )
		{
			if( this.SetEffect( showEffect, FieldCellEffectType.DriftingFieldBossTrace, FieldCellEffectDriftingFieldBossTraceContentModel.Instance ) ) {
				this.UpdateItemsSource();
			}
		}

		/// <summary>
		/// PlayIterator passes these names through ToString as the prefab names to load.
		/// </summary>
		public enum FieldCellEffectorType
		{
			WarpIn,
			WarpOut,
			ForceWarpOut,
		}
	}
}
