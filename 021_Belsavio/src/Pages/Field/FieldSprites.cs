/*
 * Loads all field ground sprites for a world type and files them into terrain and object tables by
 * the code and variation encoded in each sprite's name. GetSpriteName builds such names back from
 * their parts. The iterator runs as a coroutine, waits on the asset load only if it has not
 * already finished, and writes into dictionaries owned by the caller.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using Debug = UnityEngine.Debug;

namespace Belsavio.Pages.Field
{
    public class FieldSprites
    {
        /// <summary>
        /// Selects the name prefix in GetSpriteName: o for Object, t for Terrain.
        /// </summary>
        public enum FieldType : int
        {
            Object,
            Terrain
        }

        /// <summary>
        /// Anchored at the start only, so trailing text is ignored: "o102_00_a" matches with code
        /// 102 and variation 0 and joins the same group as "o102_00".
        /// </summary>
        private static Regex SpriteNamePattern = new Regex(@"^(?<type>[to]{1})(?<code>\d{3})_(?<variation>\d{2})");

        public static Task CreateSpritesAsync(AssetManager manager, WorldType worldType, Dictionary<int, UnityEngine.Sprite[]> terrainSpriteTable, Dictionary<int, UnityEngine.Sprite[]> objectSpriteTable)
            => TaskHelper.StartCoroutine(CreateSpritesIterator(manager, worldType, terrainSpriteTable, objectSpriteTable));

        /// <summary>
        /// フィールド情報を元に常設するフィールドオブジェクト用のスプライトを作成する
        /// </summary>
        /// <param name="manager">AssetManager</param>
        /// <param name="worldType">ワールドタイプ</param>
        /// <param name="terrainSpriteTable">地形を表すフィールドオブジェクトのスプライト情報</param>
        /// <param name="objectSpriteTable">地形以外を表すフィールドオブジェクトのスプライト情報</param>
        /// <returns>IEnumerator オブジェクト</returns>
        public static IEnumerator CreateSpritesIterator(
            AssetManager manager,
            WorldType worldType,
            Dictionary<int, UnityEngine.Sprite[]> terrainSpriteTable,
            Dictionary<int, UnityEngine.Sprite[]> objectSpriteTable)
        {
            // キャッシュ対象
            var tLoad = manager.GetFieldGroundsAsync(worldType);
            // A task that has already finished is read directly, without yielding to the runner.
            if (!tLoad.IsCompleted)
                yield return tLoad;

            var allSprites = tLoad.Result;

            var spriteInfos = allSprites
               .Select(x =>
                {
                    // フィールドに表示するスプライトの命名規則
                    // 地形: t{3桁のコード}_{2桁の番号}
                    //   例) "t000_01"
                    // 地形以外: o{3桁のコード}_{2桁の番号}
                    //   例) "o000_01"
                    // 戦闘拠点: o{3桁のコード}_{2桁の番号}_a
                    //   例) "o102_00_a" -- 城:魔神皇国
                    // コードの範囲は「0」 ~ 「999」
                    var match = SpriteNamePattern.Match(x.name);
                    // Sprites whose names don't fit the pattern are dropped.
                    if (!match.Success)
                        return null;

                    // 地形なら true
                    return new
                    {
                        Sprite = x,
                        IsTerrain = match.Groups["type"].Value == "t",
                        Code = int.Parse(match.Groups["code"].Value),
                        Variation = int.Parse(match.Groups["variation"].Value)
                    };
                })
               .Where(x => !ReferenceEquals(x, null))
               .ToArray();

            // 地形
            foreach (var g in spriteInfos.Where(x => x.IsTerrain).GroupBy(x => x.Code))
            {
                var code = g.Key;
                // Later lookups index by array position, not by variation number: variations 01,
                // 02 and 05 become indices 0, 1 and 2. An existing entry for the code is replaced.
                terrainSpriteTable[code] = g.OrderBy(x => x.Variation).Select(x => x.Sprite).ToArray();
            }

            // 地形以外
            foreach (var g in spriteInfos.Where(x => !x.IsTerrain).GroupBy(x => x.Code))
            {
                var code = g.Key;
                // Object sprites are grouped the same way; equal variations keep their load order,
                // because OrderBy is stable.
                objectSpriteTable[code] = g.OrderBy(x => x.Variation).Select(x => x.Sprite).ToArray();
            }
        }

        public static string GetSpriteName(int code, int variation, FieldType type)
        {
            var strType = string.Empty;

            // スプライト命名規則に従った Key を作る
            switch (type)
            {
                case FieldType.Object:
                    strType = "o";
                    break;

                case FieldType.Terrain:
                default:
                    strType = "t";
                    break;
            }

            // D3 and D2 zero-pad to at least three and two digits, so code 7, variation 1 and
            // Terrain give "t007_01".
            var spriteName = string.Format("{0}{1:D3}_{2:D2}", strType, code, variation);
            return spriteName;
        }
    }
}
