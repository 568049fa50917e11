namespace Belsavio.DataModels
{
    /// <summary>
    /// CityNPC出現条件タイプ
    /// </summary>
    public enum CityNpcConditionType
    {
        /// <summary>
        /// 要塞レベル
        /// </summary>
        Stronghold = 1,
        
        /// <summary>
        /// メール受信状態
        /// </summary>
        NpcMessage = 2,
        
        /// <summary>
        /// 世界情勢
        /// </summary>
        WorldAbility = 3,
        
        /// <summary>
        /// 特定英雄スキル保有
        /// </summary>
        ValiantTemplate = 4,
    }
}
