namespace Belsavio.DataModels
{
    /// <summary>
    /// 荒野のボス攻撃のマーチ到達結果を表します。
    /// </summary>
    public interface IMarchArrivalResultAttackFieldBoss
    {
        /// <summary>
        /// 攻撃した荒野のボスのマスターを識別するオブジェクトを返します。
        /// </summary>
        FieldBossMaster FieldBossMaster
        {
            // Identifies which field boss master the march struck.
            get;
        }

        /// <summary>
        /// 攻撃時の、荒野のボスとのダメージの与え合いを返します。
        /// </summary>
        LifeDamage[] LifeDamages
        {
            // Damage traded both ways during the attack, as an ordered array.
            get;
        }
    }
}
