/*
 * Focus target kinds numbered 1 to 6, so a default 0 matches no kind; the values are codes, not
 * flags, and each one names a single sort of target.
 */
namespace Belsavio.DataModels
{
    public enum DramaFocusType
    {
        /// <summary>Unity上存在しているUIのRect。シーンに存在しなければ何もしないで進む。</summary>
        UI = 1,
        /// <summary>アイテム</summary>
        Item = 2,
        /// <summary>建物アウトライン</summary>
        Building = 3,
        /// <summary>フィールド上の座標</summary>
        FieldPosition = 4,
        /// <summary>フィールドの襲撃対象</summary>
        FieldResource = 5,
        /// <summary>フィールドのボス</summary>
        FieldBoss = 6,
    }
}
