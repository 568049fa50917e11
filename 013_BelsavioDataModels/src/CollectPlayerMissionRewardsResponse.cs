/*
 * Response to collecting mission rewards, holding the updated mission progress and a set of sync
 * differences. Besides the indexed accessors, it forwards repository injection to its contents: a
 * SyncRepository reaches only Sync, and a MasterRepository reaches both the missions and Sync.
 * Through ISyncDifferenceResponse it exposes the difference items from Sync as a lazy sequence.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public struct CollectPlayerMissionRewardsResponse : IRecordAccessor, IRecordNumberAccessor,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>,
        ISyncDifferenceResponse
    {
        public PlayerMissionProgress[] PlayerMissions { get; set; }
        public SyncDifferences Sync { get; set; }

        /// <param name="playerMissions">プレイヤーミッション</param>
        public CollectPlayerMissionRewardsResponse(PlayerMissionProgress[] playerMissions, SyncDifferences sync)
        {
            PlayerMissions = playerMissions;
            Sync = sync;
        }

        static CollectPlayerMissionRewardsResponse()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(PlayerMissionProgress[]), "player_missions", 0, false),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 1, false),
            };
            TypeRepository.Register(typeof(CollectPlayerMissionRewardsResponse),
                new ComplexTypeInfo(typeof(CollectPlayerMissionRewardsResponse), fields, -1894292022, () => default(CollectPlayerMissionRewardsResponse), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return PlayerMissions;
                case 1: return Sync;
            }
            return null;
        }

        /// <summary>
        /// Both fields are reference types, so nothing is numeric and every index yields
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: PlayerMissions = (PlayerMissionProgress[])value; break;
                case 1: Sync = (SyncDifferences)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Sync != null) Sync.SetRepository(repository);
        }
        /// <summary>
        /// Each field is checked for null first, so injecting into a default response, where both
        /// fields are null, does nothing instead of throwing.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (PlayerMissions != null)
                PlayerMissions.SetRepository(repository);
            if (Sync != null)
                Sync.SetRepository(repository);
        }

        /// <summary>
        /// Yields nothing when Sync is null; otherwise it passes through each item of
        /// Sync.GetSyncDifferenceItems lazily, as the caller enumerates.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                {
                    foreach (var s in Sync.GetSyncDifferenceItems())
                        yield return s;
                }
            }
        }
    }
}
