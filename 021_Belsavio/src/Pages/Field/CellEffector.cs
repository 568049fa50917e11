/*
 * Defines four cell effect models whose identity is fixed by type. Each returns the same number
 * from Id as its UniqueId constant, 1 to 4, and exposes it as an Identity through IIdentifiable.
 */
using System.Reactive.Disposables;

using WelneLio.Inventories;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    class FireEffectContentModel : ICellEffectContentModel
    {
        Identity IIdentifiable.Id { get { return Id; } }
        public int Id { get { return 1; } }
        /// <summary>
        /// The constant lets callers match an effect's Id without needing an instance.
        /// </summary>
        public const int UniqueId = 1;
    }

    class SmokeEffectContentModel : ICellEffectContentModel
    {
        Identity IIdentifiable.Id { get { return Id; } }
        public int Id { get { return 2; } }
        public const int UniqueId = 2;
    }

    class BarrierEffectContentModel : ICellEffectContentModel
    {
        Identity IIdentifiable.Id { get { return Id; } }
        public int Id { get { return 3; } }
        public const int UniqueId = 3;
    }

    class HeroCapturingEffectContentModel : ICellEffectContentModel
    {
        Identity IIdentifiable.Id { get { return Id; } }
        public int Id { get { return 4; } }
        public const int UniqueId = 4;
    }
}
