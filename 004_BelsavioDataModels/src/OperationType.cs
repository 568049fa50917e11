/*
 * Party operation kinds. Values 0 to 5, 7 and 8 match MarchType, while the two stationed states,
 * Transport and RallyPreparation take 50 to 53.
 */
namespace Belsavio.DataModels
{
    public enum OperationType
    {
        Go,             // 攻撃
        GoFieldBoss,
        GoBack,
        Reinforcement,  // 援軍
        Scout,          // 偵察
        Collection,     // 採集
        OnCollection = 50,    // 採集中(駐留)
        OnReinforcement,     // 援軍中(駐留)
        /// <summary>
        /// Follows OnReinforcement, so it is 52, not MarchType's Transport value of 6.
        /// </summary>
        Transport,      // 輸送

        RallyMarshal = 7,
        RallyPreparation = 53,
        RallyAttack = 8,
    }
}
