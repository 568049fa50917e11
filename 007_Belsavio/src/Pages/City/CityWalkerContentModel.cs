/*
 * Models a city walker NPC: its master data, its read and reward state, marking it read through
 * the API, and a random walk over the city node graph. RunAsync repeatedly picks a starting node,
 * sends an appear step, then moves to neighbouring nodes. It avoids stepping straight back and
 * avoids terminals that the injected availability check rejects. It sends a disappear step when it
 * reaches a terminal. While the walker still has a message or rewards, terminals are filtered out,
 * so it stays in the city. Read state comes from an inventory item holder; changes to it raise
 * notifications once the model is first attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GraphTool.Layout;
using GraphTool.Searcher;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Notifications.Requests;
using Belsavio.Pages.City.Progress;
using TaskInteraction;

namespace Belsavio.Pages.City
{
    public class CityWalkerContentModel : DisposeOnDetachingBindableBase, ICityNpcContentModel
    {
        private readonly INotifyItemChangedItem<CityWalkerReadInfo> _readInfo;
        private readonly ICityApi _api;
        private readonly NotificationModel _notificationModel;

        private readonly Func<System.Random, int[], Node<CityNode>> _chooseStartingNode;
        private readonly Func<Node<CityNode>, int[], bool> _isTerminalAvailable;

        private readonly System.Random _random;

        public CityWalkerMaster Master { get; }
        public int Id => Master.Id;
        public int ImageId => Master.ImageId;
        /// <summary>
        /// Null when the walker has nothing to show.
        /// </summary>
        public int? MessageIconImageId
        {
            get
            {
                switch (MessageType)
                {
                    case CityNpcMessageType.HasRewards:
                        return 1;
                    case CityNpcMessageType.HasMessage:
                        return 2;
                    default:
                        return null;
                }
            }
        }
        public string Name => Master.Name;
        public string[] Voices => Master.Voices;
        /// <summary>
        /// Falls back to 1 when the master defines no speed.
        /// </summary>
        public float Speed => (float)(Master.Speed ?? 1);
        public DramaMaster DramaMaster => Master.DramaMaster;
        /// <summary>
        /// True once the read-info inventory holds an item for this walker's id.
        /// </summary>
        public bool IsRead => _readInfo.Item != null;
        /// <summary>
        /// Unread walkers with at least one reward take precedence; otherwise any drama id gives
        /// HasMessage even after reading. For example, a read walker with rewards and no drama id
        /// is None.
        /// </summary>
        public CityNpcMessageType MessageType => !IsRead && (Master.Rewards?.Any() ?? false) ? CityNpcMessageType.HasRewards : Master.DramaId != null ? CityNpcMessageType.HasMessage : CityNpcMessageType.None;
        public IEnumerable<RewardPlan> Rewards => Master.Rewards;

        internal CityWalkerContentModel(
            CityWalkerMaster master,
            Func<System.Random, int[], Node<CityNode>> chooseStartingNode,
            Func<Node<CityNode>, int[], bool> isTerminalAvailable,
            ICityApi api,
            INotifyItemChangedInventory<CityWalkerReadInfo> readInfos,
            NotificationModel notificationModel,
            System.Random random)
        {
            Master = master;
            _chooseStartingNode = chooseStartingNode;
            _isTerminalAvailable = isTerminalAvailable;
            _random = random;

            _api = api;
            _readInfo = InventoryItemHolder.GetItemHolder(readInfos, Master.Id);
            _notificationModel = notificationModel;
        }

        protected override void OnFirstAttaching()
        {
            // Subscribing only on first attach means read changes before then raise no
            // notifications.
            Disposables.Add(_readInfo.Changed.Subscribe(_ => OnReadInfoChanged()));
        }

        private void OnReadInfoChanged()
        {
            OnPropertyChanged(nameof(IsRead));
            OnPropertyChanged(nameof(MessageIconImageId));
        }

        /// <summary>
        /// Returns false without calling the API when there is nothing to read or it is already
        /// read; otherwise it returns the server's HasReward flag, with a missing flag counted as
        /// false.
        /// </summary>
        public async Task<bool> ReadAsync()
        {
            if (MessageType == CityNpcMessageType.None)
            {
                return false;
            }

            if (IsRead)
            {
                return false;
            }

            var response = await _api.ReadCityWalkerAsync(Id);
            return response.HasReward ?? false;
        }

        public void NoticeRewards()
        {
            _notificationModel.Enqueue(new NotificationReceiveCityNpcRewards(Master.Rewards, false));
        }

        public Channel<CityWalkerProgress> CreateChannel() => new Channel<CityWalkerProgress>(RunAsync);
        /// <summary>
        /// Produces walks until cancellation; each outer iteration is one appearance of the walker.
        /// </summary>
        private async Task RunAsync(Channel<CityWalkerProgress> channel, CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                // Waits 0 to 4999 ms before each appearance; because the token is passed in,
                // cancellation ends the wait with a TaskCanceledException.
                await Task.Delay(_random.Next(0, 5000), ct);

                var node = _chooseStartingNode(_random, Master.AppearanceBuildingMasterIds);
                // No starting node ends all further appearances, not just this one.
                if (node == null) break;

                // The first move ignores Predicate, so it may lead to any next node.
                var nextNode = node.NextNodes.Choose(_random);
                await channel.SendAsync(new CityWalkerProgress(isAppear: true, isDisappear: false, node.Original.ToNodePosition(), nextNode.Original.ToNodePosition(), this));
                // Checked after each send, because the send is awaited and cancellation can arrive
                // meanwhile.
                if (ct.IsCancellationRequested) break;

                Node<CityNode> prevNode = node;
                node = nextNode;

                while (!ct.IsCancellationRequested)
                {
                    // NOTE: terminalNode / prevNode が並んでる場合 (イニシャルがfield)、fieldに行けなければ行き止まり
                    var candidates = node.NextNodes.Where(x => Predicate(x, prevNode)).ToArray();
                    // If nothing is left after terminals are removed, and the walker has no way
                    // back, the walk ends without a disappear step. The outer loop then starts a
                    // new appearance.
                    if (MessageType != CityNpcMessageType.None)
                    {
                        candidates = candidates.Where(x => !x.Original.IsTerminal).ToArray();
                        if (candidates.Length == 0 && (prevNode == null || prevNode.Original.IsTerminal)) break;
                    }

                    if (candidates.Any())
                    {
                        nextNode = candidates.Choose(_random);
                        // An exit happens only when the walker steps onto a terminal with no
                        // pending message, which ends this walk.
                        var isExit = nextNode.Original.IsTerminal && MessageType == CityNpcMessageType.None;
                        await channel.SendAsync(new CityWalkerProgress(isAppear: false, isDisappear: isExit, node.Original.ToNodePosition(), nextNode.Original.ToNodePosition(), this));
                        if (ct.IsCancellationRequested) break;
                        if (isExit) break;

                        prevNode = node;
                        node = nextNode;
                    }
                    else
                    {
                        // 逃げ道がないタイプ (NodeがOn=0)
                        if (prevNode == null) break;
                        // Clearing prevNode lets the next pass turn back the way it came. A second
                        // dead end with prevNode already null ends the walk.
                        prevNode = null;
                    }
                }
            }
        }

        /// <summary>
        /// Rejects terminals whose availability check fails for the disappearance building ids, and
        /// rejects the previous node; with a null prevNode only the terminal check applies.
        /// </summary>
        private bool Predicate(Node<CityNode> x, Node<CityNode> prevNode)
        {
            if (x.Original.IsTerminal && !_isTerminalAvailable(x, Master.DisappearanceBuildingMasterIds)) return false;
            return x != prevNode;
        }
    }
}
