
/*
 * Wraps either kind of redraw recipe, together with a SyncRepository, into a
 * RedrawInstanceAbilityInfo. The two extension methods share a name, and the compiler picks one by
 * the static type of the recipe.
 */
namespace Belsavio.DataModels {
    public static class InstanceAbilityRedrawRecipeMasterExtensions {
        /// <summary>
        /// 再抽選インスタンスアビリティ情報を送信用のパラメータに入れる
        /// </summary>
        public static RedrawInstanceAbilityInfo ToRedrawInstanceAbilityInfo(this InstanceAbilityRedrawRecipeMaster recipeMaster,
            SyncRepository repository) => new RedrawInstanceAbilityInfo(repository, recipeMaster);
    }

    public static class InstanceAbilityAdditionalRedrawRecipeMasterExtensions {
        /// <summary>
        /// 追加再抽選インスタンスアビリティ情報を送信用のパラメータに入れる
        /// </summary>
        public static RedrawInstanceAbilityInfo ToRedrawInstanceAbilityInfo(this InstanceAbilityAdditionalRedrawRecipeMaster recipeMaster,
            SyncRepository repository) => new RedrawInstanceAbilityInfo(repository, recipeMaster);
    }
}
