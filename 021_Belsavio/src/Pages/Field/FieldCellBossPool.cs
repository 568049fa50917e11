/*
 * Identifies a field boss image asset by image id, boss type and world type, and pools the loaded
 * objects under that key. FieldCellBossImageInfo gives value equality (Equals, == and hash) so
 * that equal keys find the same pooled entries. FieldCellBossPool tells its base pool how to load
 * a missing entry through the AssetManager.
 */
using System;
using SystemAsync;
using Belsavio.DataModels;
using UnityEngine;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// This key has value equality across all three fields. The Invalid value, with image id -1,
    /// marks "nothing loaded" for comparison with real keys.
    /// </summary>
    public struct FieldCellBossImageInfo : IEquatable<FieldCellBossImageInfo>
    {
        public FieldCellBossImageInfo(int imageId, FieldBossType bossType, WorldType worldType) : this()
        {
            ImageId = imageId;
            BossType = bossType;
            WorldType = worldType;
        }

        /// <summary>
        /// 未設定
        /// </summary>
        public static readonly FieldCellBossImageInfo Invalid = new FieldCellBossImageInfo(-1, FieldBossType.Normal, WorldType.Normal);

        public int ImageId { get; private set; }
        public FieldBossType BossType { get; private set; }
        public WorldType WorldType { get; private set; }

        public override bool Equals(object obj)
        {
            if (obj is FieldCellBossImageInfo) {
                var p = (FieldCellBossImageInfo)obj;
                return Equals(p);
            }
            return false;
        }

        public bool Equals(FieldCellBossImageInfo other)
        {
            return other.ImageId.Equals(ImageId) &&
            other.BossType.Equals(BossType) &&
                other.WorldType.Equals(WorldType);
        }

        public override int GetHashCode()
        {
            // XOR of the three hashes keeps equal keys at equal hashes, as Equals requires;
            // different keys may still collide.
            return ImageId.GetHashCode() ^ BossType.GetHashCode() ^ WorldType.GetHashCode();
        }

        public static bool operator ==(FieldCellBossImageInfo x, FieldCellBossImageInfo y)
        {
            return x.ImageId == y.ImageId &&
                x.BossType == y.BossType &&
                x.WorldType == y.WorldType;
        }

        public static bool operator !=(FieldCellBossImageInfo x, FieldCellBossImageInfo y)
        {
            return !(x == y);
        }
    }

    public class FieldCellBossPool : ContentPool<FieldCellBossImageInfo>
    {
        /// <summary>
        /// The loader fetches the boss GameObject for the key and gives the pool its transform;
        /// cacheLayer is passed straight to the base pool.
        /// </summary>
        public FieldCellBossPool(AssetManager assetManager, Transform cacheLayer)
            : base((x, ct) => assetManager.GetFieldBossGameObjectAsync(x, ct).OnSuccess(o => o.transform), cacheLayer)
        {
        }
    }
}
