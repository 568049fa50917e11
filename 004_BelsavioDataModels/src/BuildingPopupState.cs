namespace Belsavio.DataModels
{
    /// <summary>
    /// Codes 0 to 9, not flags.
    /// </summary>
    public enum BuildingPopupState
    {
        /// <summary>なし</summary>
        None = 0x00,
        /// <summary>敵出現警戒アイコン</summary>
        AlertEnemyMarch = 0x01,
        /// <summary>負傷ヒーロー回復可能</summary>
        CanHealing = 0x02,
        /// <summary>研究開始可能</summary>
        NotResearching = 0x03,
        /// <summary>【クラフト依頼】武器/防具の研究に成功した（完成品受け取り可）</summary>
        CanAcquireCraftedEquipment = 0x04,
        /// <summary>修復開始可能</summary>
        CanRepairing = 0x05,
        /// <summary>
        /// Light-mode forms of the healing and repairing states.
        /// </summary>
        CanHealingLightMode = 0x06,
        CanRepairingLightMode = 0x07,
        /// <summary>Expedition reports to read, and a stronghold evolution to take.</summary>
        Expedition = 0x08,
        StrongholdEvolution = 0x09,
    }
}
