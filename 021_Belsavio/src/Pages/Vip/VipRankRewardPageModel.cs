/*
 * Holds the sorted rank reward list. InitializeAsync fetches the delivered ranks, and ReceiveAsync
 * claims one rank's rewards. On success, both pass the returned delivered-rank array to
 * Invalidate, which rebuilds Contents. Contents stays null until the first success.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WelneLio;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Vip
{
    public class VipRankRewardPageModel : DisposeOnDetachingBindableBase
    {
        private struct NotifyRecord
        {
            public System.Collections.IList Contents;
        }

        private VipRankRewardPageModel.NotifyRecord _value;

        public IList Contents
        {
            get { return _value.Contents; }

            set { SetProperty(ref _value.Contents, value, ContentsProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs ContentsProperty = new System.ComponentModel.PropertyChangedEventArgs("Contents");

        public VipRankRewardPageModel(VipGroupModel groupModel)
        {
            _groupModel = groupModel;
        }

        private readonly VipGroupModel _groupModel;

        VipModel Model
        {
            get { return _groupModel.Model; }
        }

        VipRepository Repository
        {
            get { return _groupModel.Repository; }
        }

        /// <summary>
        /// Invalidate runs only through OnSuccess, so a failed call leaves Contents as it was.
        /// </summary>
        public System.Threading.Tasks.Task InitializeAsync(CancellationToken ct)
        {
            return Model.GetRewardDeliveredRanksAsync(ct)
                .OnSuccess(Invalidate);
        }

        /// <summary>
        /// The task's result is taken as the complete new set of delivered ranks and replaces the
        /// old set wholesale.
        /// </summary>
        public System.Threading.Tasks.Task ReceiveAsync(int rank, CancellationToken ct)
        {
            return Model.ReceiveRankRewardsAsync(rank, ct)
                .OnSuccess(Invalidate);
        }

        HashSet<int> _deliveredRanks;

        void Invalidate(int[] deliveredRanks)
        {
            // A null array becomes an empty set, which marks every attained rank as Received.
            _deliveredRanks = new HashSet<int>(deliveredRanks.EmptyIfNull());
            Contents = CreateContents();
        }

        IList CreateContents()
        {
            // The current rank is read at rebuild time, so a rank gained since the last call is
            // reflected here.
            var currentRank = Repository.CurrentVipRankMaster.Rank;
            // Ranks without a Reward get no row.
            var contents = Repository.VipRankMasters
                .Where(x => x.Reward != null)
                .Select(x =>
                {
                    // For example, with current rank 5, delivered set {3} and rewards at ranks 3,
                    // 4 and 6: rank 6 is NotAttained, rank 3 is Delivered and rank 4 is Received.
                    var type =
                        x.Rank > currentRank ? VipRankRewardContentModel.ContentType.NotAttained :
                        _deliveredRanks.Contains(x.Rank) ? VipRankRewardContentModel.ContentType.Delivered :
                        VipRankRewardContentModel.ContentType.Received;

                    return new VipRankRewardContentModel(x.Rank, x.Reward, type);
                })
                .ToArray();

            // Continuing that example, the sorted order is 3, 6, 4. Ties occur only for the same
            // state and rank.
            System.Array.Sort(contents, VipRankRewardContentModel.Compare);
            return contents;
        }
    }
}
