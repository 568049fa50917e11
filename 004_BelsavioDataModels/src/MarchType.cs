/*
 * Kinds of action a march performs at its destination, numbered 0 to 8 in declaration order. These
 * match OperationType's numbers except Transport, which is 6 here and 52 there.
 */
namespace Belsavio.DataModels
{
    // 移動ルートを用いて到着地にて行われる行動の種類
    public enum MarchType
    {
        Go,             // 攻撃
        GoFieldBoss,
        GoBack,
        Reinforcement,  // 援軍
        Scout,          // 偵察
        Collection,     // 採集
        Transport,      // 輸送

        RallyMarshal,
        RallyAttack,
    }
}
