/*
 * Defines two level-table records that generic loaders read and write by field position through
 * IRecordAccessor and IRecordNumberAccessor. The static constructors register each type's field
 * names, positions and a parameterless factory with TypeRepository. Those positions must match the
 * switch cases in Get, Set, GetNumber and SetNumber. Both types implement ILevelIndex, so arrays
 * of them work with GetLevelIndex and GetRequiredExp; the friendship record serves RequiredPoint
 * as RequiredExp. SetRepository stores the repository and forwards it to the nested ability data,
 * so it has to run after those fields are filled.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ヴァリアントレア度レベルマスター
    /// </summary>
    [DataInfo("valiant_level")]
    public class ValiantLevelMaster :
        ILevelIndex,
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<MasterRepository>
    {
        /// <summary>
        /// 必要経験値
        /// </summary>
        [DataField("required_exp", nullable = true)]
        public long? RequiredExp { get; set; }

        /// <summary>
        /// 習得技能ポイント
        /// </summary>
        [DataField("skill_points")]
        public IndexedValue[] SkillPoints { get; set; }

        /// <summary>
        /// 強化内容（技能追加含む）
        /// </summary>
        [DataField("abilities")]
        public AbilityIndexedValue[] Abilities { get; set; }

        /// <summary>
        /// 闇の水晶獲得ポテンシャル
        /// </summary>
        [DataField("dark_crystal_potential")]
        public int DarkCrystalPotential { get; set; }

        /// <summary>
        /// Used by the factory lambda registered in the static constructor. Fields stay at their
        /// defaults: RequiredExp null, both arrays null, DarkCrystalPotential 0.
        /// </summary>
        public ValiantLevelMaster() { }

        /// <summary>
        /// Keeps the passed arrays by reference, so later changes the caller makes to them show
        /// through this record.
        /// </summary>
        public ValiantLevelMaster(
            long? requiredExp,
            IndexedValue[] skillPoints,
            AbilityIndexedValue[] abilities,
            int darkCrystalPotential)
        {
            RequiredExp = requiredExp;
            SkillPoints = skillPoints;
            Abilities = abilities;
            DarkCrystalPotential = darkCrystalPotential;
        }

        /// <summary>
        /// マスターLIVE用リポジトリ
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// <see cref="TypeInfo"/> のキャッシュ用静的コンストラクタ
        /// </summary>
        static ValiantLevelMaster()
        {
            // Positions 0 to 3 here are the same indices the accessor switches use. Reordering or
            // inserting a field in one place but not the other sends values to the wrong property.
            TypeRepository.Register(typeof(ValiantLevelMaster), new ComplexTypeInfo(typeof(ValiantLevelMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(long?), "required_exp", 0, true),
                    new RecordFieldInfo(typeof(IndexedValue[]), "skill_points", 1, false),
                    new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 2, false),
                    new RecordFieldInfo(typeof(int), "dark_crystal_potential", 3, true),
                },
            -1817138541, () => new ValiantLevelMaster(), null));
        }

        /// <summary>
        /// インデックスと値を指定して、フィールドの値を取得します。
        /// </summary>
        /// <param name="index"> 取得対象のフィールドのインデックス </param>
        /// <returns> 指定したフィールドの値、指定された <paramref name="index"/> が不正な場合は
        /// <c>null</c> </returns>
        object IRecordAccessor.Get(int index)
        {
            // Index 0 returns null when RequiredExp has no value, so a caller cannot tell that
            // case apart from an out-of-range index.
            switch (index)
            {
                case 0: return RequiredExp;
                case 1: return SkillPoints;
                case 2: return Abilities;
                case 3: return DarkCrystalPotential;
            }
            return null;
        }

        /// <summary>
        /// インデックスと値を指定して、数値フィールドの値を取得します。
        /// </summary>
        /// <param name="index"> 取得対象のフィールドのインデックス </param>
        /// <returns> 指定したフィールドの値、指定された <paramref name="index"/> が不正もしくはフィールドが数値
        /// でない場合は <c>null</c> </returns>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Only the two scalar fields are numeric. Indices 1 and 2, which hold arrays, and any
            // unknown index give default(Number).
            switch (index)
            {
                case 0: return (Number)RequiredExp;
                case 3: return (Number)DarkCrystalPotential;
            }
            return default(Number);
        }

        /// <summary>
        /// インデックスと値を指定して、フィールドに値を設定します。型が合わない場合は例外を発生します。
        /// </summary>
        /// <param name="index"> 設定対象のフィールドのインデックス </param>
        /// <param name="value"> 設定する値 </param>
        void IRecordAccessor.Set(int index, object value)
        {
            // The casts unbox, so a boxed value of another type, such as a long for index 3,
            // throws InvalidCastException. A null at index 0 clears RequiredExp. Unknown indices
            // are ignored without error.
            switch (index)
            {
                case 0: RequiredExp = (long?)value; break;
                case 1: SkillPoints = (IndexedValue[])value; break;
                case 2: Abilities = (AbilityIndexedValue[])value; break;
                case 3: DarkCrystalPotential = (int)value; break;
            }
        }

        /// <summary>
        /// インデックスと値を指定して、数値フィールドに値を設定します。型が合わない場合は例外を発生します。
        /// </summary>
        /// <param name="index"> 設定対象のフィールドのインデックス </param>
        /// <param name="value"> 設定する値 </param>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // The conversions from Number are the ones Number defines. Indices other than 0 and 3
            // leave the record unchanged.
            switch (index)
            {
                case 0: RequiredExp = (long?)value; break;
                case 3: DarkCrystalPotential = (int)value; break;
            }
        }

        /// <summary>
        /// Stays null until SetRepository has run.
        /// </summary>
        MasterRepository MasterRepository => _masters;

        /// <summary>
        /// If Abilities is replaced after this call, for example through Set index 2, the new array
        /// never receives the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The call goes through an extension on the array and is skipped when no abilities
            // were loaded.
            if (Abilities != null) Abilities.SetRepository(repository);
        }
    }


    /// <summary>
    /// ヴァリアントフレンドシップ絆ポイント報酬マスター
    /// </summary>
    [DataInfo("valiant_friendship_point_level")]
    public class ValiantFriendshipPointLevelMaster :
        ILevelIndex,
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<MasterRepository>
    {
        /// <summary>
        /// 必要絆ポイント
        /// </summary>
        public long? RequiredExp => RequiredPoint;

        /// <summary>
        /// テンプレート技能効果量増加技能を取得する
        /// </summary>
        public IEnumerable<AbilityIndexedValue> GetValiantTemplateAbilities() => ValiantTemplateAbility?.Abilities;

        /// <summary>
        /// ヴァリアントユニーク技能効果量増加技能を取得する
        /// </summary>
        public IEnumerable<AbilityIndexedValue> GetValiantAbilities() => ValiantAbility?.Abilities;

        /// <summary>
        /// 効果量増加技能(テンプレ)を持つかどうか
        /// </summary>
        public bool HasTemplateAbility => ValiantTemplateAbility != null;

        /// <summary>
        /// 報酬のヴァリアント技能テンプレ技能名
        /// </summary>
        public string TemplateAbilityName => ValiantTemplateAbility?.Name;

        /// <summary>
        /// 報酬のヴァリアント技能テンプレ技能説明文
        /// </summary>
        public string TemplateAbilityDescription => ValiantTemplateAbility?.Description;

        /// <summary>
        /// 開放に必要なヴァリアント絆ポイント
        /// </summary>
        [DataField("required_point", nullable = true)]
        public long? RequiredPoint { get; set; }

        /// <summary>
        /// 報酬のヴァリアントテンプレ技能
        /// </summary>
        [DataField("ability")]
        public ValiantTemplateAbility ValiantTemplateAbility { get; set; }

        /// <summary>
        /// 報酬のヴァリアントユニーク技能
        /// </summary>
        [DataField("valiant_ability")]
        public ValiantAbility ValiantAbility { get; set; }

        /// <summary>
        /// 取得ボイスIDリスト
        /// </summary>
        [DataField("attained_voices")]
        public string[] AttainedVoices { get; set; }

        /// <summary>
        /// 必要な界限
        /// </summary>
        [DataField("required_grade")]
        public int RequiredGrade { get; set; }

        /// <summary>
        /// Factory target for the registered type. RequiredPoint starts null, so RequiredExp also
        /// reads null until a value is loaded.
        /// </summary>
        public ValiantFriendshipPointLevelMaster() { }

        /// <summary>
        /// Arrays and ability objects are stored by reference, as passed.
        /// </summary>
        public ValiantFriendshipPointLevelMaster(
            long? requiredPoint,
            ValiantTemplateAbility valiantTemplateAbility,
            ValiantAbility valiantAbility,
            string[] attainedVoices,
            int requiredGrade)
        {
            RequiredPoint = requiredPoint;
            ValiantTemplateAbility = valiantTemplateAbility;
            ValiantAbility = valiantAbility;
            AttainedVoices = attainedVoices;
            RequiredGrade = requiredGrade;
        }

        /// <summary>
        /// マスターLIVE用リポジトリ
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// <see cref="TypeInfo"/> のキャッシュ用静的コンストラクタ
        /// </summary>
        static ValiantFriendshipPointLevelMaster()
        {
            // The key "ability" maps to ValiantTemplateAbility and "valiant_ability" to
            // ValiantAbility. Positions 0 to 4 must stay aligned with the accessor switches below.
            TypeRepository.Register(typeof(ValiantFriendshipPointLevelMaster), new ComplexTypeInfo(typeof(ValiantFriendshipPointLevelMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(long?), "required_point", 0, true),
                    new RecordFieldInfo(typeof(ValiantTemplateAbility), "ability", 1, false),
                    new RecordFieldInfo(typeof(ValiantAbility), "valiant_ability", 2, false),
                    new RecordFieldInfo(typeof(string[]), "attained_voices", 3, false),
                    new RecordFieldInfo(typeof(int), "required_grade", 4, true),
                },
                56733850,
                () => new ValiantFriendshipPointLevelMaster(),
                null));
        }

        /// <summary>
        /// インデックスと値を指定して、フィールドの値を取得します。
        /// </summary>
        /// <param name="index"> 取得対象のフィールドのインデックス </param>
        /// <returns> 指定したフィールドの値、指定された <paramref name="index"/> が不正な場合は
        /// <c>null</c> </returns>
        object IRecordAccessor.Get(int index)
        {
            // RequiredExp is not a separate field. It reads RequiredPoint, so index 0 serves both
            // names.
            switch (index)
            {
                case 0: return RequiredPoint;
                case 1: return ValiantTemplateAbility;
                case 2: return ValiantAbility;
                case 3: return AttainedVoices;
                case 4: return RequiredGrade;
            }
            return null;
        }

        /// <summary>
        /// インデックスと値を指定して、数値フィールドの値を取得します。
        /// </summary>
        /// <param name="index"> 取得対象のフィールドのインデックス </param>
        /// <returns> 指定したフィールドの値、指定された <paramref name="index"/> が不正もしくはフィールドが数値
        /// でない場合は <c>null</c> </returns>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Only RequiredPoint and RequiredGrade are numeric. The ability objects, the voice
            // list and unknown indices give default(Number).
            switch (index)
            {
                case 0: return (Number)RequiredPoint;
                case 4: return (Number)RequiredGrade;
            }
            return default(Number);
        }

        /// <summary>
        /// インデックスと値を指定して、フィールドに値を設定します。型が合わない場合は例外を発生します。
        /// </summary>
        /// <param name="index"> 設定対象のフィールドのインデックス </param>
        /// <param name="value"> 設定する値 </param>
        void IRecordAccessor.Set(int index, object value)
        {
            // Setting index 0 also changes the RequiredExp seen by GetLevelIndex, so this record's
            // place in a level lookup moves with it. Wrong boxed types throw InvalidCastException,
            // and unknown indices are ignored.
            switch (index)
            {
                case 0: RequiredPoint = (long?)value; break;
                case 1: ValiantTemplateAbility = (ValiantTemplateAbility)value; break;
                case 2: ValiantAbility = (ValiantAbility)value; break;
                case 3: AttainedVoices = (string[])value; break;
                case 4: RequiredGrade = (int)value; break;
            }
        }

        /// <summary>
        /// インデックスと値を指定して、数値フィールドに値を設定します。型が合わない場合は例外を発生します。
        /// </summary>
        /// <param name="index"> 設定対象のフィールドのインデックス </param>
        /// <param name="value"> 設定する値 </param>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // Indices other than 0 and 4 are ignored, and the conversions from Number are the ones
            // Number defines.
            switch (index)
            {
                case 0: RequiredPoint = (long?)value; break;
                case 4: RequiredGrade = (int)value; break;
            }
        }

        /// <summary>
        /// Null until SetRepository is called.
        /// </summary>
        MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Must run after the ability fields are loaded. Abilities assigned later through Set do
        /// not receive the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The cast to object makes the call go through an extension method on object. Null
            // abilities are skipped, so a level with no template reward is fine.
            if (ValiantTemplateAbility != null) ((object)ValiantTemplateAbility).SetRepository(repository);
            // Same forwarding for the unique ability, also skipped when absent.
            if (ValiantAbility != null) ((object)ValiantAbility).SetRepository(repository);
        }
    }
}
