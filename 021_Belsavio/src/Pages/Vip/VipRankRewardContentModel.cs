/*
 * One row of the rank reward list, holding its rank, its reward master and a state. The state is
 * the only property that raises change notifications. Compare sorts rows by state first, then by
 * rank.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.Vip
{
    public class VipRankRewardContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Declaration order matters to Compare: Delivered rows come first, then NotAttained, then
        /// Received.
        /// </summary>
        public enum ContentType
        {
            Delivered,
            NotAttained,
            Received,
        }

        private struct NotifyRecord
        {
            public VipRankRewardContentModel.ContentType Type;
        }

        private VipRankRewardContentModel.NotifyRecord _value;
        private readonly VipRankRewardMaster _master;
        private readonly int _rank;

        public VipRankRewardContentModel(int rank, VipRankRewardMaster master, ContentType type)
        {
            _rank = rank;
            _master = master;
            Type = type;
        }

        public ContentType Type
        {
            get { return _value.Type; }

            set { SetProperty(ref _value.Type, value, TypeProperty); }
        }

        private static readonly PropertyChangedEventArgs TypeProperty = new PropertyChangedEventArgs("Type");

        public VipRankRewardMaster Master
        {
            get { return _master; }
        }

        public int Rank
        {
            get { return _rank; }
        }

        /// <summary>
        /// Uses the master's Outline, whereas the dialog model shows the master's Description.
        /// </summary>
        public string Description
        {
            get { return Master.Outline; }
        }

        /// <summary>
        /// For example, a Delivered rank 5 against a NotAttained rank 2 gives 0 - 1 = -1, so the
        /// Delivered row comes first. Two rows of the same state at ranks 3 and 7 give -4.
        /// </summary>
        public static int Compare(VipRankRewardContentModel a, VipRankRewardContentModel b)
        {
            if (a.Type != b.Type)
            {
                return (int)a.Type - (int)b.Type;
            }
            return a.Rank - b.Rank;
        }
    }
}
