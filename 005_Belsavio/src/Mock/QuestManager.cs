/*
 * Mock quest state for a city: the constructor seeds quests from masters that have neither a
 * prerequisite nor main-quest data, marks up to ten random ones completed and picks the starting
 * main quest. Completion comes from finished jobs, joining an alliance or the seeding loop, and
 * goes through CompletedQuest. That method unlocks follow-up quests and may advance the main
 * quest. Every change that must reach the client is written into the shared SyncDifferenceBuffer,
 * either directly or through Update when RequiredUpdate is set. GetDifferences hands back what the
 * buffer has collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    class QuestManager
    {
        /// <summary>
        /// Live quest list; AddQuest appends to it and Collect removes from it, so it grows as
        /// completions unlock follow-ups.
        /// </summary>
        private List<Quest> _quests = new List<Quest>();
        private readonly SyncDifferenceBuffer _syncDifferenceBuffer;

        public IEnumerable<Quest> Quests
        {
            get { return _quests; }
        }
        public MainQuest MainQuest { get; private set; }

        private IEnumerable<QuestMaster> _questMasters;
        /// <summary>
        /// Lazy Where query over the masters, filtered by two fixed ids and re-evaluated each time
        /// NextMainQuest enumerates it.
        /// </summary>
        private IEnumerable<QuestMaster> _newMainQuestMasterCandidates;
        private MasterRepository _masters;

        /// <summary>
        /// A null master clears the main quest; otherwise the matching Quest is reused, or added
        /// with fresh rewards if absent, so MainQuest always wraps an entry of _quests.
        /// </summary>
        private void SetMainQuest(QuestMaster quest)
        {
            if (quest == null)
            {
                MainQuest = null;
                return;
            }
            
            var q = _quests.FirstOrDefault(x => x.Id == quest.Id);
            if (q == null)
            {
                q = AddQuest(quest);
            }

            MainQuest = new MainQuest(q, quest.CompletionCondition, quest.MainQuest);

            // Marks the change so the next Update pushes MainQuest into the buffer.
            RequiredUpdate = true;
        }
        private FirstSituationInfo _firstSituationInfo;
        public static FirstSituationInfo InitializeFirstSituationInfo()
        {
            return new FirstSituationInfo(new[]{8});
        }

        public QuestManager(            
            SyncDifferenceBuffer syncDifferenceBuffer,
            MasterRepository masters,
            IEnumerable<QuestMaster> questMasters)
        {
            _syncDifferenceBuffer = syncDifferenceBuffer;
            _questMasters = questMasters;
            _masters = masters;

            // The random completion loop below relies on _random, which is usable here because
            // field initializers run before the constructor body.
            _quests.Clear();

            _newMainQuestMasterCandidates = questMasters.Where(x => (x.Id == 15000) || (x.Id == 10000));
            
            // メインクエスト以外をクエストに追加
            foreach (QuestMaster x in questMasters)
            {
                // Only quests with no prerequisite and no main-quest data start out visible; the
                // rest appear through CompletedQuest or SetMainQuest.
                if (x.RequiredQuestId != null) continue;
                if (x.MainQuest != null) continue;
                AddQuest(x);
            }
            
            // ランダムに完了したクエストを作る
            for (var i = 0; i < 10; i++) { var pick = _quests[_random.Next(0, _quests.Count)]; if (pick.IsCompleted != true) CompletedQuest(pick); }
            
            // 初めてガイドセットする
            _firstSituationInfo = InitializeFirstSituationInfo();
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.FirstSituationInfo, _firstSituationInfo);            
            
            // Must run after the seeding loop so an already added quest with this id is reused
            // rather than duplicated.
            SetMainQuest(questMasters.FirstOrDefault(x => x.Id == 5005000));
        }

        private bool RequiredUpdate { get; set; }
        
        public SyncDifferences GetDifferences() => _syncDifferenceBuffer.Differences;
        
        private Random _random = new Random();
        
        /// <summary>
        /// Pushes the main quest only when a completion or main-quest change has set
        /// RequiredUpdate.
        /// </summary>
        public void Update()
        {
            if (RequiredUpdate)
            {
                _syncDifferenceBuffer.Update(SyncRepositoryProperties.MainQuest, MainQuest);
            }
        }
        
        public void Collect(int questId)
        {
            Quest q = _quests.FirstOrDefault(x => x.Id == questId);
            // Rewards go to the buffer first, then the quest leaves the list, so a collected quest
            // cannot be found again by id.
            _syncDifferenceBuffer.Receive(q.Rewards);
            RemoveQuest(q);
        }
        
        /// <summary>
        /// Completes the first not-yet-completed quest of the matching type; other job types do
        /// nothing, and a null match is ignored by CompletedQuest.
        /// </summary>
        public void JobFinishd(Job job)
        {
            switch (job.Discriminator)
            {
                case JobType.Research: // 研究
                    Quest researchQuest = Quests.FirstOrDefault(x => x.QuestType == QuestType.Research && x.IsCompleted != true);
                    CompletedQuest(researchQuest);
                    break;
                case JobType.SoldierCreation: // 兵士生産
                    Quest unitCreateQuest = Quests.FirstOrDefault(x => x.QuestType == QuestType.Soldier && x.IsCompleted != true);
                    CompletedQuest(unitCreateQuest);
                    break;
                case JobType.CreateEquipment: // アイテム生産
                    Quest consumableCreateQuest = Quests.FirstOrDefault(x => x.QuestType == QuestType.Craft && x.IsCompleted != true);
                    CompletedQuest(consumableCreateQuest);
                    break;
                case JobType.Building: // ビルド建設
                    Quest buildingCreateQuest = Quests.FirstOrDefault(x => x.QuestType == QuestType.Building && x.IsCompleted != true);
                    CompletedQuest(buildingCreateQuest);
                    break;
            }
        }

        /// <summary>
        /// Rewards are rolled per quest: a 50/50 choice of 5 of the first consumable or 1 to 10000
        /// friendship points, then seven independent 30% rolls for extra items. Throws if the
        /// repository holds no consumables or treasure boxes.
        /// </summary>
        private Quest AddQuest(QuestMaster q)
        {
            // リワード計算
            Consumable consumable = _syncDifferenceBuffer.Repository.Consumables.Items.First();
            TreasureBox treasureBox = _syncDifferenceBuffer.Repository.TreasureBoxes.Items.First();
            List<RewardPlan> rewards = new List<RewardPlan>();
            if (_random.Next(100) < 50)
                rewards.Add(new RewardPlanConsumable(5, consumable.MasterId));
            else
                rewards.Add(new RewardPlanFriendshipPoint(_random.Next(10000) + 1));
            if(_random.Next(100) < 30)
                rewards.Add(new RewardPlanConsumable(5, consumable.MasterId));
            if(_random.Next(100) < 30)
                rewards.Add(new RewardPlanResource(ParameterCode.Wood.Current(3)));
            if(_random.Next(100) < 30)
                rewards.Add(new RewardPlanResource(ParameterCode.Stone.Current(4)));
            if(_random.Next(100) < 30)
                rewards.Add(new RewardPlanResource(ParameterCode.Ore.Current(5)));
            if(_random.Next(100) < 30)
                rewards.Add(new RewardPlanResource(ParameterCode.Coin.Current(6)));
            if(_random.Next(100) < 30)
                rewards.Add(new RewardPlanTreasureBox(1, treasureBox.MasterId));
            if(_random.Next(100) < 30)
                rewards.Add(new RewardPlanExp(_random.Next(10000) + 1));
            // とりあえずチュートリアル
            bool IsUpdate = false;
            // IsUpdate is true only for quest id 100.
            if (q.Id == 100) IsUpdate = true;
            
            Quest quest = new Quest(q.Id, q.QuestType, q.Name, q.Outline, q.Description, IsUpdate, rewards.ToArray());
            _quests.Add(quest);
            
            return quest;
        }

        private void CompletedQuest(Quest q)
        {
            if (q != null)
            {
                q.IsCompleted = true;
                RequiredUpdate = true;

                // Quests without a prerequisite map to 0 here, so only follow-ups of the completed
                // id match; main-quest follow-ups are left to NextMainQuest.
                IEnumerable<QuestMaster> nextQuestMasters = _questMasters.Where(x => (x.RequiredQuestId ?? 0) == q.Id);
                foreach (var nq in nextQuestMasters.Where(x => (x.MainQuest == null)))
                {
                    AddQuest(nq);
                }
                // Throws if no master exists for the quest id.
                QuestMaster queMaster = _questMasters.First(x => x.Id == q.Id);

                if (queMaster.MainQuest != null && !queMaster.MainQuest.HasCompletedDrama.GetValueOrDefault())
                {
                    NextMainQuest(queMaster);
                }
                
            }
        }

        /// <summary>
        /// Picks the next main quest among the candidates that have main-quest data, skipping the
        /// current one. The first candidate seen is taken unconditionally. A later one replaces it
        /// only if its Order is lower and not below the current master's Order. Example: master
        /// Order 2, candidates with Order 5 then 3 gives 5, then 3. A missing Order counts as 0.
        /// </summary>
        private void NextMainQuest(QuestMaster master)
        {
            var candidates = _newMainQuestMasterCandidates.Where(x => x.MainQuest != null).ToArray();
            QuestMaster minQuestMaster = null;

            foreach (var q in candidates)
            {
                if (q.Id == master.Id)
                {
                    continue;
                }

                var order = q.Order ?? 0;
                
                if (minQuestMaster == null 
                 || (order < (minQuestMaster.Order ?? 0) && order >= (master.Order ?? 0)))
                {
                    minQuestMaster = q;
                }
            }

            SetMainQuest(minQuestMaster);
        }

        /// <summary>
        /// Moves on from the completed main quest of that id; any other quest is refused.
        /// </summary>
        public void NextMainQuest(int questId)
        {
            // Null-conditional access makes a missing main quest fail the id check, so the throw
            // covers that case too.
            if (MainQuest?.Quest.Id != questId || MainQuest.Quest.IsCompleted != true)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "the main quest is not completed");
            NextMainQuest(_questMasters.First(x => x.Id == questId));
            // Pushed directly because the private overload only sets RequiredUpdate.
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.MainQuest, MainQuest);
        }

        private void RemoveQuest(Quest q)
        {
            if (q != null) _quests.Remove(q);
        }

        public int CompletedCount()
        {
            // IsCompleted is compared with true, so null counts as not completed.
            return _quests.Select(x => x.IsCompleted==true).Count(x => x);
        }

        public void CompletedFirstSituation(int id)
        {
            // A missing id yields 0 from FirstOrDefault, which triggers the exception.
            var displayId = _firstSituationInfo.DisplayIds.FirstOrDefault(x => x == id);
            
            if(displayId == 0)
            {
                throw new InvalidOperationException("既に初めてガイトを見終わっています。");
            }

            // Removes every copy of the id so the guide is not shown again, then syncs the reduced
            // list.
            _firstSituationInfo.DisplayIds = _firstSituationInfo.DisplayIds.Where(x => x != id).ToArray();
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.FirstSituationInfo, _firstSituationInfo);
        }
        
        public void CompletedJoinAlliance()
        {
            // 同盟に参加と同時に発生するクエストの場合はクエストを完了させる処理を追加する
            // 条件は以下になる
            //  クエストの条件が同盟に参加の場合
            //  現在のメインの進行しているクエストが対象の場合
            var mainQuest = _syncDifferenceBuffer.Repository.MainQuest.Item;
            // The check reads the main quest from the repository, while the completion below uses
            // the MainQuest property.
            if (mainQuest == null) return;
            var mainQuestMaster = _questMasters.First(x => x.Id == mainQuest.Quest.Id);
            if (mainQuestMaster.CompletionCondition == null
             || mainQuestMaster.CompletionCondition.Discriminator != QuestCompletionType.JoinAlliance)
                return;
            CompletedQuest(MainQuest.Quest);
            // Update runs right away because CompletedQuest only sets RequiredUpdate.
            Update();
        }
    }
}
