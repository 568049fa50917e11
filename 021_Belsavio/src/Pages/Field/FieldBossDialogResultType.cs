/*
 * Cancel is 0, so an unset result reads as a cancel rather than as Invalid.
 */
namespace Belsavio.Pages.Field {
    public enum FieldBossDialogResultType {
        Cancel, // 作戦ダイアログでのキャンセルボタン
        MarchFieldBoss, // 作戦ボタン
        Invalid, // 作戦ダイアログが最上位ではなかった
    }
}
