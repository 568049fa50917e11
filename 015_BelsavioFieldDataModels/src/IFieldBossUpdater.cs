using System;

using System.Reactive.Subjects;
using Belsavio.DataModels;

namespace Belsavio.Field.DataModels
{
    /// <summary>
    /// Reference to Boss Detail which placed in Field.
    /// </summary>
    public interface IFieldBossUpdater
    {
        /// <summary>
        /// The current boss detail; BossDetailChanged publishes later values.
        /// </summary>
        FieldDetailFieldBoss BossDetail { get; }
        IObservable<FieldDetailFieldBoss> BossDetailChanged { get; }
    }
}
