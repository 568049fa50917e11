/*
 * Builds the boost page's list of content models. The constructor picks category masters: those
 * matching the requested types, in the requested order, or every master when no types are given.
 * Only in the no-types case does a daily barrier entry come first. For each entry it registers a
 * syncable session with SyncRepository and passes that session's item to the content model. Every
 * entry shares the repository's sync time.
 */
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using I2.Loc;


namespace Belsavio.Pages.Boost
{
	public class BoostViewModel : BindableBase
	{
		public BoostViewModel(
			OptionModel optionModel, 
			MasterRepository masterRepository, 
			SyncRepository syncRepository, 
			IEnumerable<BoostCategoryType> categoryTypes)
		{
			IEnumerable<BoostCategoryMaster> categoryMasters = null;
			if (categoryTypes.Any())
			{
				// First throws InvalidOperationException if a requested type has no master. A type
				// listed twice gives two entries.
				categoryMasters = categoryTypes.Select(c => masterRepository.BoostCategoryMasters.First(x => x.Type == c));
			}
			else
			{
				categoryMasters = masterRepository.BoostCategoryMasters;
			}
			
			bool isDailyBarrierEnabled = !categoryTypes.Any();
			// ToArray runs the iterator now, so each session is registered once, in the
			// constructor, not again on every enumeration of Items.
			Items = ToContentModels(optionModel, masterRepository, categoryMasters, syncRepository, isDailyBarrierEnabled).ToArray();
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs ItemsProperty = new System.ComponentModel.PropertyChangedEventArgs("Items");

		struct NotifyRecord
		{
			public IEnumerable<BoostCategoryContentModelBase>	Items;
		}
		
		NotifyRecord	_value;

		public IEnumerable<BoostCategoryContentModelBase> Items
		{
			get
			{
				return _value.Items;
			}
			set
			{
				SetProperty(ref _value.Items, value, ItemsProperty);
			}
		}

		IEnumerable<BoostCategoryContentModelBase> ToContentModels
		    (OptionModel optionModel, MasterRepository masterRepository, IEnumerable<BoostCategoryMaster> categoryMasters, SyncRepository syncRepository, bool isDailyBarrierEnabled)
		{
			if (isDailyBarrierEnabled)
			{
				ICanTakeInfoToGet<DailyBarrierInfo> session;
				Belsavio.Models.ISyncableSession syncSession = optionModel.GetDailyBarrierInfoSyncableSession();
				
				// AddSyncable returns the session through the out parameter; its
				// OptionDailyBarrier item is what the content model follows.
				syncRepository.AddSyncable(syncSession, out session);
			
				yield return new BoostDailyBarrierContentModel(
					optionModel,
					session.OptionDailyBarrier,
					syncRepository.Time);
			}
			
			foreach(var categoryMaster in categoryMasters)
			{
				BoostMaster[] boostMasters = masterRepository.BoostMasters.Where(bm => bm.CategoryId == categoryMaster.Id).ToArray();
				// A category with no boost masters is skipped before any session is created, so it
				// gets neither an entry nor a sync. For example, with types [A, B] where B has no
				// boosts, the list holds only A's entry and no daily barrier.
				if (boostMasters.Length == 0)
				{
					continue;
				}
				
				ICanTakeInfoToGet<BoostInfo> session;
				
				Belsavio.Models.ISyncableSession syncSession
					= optionModel.GetBoostInfoSyncableSession(new Models.BoostCategoryInfoBindingTicket(categoryMaster), syncRepository.Time);
				
				syncRepository.AddSyncable(syncSession, out session);
				
				yield return new BoostCategoryContentModel(
					optionModel,
					session.OptionBoost,
					boostMasters,
					categoryMaster,
					syncRepository.Time);
			}
		}
	}
}
