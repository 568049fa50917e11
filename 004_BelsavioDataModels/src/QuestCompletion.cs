/*
 * Defines the abstract base for quest completion conditions, with each concrete subclass carrying
 * the fields of one kind of condition. New(disc) maps a QuestCompletionType value to an empty
 * instance of the matching subclass. The static constructor registers the base with TypeRepository
 * together with the list of subclass types. The base has no record fields of its own, so its
 * accessor reads and writes nothing. Both repositories sit in protected fields that subclasses
 * inherit, and each stays null until its SetRepository is called.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// クエストの達成過程を保持するステータスコンテナクラス
    /// </summary>
    public abstract class QuestCompletion: IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// Returns 0 unless a subclass overrides it.
        /// </summary>
        public virtual QuestCompletionType Discriminator { get { return 0; } }
        public QuestCompletion()
        {
        }
        /// <summary>
        /// Copies nothing, so the new instance starts with both repositories null.
        /// </summary>
        public QuestCompletion(QuestCompletion x)
        {
        }

#pragma warning disable 1591
        /// <summary>
        /// 無記名型生成メソッド
        /// </summary>
        public static QuestCompletion New(QuestCompletionType disc)
        {
            // Each case returns a fresh, empty instance whose fields are filled later, for example
            // through IRecordAccessor.Set. A new subclass needs a case here and an entry in the
            // type list of the static constructor, or the factory will not produce it.
            switch (disc)
            {
                case QuestCompletionType.BuildingGradeUp:
                    return new QuestCompletionBuildingGradeUp();
                case QuestCompletionType.JoinAlliance:
                    return new QuestCompletionJoinAlliance();
                case QuestCompletionType.UpgradeResearch:
                    return new QuestCompletionUpgradeResearch();
                case QuestCompletionType.UpgradeHero:
                    return new QuestCompletionUpgradeHero();
                case QuestCompletionType.Equipment:
                    return new QuestCompletionEquipment();
                case QuestCompletionType.Enhancer:
                    return new QuestCompletionEnhancer();
                case QuestCompletionType.CreateSoldier:
                    return new QuestCompletionCreateSoldier();
                case QuestCompletionType.AttackFieldBoss:
                    return new QuestCompletionAttackFieldBoss();
                case QuestCompletionType.Scout:
                    return new QuestCompletionScout();
                case QuestCompletionType.AttackEmpire:
                    return new QuestCompletionAttackEmpire();
                case QuestCompletionType.Collection:
                    return new QuestCompletionCollection();
                case QuestCompletionType.UpgradeValiantSkill:
                    return new QuestCompletionUpgradeValiantSkill();
                case QuestCompletionType.UseConsumable:
                    return new QuestCompletionUseConsumable();
                case QuestCompletionType.CraftEquipment:
                    return new QuestCompletionCraftEquipment();
                case QuestCompletionType.ReadFirstSituation:
                    return new QuestCompletionReadFirstSituation();
                case QuestCompletionType.ReadValiantFriendshipPointStory:
                    return new QuestCompletionReadValiantFriendshipPointStory();
                case QuestCompletionType.Power:
                    return new QuestCompletionPower();
                case QuestCompletionType.RegisterPortableAccount:
                    return new QuestCompletionRegisterPortableAccount();
                case QuestCompletionType.SoldierKillsAchievementByAttack:
                    return new QuestCompletionSoldierKillsAchievementByAttack();
                case QuestCompletionType.FieldBossKillsAchievement:
                    return new QuestCompletionFieldBossKillsAchievement();
                case QuestCompletionType.SoldierKillsAchievementByDefense:
                    return new QuestCompletionSoldierKillsAchievementByDefense();
                // Any value without a case falls back to QuestCompletionBuildingGradeUp instead of
                // throwing, so an unrecognised discriminator silently becomes that type.
                default:
                    return new QuestCompletionBuildingGradeUp();
            }
        }
        static QuestCompletion()
        {
            System.Type type = typeof(QuestCompletion);
            // The child type list has 21 entries, one for each factory case above. The field array
            // is empty because the base holds no record fields.
            TypeRepository.Register(type, 
              new GeneratedCommon.Reflection.MergedBaseTypeInfo(typeof(QuestCompletion),
                new GeneratedCommon.Reflection.RecordFieldInfo[]{}, 
                96297100, 
                new System.Type[]{
                  typeof(QuestCompletionBuildingGradeUp),typeof(QuestCompletionJoinAlliance),typeof(QuestCompletionUpgradeResearch),typeof(QuestCompletionUpgradeHero),typeof(QuestCompletionEquipment),typeof(QuestCompletionEnhancer),typeof(QuestCompletionCreateSoldier),typeof(QuestCompletionAttackFieldBoss),typeof(QuestCompletionScout),typeof(QuestCompletionAttackEmpire),typeof(QuestCompletionCollection),typeof(QuestCompletionUpgradeValiantSkill),typeof(QuestCompletionUseConsumable),typeof(QuestCompletionCraftEquipment),typeof(QuestCompletionReadFirstSituation),typeof(QuestCompletionReadValiantFriendshipPointStory),typeof(QuestCompletionPower),typeof(QuestCompletionRegisterPortableAccount),typeof(QuestCompletionSoldierKillsAchievementByAttack),typeof(QuestCompletionFieldBossKillsAchievement),typeof(QuestCompletionSoldierKillsAchievementByDefense)}, 
                null));
        }
        /// <summary>
        /// Returns null because an abstract class cannot be instantiated; concrete objects come
        /// from New(disc).
        /// </summary>
        private static QuestCompletion New() => null;
#region Accessor
        /// <summary>
        /// With no fields, every index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default:
                    return null;
            }
        }
        /// <summary>
        /// Has no cases, so every write is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            }
        }
#endregion // Accessor
        /// <summary>
        /// The two explicit implementations let one object receive each repository separately, and
        /// the order of the two calls makes no difference.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
