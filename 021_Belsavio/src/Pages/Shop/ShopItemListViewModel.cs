/*
 * Holds the state for one shop group's item list. The constructor takes a one-time array snapshot
 * of the group's shop items. The visible ContentModels are that snapshot filtered to the selected
 * consumable group type, with one content model per item. Changing SelectedGroupType rebuilds
 * ContentModels from the same snapshot, so items added to the group later do not appear. The
 * loyalty point balance is tracked only from the first attach onward.
 */
using System;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Belsavio.Pages.Shop
{
	public class ShopItemListViewModel : DisposeOnDetachingBindableBase
	{
		private long _loyaltyPoint;
		private ShopItemListContentModel[] _contentModels;
		private ShopGroupModel _groupModel;
		private ConsumableGroupType _groupType;
		private IEnumerable<ShopItem> _selectedList;

		public ShopItemListViewModel(ShopGroupModel model)
		{
			_groupModel = model;
			_groupType = model.GroupType;
			// ToArray fixes the item set here, so every later filter reads this array and not the
			// group model again.
			_selectedList = _groupModel.GetShopItems().ToArray();
			ContentModels = GetContentModels().ToArray();
		}

		public long LoyaltyPoint
		{
			get { return _loyaltyPoint; }
			private set { SetProperty(ref _loyaltyPoint, value); }
		}

		public ShopItemListContentModel[] ContentModels
		{
			get { return _contentModels; }
			private set { SetProperty(ref _contentModels, value); }
		}

		public ConsumableGroupType SelectedGroupType
		{
			get { return _groupType; }
			set
			{
				if (_groupType == value) return;
				_groupType = value;
				Filter(_selectedList, value);
				ContentModels = GetContentModels().ToArray();
				OnPropertyChanged();
			}
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			var holder = _groupModel.Repository.Points.GetItemHolder(ParameterCode.Loyalty);
			// The subscription goes into Disposables, so it ends with the view model's detach
			// lifecycle. The current value is also read directly below, so LoyaltyPoint is filled
			// even before Changed fires.
			Disposables.Add(holder.Changed.Subscribe(_ =>
			{
				if (holder.Item != null)
				{
					LoyaltyPoint = holder.Item.Value;
				}
			}));
			if (holder.Item != null)
			{
				LoyaltyPoint = holder.Item.Value;
			}
		}

		private IEnumerable<ShopItemListContentModel> GetContentModels()
		{
			return Filter(_selectedList, _groupType).Select(item => new ShopItemListContentModel(item, _groupModel.ShopModel));
		}

		private IEnumerable<ShopItem> Filter(IEnumerable<ShopItem> items, ConsumableGroupType groupType)
		{
			return items.Where(x => x.GroupType == groupType);
		}

		public bool IsAllianceShopEnabled
		{
			get
			{
				return (_groupModel.Repository.UserRepository.User.Item.Alliance != null);
			}
		}
	}
}
