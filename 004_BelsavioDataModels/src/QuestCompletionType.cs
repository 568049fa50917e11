/*
 * Conditions that complete a quest, numbered 1 to 21 without gaps, each with a Japanese note
 * naming the action. Zero is not assigned, so a field left at default(QuestCompletionType) matches
 * no condition. The last three members count achievements. Soldier kills are split into attack
 * (19) and defense (21), with field boss kills (20) between them, so the attack and defense
 * variants are not adjacent.
 */
namespace Belsavio.DataModels
{
    public enum QuestCompletionType
    {
        BuildingGradeUp                      = 1,  // 建造物のレベルアップ
        JoinAlliance                         = 2,  // 同盟への加入
        UpgradeResearch                      = 3,  // リサーチ研究
        UpgradeHero                          = 4,  // 武将のレベルアップ
        Equipment                            = 5,  // 装備の装着
        Enhancer                             = 6,  // エンハンサーの適用
        CreateSoldier                        = 7,  // 兵の生産
        AttackFieldBoss                      = 8,  // ユニークボス攻撃
        Scout                                = 9,  // 攻略情報偵察
        AttackEmpire                         = 10, // プレイヤーの都市を攻撃
        Collection                           = 11, // 資源の採集
        UpgradeValiantSkill                  = 12, // 武将スキルの強化
        UseConsumable                        = 13, // 消費アイテムの使用
        CraftEquipment                       = 14, // 装備の製作
        ReadFirstSituation                   = 15, // 初期情勢を読む
        ReadValiantFriendshipPointStory      = 16, // 信頼値話を読む
        Power                                = 17, // 戦闘力
        RegisterPortableAccount              = 18, // モバイルアカウントの認証
        SoldierKillsAchievementByAttack      = 19, // 討兵数(攻撃時)
        FieldBossKillsAchievement            = 20, // 討伐ボス数
        SoldierKillsAchievementByDefense     = 21, // 討兵数(防衛時)
    }
}
