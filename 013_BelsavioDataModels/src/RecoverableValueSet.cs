/*
 * Pairs a server timestamp with the recoverable values captured at that time. The repository set
 * through SetRepository supplies the current server time. ElapsedTimeSpan can only be read after
 * that call, and it gives how long ago the snapshot was taken, the kind of span
 * RecoverableValue.GetCurrent accepts.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class RecoverableValueSet : IDependent<SyncRepository>
    {
        public const long MaxResourceValue = 999999999999;
        protected SyncRepository _inventories;

        public TimeSpan ElapsedTimeSpan => _inventories.Time.CurrentServerTime - ServerTime;

        /// <summary>
        /// First throws when no item has the code.
        /// </summary>
        public RecoverableValue GetItem(ParameterCode code) => Items.First(x => x.Code == code);

        [ClientSerialize]
        public DateTimeOffset ServerTime { get; set; }
        [ClientSerialize]
        public RecoverableValue[] Items { get; set; }

        public RecoverableValueSet()
        {
        }
        public RecoverableValueSet(DateTimeOffset serverTime, RecoverableValue[] items)
        {
            ServerTime = serverTime;
            Items = items;
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
