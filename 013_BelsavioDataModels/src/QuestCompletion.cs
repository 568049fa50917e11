/*
 * Defines the abstract root of the quest-completion condition family; it holds no record fields of
 * its own and links thirty concrete variant types together. Its static constructor registers the
 * base layout with TypeRepository along with the list of variant types, and each variant in this
 * document registers its own layout in its own static constructor. New turns a QuestCompletionType
 * value into an empty instance of the matching variant, which is then filled through the record
 * accessors. Repositories come in through the IDependent setters and are kept in protected fields,
 * so variants can look up master data when a relation property is read.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> クエスト条件を表現します。 </summary>
    public abstract class QuestCompletion : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region Constructor

        /// <summary>
        /// Runs once, before the type is first used, and records how the base is stored. The merged
        /// list below is what ties the variant types to this base in TypeRepository.
        /// </summary>
        static QuestCompletion()
        {
            var targetType = typeof(QuestCompletion);
            // Each variant shown in this document registers a valId equal to its 1-based position
            // in this list. For example, QuestCompletionBuildingGradeUp is first with valId 1 and
            // QuestCompletionCompleteExpeditionAbility is thirtieth with valId 30. A new variant
            // needs an entry here and a case in New, or New falls back to another class for it.
            IEnumerable<Type> mergedTypes = new[]
            {
                 typeof(QuestCompletionBuildingGradeUp),
                 typeof(QuestCompletionJoinAlliance),
                 typeof(QuestCompletionUpgradeResearch),
                 typeof(QuestCompletionUpgradeHero),
                 typeof(QuestCompletionEquipment),
                 typeof(QuestCompletionEnhancer),
                 typeof(QuestCompletionCreateSoldier),
                 typeof(QuestCompletionAttackFieldBoss),
                 typeof(QuestCompletionScout),
                 typeof(QuestCompletionAttackEmpire),
                 typeof(QuestCompletionCollection),
                 typeof(QuestCompletionUpgradeValiantSkill),
                 typeof(QuestCompletionUseConsumable),
                 typeof(QuestCompletionCraftEquipment),
                 typeof(QuestCompletionReadFirstSituation),
                 typeof(QuestCompletionReadValiantFriendshipPointStory),
                 typeof(QuestCompletionPower),
                 typeof(QuestCompletionRegisterPortableAccount),
                 typeof(QuestCompletionSoldierKillsAchievementByAttack),
                 typeof(QuestCompletionFieldBossKillsAchievement),
                 typeof(QuestCompletionSoldierKillsAchievementByDefense),
                 typeof(QuestCompletionAssortGalleryItem),
                 typeof(QuestCompletionAssortMultipleGalleryItem),
                 typeof(QuestCompletionAttackMultipleFieldBoss),
                 typeof(QuestCompletionVictoryMultipleFieldBoss),
                 typeof(QuestCompletionSoldierKillsAchievementByAttackAtLightMode),
                 typeof(QuestCompletionSoldierKillsAchievementByDefenseAtLightMode),
                 typeof(QuestCompletionDepartExpeditionDestination),
                 typeof(QuestCompletionDepartExpeditionAreaGroup),
                 typeof(QuestCompletionCompleteExpeditionAbility),
             };
            // Empty because the base carries no record fields; every stored field belongs to a
            // variant.
            var selfFields = new RecordFieldInfo[] {
                };
            var typeInfo = new MergedBaseTypeInfo(
                typeof(QuestCompletion),
                selfFields,
                1148747162,
                mergedTypes
                , null
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// With no fields, every index reaches the default branch and yields null. Variants list
        /// this interface again, so calls made through it on a variant reach the variant's own
        /// switch instead.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Same pattern for numbers: any index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Ignores every index and value, since the base has nothing to store.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Likewise a no-op for all indices.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                default:
                    {
                        break;
                    }
            }
        }


        #endregion

        #region New

        /// <summary>
        /// Maps a discriminator to a new, empty variant whose properties hold their type defaults.
        /// For example, New(QuestCompletionType.Collection) returns a QuestCompletionCollection
        /// with ResourceType null and ResourceValue 0. For the variants in this document, the
        /// result's Discriminator equals the value passed in.
        /// </summary>
        public static QuestCompletion New(QuestCompletionType disc)
        {
            switch (disc)
            {
                case QuestCompletionType.BuildingGradeUp: return new QuestCompletionBuildingGradeUp();
                case QuestCompletionType.JoinAlliance: return new QuestCompletionJoinAlliance();
                case QuestCompletionType.UpgradeResearch: return new QuestCompletionUpgradeResearch();
                case QuestCompletionType.UpgradeHero: return new QuestCompletionUpgradeHero();
                case QuestCompletionType.Equipment: return new QuestCompletionEquipment();
                case QuestCompletionType.Enhancer: return new QuestCompletionEnhancer();
                case QuestCompletionType.CreateSoldier: return new QuestCompletionCreateSoldier();
                case QuestCompletionType.AttackFieldBoss: return new QuestCompletionAttackFieldBoss();
                case QuestCompletionType.Scout: return new QuestCompletionScout();
                case QuestCompletionType.AttackEmpire: return new QuestCompletionAttackEmpire();
                case QuestCompletionType.Collection: return new QuestCompletionCollection();
                case QuestCompletionType.UpgradeValiantSkill: return new QuestCompletionUpgradeValiantSkill();
                case QuestCompletionType.UseConsumable: return new QuestCompletionUseConsumable();
                case QuestCompletionType.CraftEquipment: return new QuestCompletionCraftEquipment();
                case QuestCompletionType.ReadFirstSituation: return new QuestCompletionReadFirstSituation();
                case QuestCompletionType.ReadValiantFriendshipPointStory: return new QuestCompletionReadValiantFriendshipPointStory();
                case QuestCompletionType.Power: return new QuestCompletionPower();
                case QuestCompletionType.RegisterPortableAccount: return new QuestCompletionRegisterPortableAccount();
                case QuestCompletionType.SoldierKillsAchievementByAttack: return new QuestCompletionSoldierKillsAchievementByAttack();
                case QuestCompletionType.FieldBossKillsAchievement: return new QuestCompletionFieldBossKillsAchievement();
                case QuestCompletionType.SoldierKillsAchievementByDefense: return new QuestCompletionSoldierKillsAchievementByDefense();
                case QuestCompletionType.AssortGalleryItem: return new QuestCompletionAssortGalleryItem();
                case QuestCompletionType.AssortMultipleGalleryItem: return new QuestCompletionAssortMultipleGalleryItem();
                case QuestCompletionType.AttackMultipleFieldBoss: return new QuestCompletionAttackMultipleFieldBoss();
                case QuestCompletionType.VictoryMultipleFieldBoss: return new QuestCompletionVictoryMultipleFieldBoss();
                case QuestCompletionType.SoldierKillsAchievementByAttackAtLightMode: return new QuestCompletionSoldierKillsAchievementByAttackAtLightMode();
                case QuestCompletionType.SoldierKillsAchievementByDefenseAtLightMode: return new QuestCompletionSoldierKillsAchievementByDefenseAtLightMode();
                case QuestCompletionType.DepartExpeditionDestination: return new QuestCompletionDepartExpeditionDestination();
                case QuestCompletionType.DepartExpeditionAreaGroup: return new QuestCompletionDepartExpeditionAreaGroup();
                case QuestCompletionType.CompleteExpeditionAbility: return new QuestCompletionCompleteExpeditionAbility();

                // Any value without a case yields a QuestCompletionBuildingGradeUp, so New never
                // returns null and never throws for an unrecognised value.
                default: return new QuestCompletionBuildingGradeUp();
            }
        }

        #endregion

        #region Discriminator (metadata)

        /// <summary>
        /// Each variant in this document overrides this with its own member; the base returns the
        /// enum's zero value.
        /// </summary>
        public virtual QuestCompletionType Discriminator => default(QuestCompletionType);

        #endregion

        #region Dependent

        /// <summary>
        /// Stores the sync repository in the protected _inventories field, where derived classes
        /// can reach it.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) => this._inventories = repository;

        /// <summary>
        /// Read by the variants' relation properties. It is null until a master repository has been
        /// set, so those properties throw NullReferenceException if read before that.
        /// </summary>
        protected MasterRepository MasterRepository => this._masters;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => this._masters = repository;

        #endregion

        #region Field

        /// <summary>
        /// Assigned only through the IDependent&lt;SyncRepository&gt; setter; null after
        /// construction.
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// Written by the base setter or by a variant's re-implemented setter; both write this same
        /// field.
        /// </summary>
        protected MasterRepository _masters;

        #endregion
    }
}
