/*
 * Indexes of miscellaneous consumable items, with explicit numbers from 0 to 15. The numbers skip
 * 3, 6 and 7, so there are thirteen members but the highest value is 15. An array indexed by these
 * values needs sixteen slots, and Enum.IsDefined is false for the skipped numbers.
 */
namespace Belsavio.DataModels
{
    public enum OtherConsumableIndex
    {
        Teleporter                    = 0,  // テレポーター
        RandomTeleporter              = 1,  // (使用すると)ランダムにワープ
        BeginnersTeleporter           = 2,  // 初心者用ランダムワープ
        MarchCancel                   = 4,  // 進軍の取り消し
        UserRenaming                  = 5,  // 名前変更
        ValiantMetamorphosing  　　   = 8,  // 変身
        EnhancerRemover               = 9,  // 強化値リムーバー
        SecondaryAreaTeleporter       = 10, // 移動(都市辺境)
        PrimaryAreaTeleporter         = 11, // 移動(都市中心)

        ColosseumTeleporter           = 12, // コロシアムテレポーター
        ValiantSkillReset             = 13, // 武将スキルリセット
        AllianceTeleporter            = 14, // 同盟指定場所テレポーター
        RallyMarchCancel              = 15, // ラリー進軍キャンセル
    }
}
