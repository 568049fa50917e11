/*
 * Bindable detail view of a single VIP rank that the user can step backward and forward through.
 * Select(int) looks the rank master up in the group repository. Select(master) then pushes the
 * rank, its bonus rows and the navigation flags into notifying properties. It also writes the rank
 * back to GroupModel.SelectedDetailRank, so the group and this view agree. The constructor selects
 * the group's SelectedDetailRank at once, so the repository must be able to resolve that rank.
 */
using System;
using System.ComponentModel;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Vip
{
    public class VipDetailPageModel : BindableBase
    {
        /// <summary>
        /// Backing fields for the notifying properties. SetProperty raises change events using the
        /// cached event args.
        /// </summary>
        private struct NotifyRecord
        {
            public int Rank;
            public VipBonusIndexedContentModel[] Bonuses;
            public bool HasPreviousData;
            public bool HasNextData;
        }

        private VipDetailPageModel.NotifyRecord _value;
        private VipRankMaster _selectedRank;

        public VipDetailPageModel(VipGroupModel groupModel)
        {
            GroupModel = groupModel;
            Select(GroupModel.SelectedDetailRank);
        }

        public int Rank
        {
            get { return _value.Rank; }

            set { SetProperty(ref _value.Rank, value, RankProperty); }
        }

        private static readonly PropertyChangedEventArgs RankProperty = new PropertyChangedEventArgs("Rank");

        public VipBonusIndexedContentModel[] Bonuses
        {
            get { return _value.Bonuses; }

            set { SetProperty(ref _value.Bonuses, value, BonusesProperty); }
        }

        private static readonly PropertyChangedEventArgs BonusesProperty = new PropertyChangedEventArgs("Bonuses");

        public bool HasPreviousData
        {
            get { return _value.HasPreviousData; }

            set { SetProperty(ref _value.HasPreviousData, value, HasPreviousDataProperty); }
        }

        private static readonly PropertyChangedEventArgs HasPreviousDataProperty = new PropertyChangedEventArgs("HasPreviousData");

        public bool HasNextData
        {
            get { return _value.HasNextData; }

            set { SetProperty(ref _value.HasNextData, value, HasNextDataProperty); }
        }

        private static readonly PropertyChangedEventArgs HasNextDataProperty = new PropertyChangedEventArgs("HasNextData");

        private VipGroupModel GroupModel
        {
            get;
            set;
        }

        private void Select(VipRankMaster m)
        {
            Rank = m.Rank;
            Bonuses = VipBonusIndexedContentModel.GetBonusContents(m).ToIndexedArray();
            // Rank 1 disables stepping back.
            HasPreviousData = (m.Rank > 1);
            // A null RequiredVipPoint disables stepping forward.
            HasNextData = (m.RequiredVipPoint != null);
            // Writing back keeps any other view bound to the group on the same rank.
            GroupModel.SelectedDetailRank = m.Rank;
            _selectedRank = m;
        }

        /// <summary>
        /// Throws, with the rank in the message, when the repository has no master for it.
        /// </summary>
        private void Select(int rank)
        {
            var m = GroupModel.Repository.GetVipRankMasterFromRank(rank);
            if (m == null)
            {
                throw new Exception("データが見つかりませんでした : " + rank);
            }
            Select(m);
        }

        public void MovePrevious()
        {
            // Depends on _selectedRank, which the constructor has already set. At rank 3 this
            // looks up rank 2. At rank 1 it requests rank 0, which throws unless the repository
            // returns a master for it.
            Select(_selectedRank.Rank - 1);
        }

        public void MoveNext()
        {
            Select(_selectedRank.Rank + 1);
        }
    }
}
