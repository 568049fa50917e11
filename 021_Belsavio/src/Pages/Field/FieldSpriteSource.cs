/*
 * Loads the field's terrain and object sprites for a world and chooses the sprite to draw for a
 * cell or a field object. CreateAsync is the only way to get an instance, and it resolves only
 * after FieldSprites has filled both tables and PlainTerrainSprite is set, so every lookup here
 * assumes loading has finished. Terrain lookups pick a variation from a position hash, so a given
 * cell always shows the same variant. Object lookups pick a sprite array by detail type and then
 * an element by grade or level, returning null when nothing fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using Belsavio.Field;
using Debug = UnityEngine.Debug;

namespace Belsavio.Pages.Field
{
    internal class FieldSpriteSource
    {
        private readonly AssetManager _assetManager;

        private FieldSpriteSource(AssetManager assetManager)
        {
            _assetManager = assetManager;
        }

        public static Task<FieldSpriteSource> CreateAsync(AssetManager assetManager, World world)
        {
            var source = new FieldSpriteSource(assetManager);
            // The instance is handed out only after initialization succeeds.
            return source.InitializeSpritesAsync(world).OnSuccess(() => source);
        }

        internal WorldType WorldType { get; private set; }

        /// <summary>
        /// Keyed by the three-digit code in the sprite name; each array is ordered by variation.
        /// </summary>
        internal Dictionary<int, UnityEngine.Sprite[]> TerrainSprites { get; private set; }

        internal Dictionary<int, UnityEngine.Sprite[]> ObjectSprites { get; private set; }

        internal UnityEngine.Sprite PlainTerrainSprite { get; private set; }

        private Task InitializeSpritesAsync(World world)
        {
            WorldType = world.WorldType;
            TerrainSprites = new Dictionary<int, UnityEngine.Sprite[]>();
            ObjectSprites = new Dictionary<int, UnityEngine.Sprite[]>();

            // PlainTerrainSprite is the first variation of terrain code 0; if that code was not
            // loaded, the Dictionary indexer throws inside the continuation.
            return FieldSprites.CreateSpritesAsync(_assetManager, WorldType, TerrainSprites, ObjectSprites)
               .OnSuccess(() => PlainTerrainSprite = TerrainSprites[0][0]);
        }

        /// <summary>
        /// 指定した座標のフィールド地形スプライトを取得します。
        /// </summary>
        /// <param name="imageId">地形イメージ ID</param>
        /// <param name="index">フィールド座標</param>
        /// <returns>取得されたスプライト</returns>
        public UnityEngine.Sprite GetTerrainSprite(int imageId, PositionIndex index)
        {
            // Throws KeyNotFoundException for an imageId with no loaded terrain.
            var entryArray = TerrainSprites[imageId];
            var hash = GetHash(index, entryArray.Length, imageId);

            return entryArray[hash];
        }

        /// <summary>
        /// フィールドオブジェクトに対応する画像情報を取得する
        /// </summary>
        /// <param name="detail">フィールドオブジェクト詳細情報</param>
        /// <param name="isVertex">精鋭部隊か</param>
        /// <returns>フィールド画像情報</returns>
        public UnityEngine.Sprite GetGroundSprite(FieldDetail detail, bool isVertex)
        {
            switch (detail.Discriminator)
            {
                case FieldDetailType.Empire:
                    var detailEmpire = (FieldDetailEmpire) detail;
                    // The empire key is ImageId, plus 1 when isVertex, plus 2 for another world's
                    // user in universal war; ImageId 100 with both set gives 103.
                    var spriteKey = isVertex ? detailEmpire.ImageId + 1 : detailEmpire.ImageId;
                    if (detail.IsOtherWorldUserInUniversalWar)
                        spriteKey += 2;

                    UnityEngine.Sprite[] empireSprites;
                    if (ObjectSprites.TryGetValue(spriteKey, out empireSprites))
                    {
                        // GradeImageId is 1-based and is clamped into the array: 0 gives index 0,
                        // and 9 with four sprites gives index 3.
                        var gradeImgId =
                            Math.Max(0, Math.Min(detailEmpire.GradeImageId - 1, empireSprites.Length - 1));
                        return empireSprites[gradeImgId];
                    }
                    break;

                case FieldDetailType.NpcEmpire:
                    var npcDetailEmpire = (FieldDetailNpcEmpire) detail;
                    // NPC empires use only keys 0 and 1, and the display ImageId minus 1 indexes
                    // the array directly, so it must lie within the array.
                    var npcSpriteKey = isVertex ? 1 : 0;

                    UnityEngine.Sprite[] npcSprites;
                    if (ObjectSprites.TryGetValue(npcSpriteKey, out npcSprites))
                        return npcSprites[npcDetailEmpire.NpcUser.NpcEmpireDisplayMaster.ImageId - 1];
                    break;

                case FieldDetailType.Resource:
                    var detailResource = ((FieldDetailResource) detail).FieldResourceMaster;
                    UnityEngine.Sprite[] resourceSprites;
                    if (ObjectSprites.TryGetValue(detailResource.ImageId, out resourceSprites))
                    {
                        // Two levels share a grade: levels 1 and 2 give 0, levels 3 and 4 give 1,
                        // and the index is capped at the last sprite. Level 0 also gives 0,
                        // because integer division truncates toward zero.
                        var gradeId = (detailResource.Level - 1)/2;
                        var gradeImgId = Math.Min(gradeId, resourceSprites.Length - 1);
                        return resourceSprites[gradeImgId];
                    }
                    break;

                case FieldDetailType.Obstacle:
                    // An obstacle shows a sprite only when its display type is Object; other
                    // display types fall through to null.
                    var detailObstacle = (FieldDetailObstacle) detail;

                    UnityEngine.Sprite[] obstacleSprites;
                    // このスプライトの表示は DetailDisplayType.Object である時
                    if (detailObstacle.DisplayType == FieldObstacleDisplayType.Object
                        && ObjectSprites.TryGetValue(detailObstacle.ImageId, out obstacleSprites))
                        return obstacleSprites[0];
                    break;

                case FieldDetailType.ObstacleType01:
                    UnityEngine.Sprite[] obstacle01Sprites;
                    // ObstacleType01 and ObstacleType02 use the fixed object codes 210 and 211 and
                    // always take the first variation.
                    if (ObjectSprites.TryGetValue(210, out obstacle01Sprites))
                        return obstacle01Sprites[0];
                    break;

                case FieldDetailType.ObstacleType02:
                    UnityEngine.Sprite[] obstacle02Sprites;
                    if (ObjectSprites.TryGetValue(211, out obstacle02Sprites))
                        return obstacle02Sprites[0];
                    break;
            }

            // Reached for detail types not listed above and for keys with no loaded sprites.
            return null;
        }

        /// <summary>
        /// 指定座標のHASH値を求める
        /// </summary>
        /// <param name="i">フィールド座標情報</param>
        /// <param name="length">配列要素数</param>
        /// <param name="imageId">地形イメージ ID</param>
        /// <returns>HASH値</returns>
        private static int GetHash(PositionIndex i, int length, int imageId)
        {
            // The + operator binds tighter than ^, so this is (X + imageId) ^ Y. With X 3, Y 5 and
            // imageId 0: 3 ^ 5 = 6, then 6 ^ 1 = 7, then 7 ^ 1 = 6, before the multiply by
            // i.Value.
            var hash = i.X + imageId ^ i.Y;
            hash = hash ^ (hash >> 2);
            hash = hash ^ (hash >> 2);
            hash = hash * i.Value;

            // The product may wrap around; Math.Abs makes it non-negative, and % length keeps the
            // index in [0, length). A Value of zero always gives index 0.
            var absHash = Math.Abs(hash) % length;
            return absHash;
        }
    }
}
