/*
 * Loads the terrain and object sprite tables, keyed by image id, and picks sprites from them for
 * field cells. The constructor is private, so CreateAsync returns an instance only after
 * InitializeSpritesAsync has filled both tables through FieldSprites. Terrain sprites are chosen
 * by a position hash. Ground sprites are chosen by the detail's type and grade.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    internal class SpriteSource
    {
        private Dictionary<int, Sprite[]> _terrainSprites;
        private Dictionary<int, Sprite[]> _objectSprites;
        private AssetManager _assetManager;

        private SpriteSource(AssetManager assetManager)
        {
            _assetManager = assetManager;
        }

        public static System.Threading.Tasks.Task<SpriteSource> CreateAsync(AssetManager assetManager)
        {
            var source = new SpriteSource(assetManager);
            return source.InitializeSpritesAsync().OnSuccess(() => source);
        }

        internal Dictionary<int, Sprite[]> TerrainSprites
        {
            get { return _terrainSprites; }
        }

        internal Dictionary<int, Sprite[]> ObjectSprites
        {
            get { return _objectSprites; }
        }

        /// <summary>
        /// This is set to the first sprite of terrain image 0 once loading succeeds.
        /// </summary>
        internal Sprite PlainTerrainSprite { get; private set; }

        private System.Threading.Tasks.Task InitializeSpritesAsync()
        {
            _terrainSprites = new Dictionary<int, Sprite[]>();
            _objectSprites = new Dictionary<int, Sprite[]>();
            
            return FieldSprites.CreateSpritesAsync(_assetManager, WorldType.Normal, _terrainSprites, _objectSprites)
                .OnSuccess(() => PlainTerrainSprite = _terrainSprites[0][0]);
        }
        
        public Sprite GetTerrainSprite(int imageId, PositionIndex index)
        {
            // An image id missing from the table makes the dictionary indexer throw
            // KeyNotFoundException.
            Sprite[] terrainSprites = _terrainSprites[imageId];
            int hash = GetHash(index, terrainSprites.Length, imageId);
            return terrainSprites[hash];
        }
        
        /// <summary>
        /// Returns null for other detail types or when the image id is not in the object table.
        /// </summary>
        public Sprite GetGroundSprite(FieldDetail detail, bool isVertex)
        {
            switch (detail.Discriminator)
            {
                case FieldDetailType.Empire:
                {
                    Sprite[] sprites;
                    var empire = (FieldDetailEmpire)detail;
                    // Vertex cells use the next image id, ImageId + 1.
                    int imageId = isVertex ? empire.ImageId + 1 : empire.ImageId;
                    if (_objectSprites.TryGetValue(imageId, out sprites))
                    {
                        // The grade image index is clamped to the last sprite available.
                        int imageIndex = Math.Min(empire.GradeImageId, sprites.Length - 1);
                        return sprites[imageIndex];
                    }
                    break;
                }
                case FieldDetailType.Resource:
                {
                    Sprite[] sprites;
                    var resource = ((FieldDetailResource)detail).FieldResourceMaster;
                    if (_objectSprites.TryGetValue(resource.ImageId, out sprites))
                    {
                        // Two levels share each grade. Levels 1 and 2 give 0, level 5 gives 2, and
                        // the index is then clamped to the array.
                        int grade = (resource.Level - 1) / 2;
                        int imageIndex = Math.Min(grade, sprites.Length - 1);
                        return sprites[imageIndex];
                    }
                    break;
                }
                case FieldDetailType.Obstacle:
                {
                    Sprite[] sprites;
                    var obstacle = ((FieldDetailObstacle)detail);
                    if (_objectSprites.TryGetValue(obstacle.ImageId, out sprites))
                    {
                        return sprites[0];
                    }
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// For X 3, imageId 1, Y 2: (3+1)^2 = 6, 6^(6&gt;&gt;2) = 7, 7^(7&gt;&gt;2) = 6. If i.Value
        /// is 5 this gives 30, and 30 % 4 = 2.
        /// </summary>
        private static int GetHash(PositionIndex i, int length, int imageId)
        {
            // 画像ごとに位置を分布させ単調にはならないよう計算
            int hash = (i.X + imageId) ^ i.Y;
            hash ^= hash >> 2;
            hash ^= hash >> 2;
            hash *= i.Value;
            // The multiplication may wrap to a negative value, and Abs keeps the remainder within
            // 0 to length - 1.
            int result = Math.Abs(hash) % length;
            return result;
        }
    }
}
