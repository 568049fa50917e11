/*
 * Turns game data such as enums, tasks, reward plans, users, alliances, map destinations, time
 * spans and large numbers into display text. Most methods switch on a value or a Discriminator and
 * return a localized string from ScriptLocalization, sometimes passed through string.Format with
 * names, grades or counts. The larger formatters reuse the smaller ones: Job formatting calls the
 * march, equipment, soldier-type and destination formatters, and user, alliance and destination
 * names share the bracketed alliance-tag format. Unrecognized enum values mostly fall back to the
 * shared "???" text or to an empty string, while a few methods throw ArgumentException instead.
 * Apart from the unit multipliers and the fallback text, the class keeps no state between calls,
 * so the methods can be called in any order.
 */
using I2.Loc;
using Belsavio.DataModels;
using WelneLio;
using System.Linq;

namespace Belsavio
{
    /// <summary>
    /// 用語に関連する拡張メソッドを集めたクラスです。
    /// </summary>
    public static class TermExtensions
    {
        /// <summary>
        /// Kilo倍率
        /// </summary>
        private const float Kilo = 1000.0f;

        /// <summary>
        /// Mega倍率
        /// </summary>
        private const float Mega = Kilo * Kilo;

        /// <summary>
        /// Giga倍率
        /// </summary>
        private const float Giga = Mega * Kilo;

        /// <summary>
        /// 不明を表す文言
        /// </summary>
        private static string UnKnown = "???";

        /// <summary>
        /// 部隊総数を表す文言
        /// </summary>
        public static string TotalSoldiers { get { return ScriptLocalization.TermDefinition_Common.TotalSoldierCount; } }

        /// <summary>
        /// 歩兵、騎兵の部隊総数を表す
        /// </summary>
        public static string TotalSoldiersPower { get { return ScriptLocalization.TermDefinition_TermExtensions.SoldierPower; } }

        /// <summary>
        /// 増援部隊を表す文言
        /// </summary>
        public static string ReinforcementSoldiers { get { return ScriptLocalization.TermDefinition_TermExtensions.ReinforcementSoldiersCount; } }

        /// <summary>
        /// 増援隊数を表す文言
        /// </summary>
        public static string ReinforcementSlot { get { return ScriptLocalization.TermDefinition_TermExtensions.ReinforcementSquadCount; } }

        /// <summary>
        /// 負傷兵を表す文言
        /// </summary>
        public static string WoundedSoldiers { get { return ScriptLocalization.TermDefinition_Common.InjuredTroopCount; } }

        /// <summary>
        /// 能力の分類を文字列化する
        /// </summary>
        /// <param name="category">能力の分類</param>
        /// <returns>文字列化した能力の分類</returns>
        public static string Format(this AbilityDisplayCategory category)
        {
            // Each of the four known categories maps to its localized label. Any other value, such
            // as an integer cast to the enum, returns the shared "???" text instead of throwing.
            switch (category)
            {
                case AbilityDisplayCategory.Economy:
                    return ScriptLocalization.TermDefinition.AbilityDisplayCategory_Economy;
                case AbilityDisplayCategory.Battle:
                    return ScriptLocalization.TermDefinition.AbilityDisplayCategory_Battle;
                case AbilityDisplayCategory.Other:
                    return ScriptLocalization.TermDefinition.AbilityDisplayCategory_Other;
                case AbilityDisplayCategory.Valiant:
                    return ScriptLocalization.TermDefinition.AbilityDisplayCategory_Valiant;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// パラメータコードを文字列化する
        /// </summary>
        /// <param name="code">パラメータコード</param>
        /// <returns>文字列化したパラメータコード</returns>
        public static string Format(this ParameterCode code)
        {
            // A resource code is named by the bare resource label through Format(ResourceType).
            // Every other code is handed to FormatCurrent, so for non-resource codes Format and
            // FormatCurrent return exactly the same text.
            if (code.IsResource)
            {
                return Format(code.ResourceType);
            }

            return FormatCurrent(code);
        }

        /// <summary>
        /// パラメータコードにおける現状データ名称を文字列化する
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>文字列化した現状名称</returns>
        public static string FormatCurrent(this ParameterCode code)
        {
            // Unlike Format, a resource code here goes through FormatCurrent(ResourceType), which
            // puts the resource label inside the owned-count pattern instead of returning the bare
            // label.
            if (code.IsResource)
            {
                return FormatCurrent(code.ResourceType);
            }

            // A code with no current-value part has nothing to name, so it returns an empty string
            // before Status or any of the index properties are read.
            if (!code.HasCurrent)
            {
                return string.Empty;
            }

            // A Free-status code is named only by its FreePointIndex. The ConstantIncrementIndex
            // and PartyPointIndex branches below are reached only when Status is not Free.
            if (code.Status == ValiantStatus.Free)
            {
                switch (code.FreePointIndex)
                {
                    case FreePointIndex.Money:
                        return ScriptLocalization.TermDefinition_Common.Gold;
                    case FreePointIndex.GuildScore:
                        return ScriptLocalization.TermDefinition_TermExtensions.AlliancePoint;
                    case FreePointIndex.DarkCrystal:
                        return ScriptLocalization.TermDefinition_TermExtensions.DarkCrystal;
                    case FreePointIndex.CommonMedal:
                        return ScriptLocalization.TermDefinition_TermExtensions.CommonMedal;
                    case FreePointIndex.RareMedal:
                        return ScriptLocalization.TermDefinition_TermExtensions.RareMedal;
                    case FreePointIndex.SuperRareMedal:
                        return ScriptLocalization.TermDefinition_TermExtensions.SuperRareMedal;
                    case FreePointIndex.VipPoint:
                        return ScriptLocalization.TermDefinition_TermExtensions.VipPoint;
                    // An index missing from this list yields an empty string, not the "???"
                    // fallback that the enum formatters use.
                    default:
                        return string.Empty;
                }
            }

            // HasValue decides which index describes the code. When it is true,
            // ConstantIncrementIndex is checked; when it is false, PartyPointIndex is checked. An
            // index that matches neither switch falls through to the empty string at the end.
            if (code.HasValue)
            {
                switch (code.ConstantIncrementIndex)
                {
                    case ConstantIncrementIndex.DeathRate:
                        return ScriptLocalization.TermDefinition_TermExtensions.Aura;
                    case ConstantIncrementIndex.MaxLife:
                        return ScriptLocalization.TermDefinition_TermExtensions.Life;
                }
            }
            else
            {
                switch (code.PartyPointIndex)
                {
                    case PartyPointIndex.Exp:
                        // Exp is returned as a fixed literal and is not looked up through
                        // ScriptLocalization, so it reads the same in every language.
                        return "Exp";
                    case PartyPointIndex.FriendshipPoint:
                        return ScriptLocalization.TermDefinition_Common.Friendship;
                }
            }

            // This is the shared fallback for non-free codes whose index matched no case in either
            // switch.
            return string.Empty;
        }

        /// <summary>
        /// リソースタイプを文字列化する
        /// </summary>
        /// <param name="type">リソースタイプ</param>
        /// <returns>文字列化したリソースタイプ</returns>
        public static string Format(this ResourceType type)
        {
            // Five resource types have labels and any other gives "???". This method is also the
            // name source for FormatCurrent, FormatHourlyIncrement and FormatHourlyDecrement, so
            // an unknown type shows up inside those patterns as "???" as well.
            switch (type)
            {
                case ResourceType.Coin:
                    return ScriptLocalization.TermDefinition_TermExtensions.Coin;
                case ResourceType.Food:
                    return ScriptLocalization.TermDefinition_TermExtensions.Food;
                case ResourceType.Ore:
                    return ScriptLocalization.TermDefinition_TermExtensions.Ore;
                case ResourceType.Stone:
                    return ScriptLocalization.TermDefinition_TermExtensions.Stone;
                case ResourceType.Wood:
                    return ScriptLocalization.TermDefinition_TermExtensions.Wood;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// リソースタイプにおける現状データ名称を文字列化する
        /// </summary>
        /// <param name="type">リソースタイプ</param>
        /// <returns>文字列化した現状名称</returns>
        public static string FormatCurrent(this ResourceType type)
        {
            // The resource label is inserted into the localized owned-count pattern as its single
            // argument. The pattern itself decides the wording and where the label goes.
            return string.Format(ScriptLocalization.TermDefinition_TermExtensions.OwnedCountFormat, Format(type));
        }

        /// <summary>
        /// リソースタイプにおける時間毎の増加量を文字列化する
        /// </summary>
        /// <param name="type">リソースタイプ</param>
        /// <returns>文字列化した現状名称</returns>
        public static string FormatHourlyIncrement(this ResourceType type)
        {
            // This has the same shape as FormatCurrent but uses the production pattern, which
            // gives the label for a resource's hourly gain.
            return string.Format(ScriptLocalization.TermDefinition_TermExtensions.ProduceFormat, Format(type));
        }

        /// <summary>
        /// リソースタイプにおける時間毎の減少量を文字列化する
        /// </summary>
        /// <param name="type">リソースタイプ</param>
        /// <returns>文字列化した現状名称</returns>
        public static string FormatHourlyDecrement(this ResourceType type)
        {
            // This has the same shape again but uses the consumption pattern, which gives the
            // label for a resource's hourly loss.
            return string.Format(ScriptLocalization.TermDefinition_TermExtensions.ConsumeFormat, Format(type));
        }

        /// <summary>
        /// 時間あたりの量を文字列化する
        /// </summary>
        /// <param name="value">時間あたりの量</param>
        /// <returns>文字列化した時間あたりの量</returns>
        public static string FormatHourlyDecrementValue(this long value)
        {
            // The number is formatted with ToSeparateString before it goes into the per-hour
            // pattern. The sign is not checked, so any long, including zero or a negative value,
            // is passed through as it is.
            return string.Format(ScriptLocalization.TermDefinition_TermExtensions.PerHourFormat, value.ToSeparateString());
        }

        /// <summary>
        /// 能力表示情報を文字列化する
        /// </summary>
        /// <param name="ability">コード</param>
        /// <returns>文字列化した能力表示情報</returns>
        public static string Format(this AbilityDisplay ability)
        {
            // For two ability codes, Value is not shown as a number. It is converted by GetAbility
            // into a WatchtowerAbility or ScoutAbility flag set and described in prose. Every
            // other ability shows its name and its formatted value.
            AbilityCode code = ability.Master.Code;
            
            if (code == AbilityCode.Watchtower_Max)
            {
                // WatchtowerExtensions.GetAbility maps the numeric Value to flags. GetDescription
                // then reports only the first flag found in its fixed check order.
                return GetDescription(WatchtowerExtensions.GetAbility(ability.Value));
            }

            if (code == AbilityCode.Scout_Max)
            {
                // The scout path works the same way as the watchtower path, but uses
                // ScoutAbilityExtensions and the eight-flag scout description.
                return GetDescription(ScoutAbilityExtensions.GetAbility(ability.Value));
            }

            // In the default display, the name and the preformatted value are joined by a single
            // space.
            return ability.Name + " " + ability.FormattedValue;
        }

        /// <summary>
        /// 報告書の能力詳細を取得する
        /// </summary>
        /// <param name="ability">能力</param>
        /// <returns>報告書の能力詳細</returns>
        public static string GetDescription(this WatchtowerAbility ability)
        {
            // Flags are tested in a fixed order: enemy detail, hero presence, enemy quantity, name
            // and position, remaining time, then alert. The first flag present decides the text,
            // so a value with several flags set is described by the earliest one only. Reordering
            // these checks changes which description wins.
            if (WatchtowerExtensions.HasFlag(ability, WatchtowerAbility.ShowEnemyDetail))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellAttackingEnemySoldiersCompositionAndHeroLevel;
            }

            if (WatchtowerExtensions.HasFlag(ability, WatchtowerAbility.ShowValiant))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellIfAttackingEnemyIsWithHero;
            }

            if (WatchtowerExtensions.HasFlag(ability, WatchtowerAbility.ShowEnemyQuantity))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellAttackingEnemySoldiersCount;
            }

            if (WatchtowerExtensions.HasFlag(ability, WatchtowerAbility.ShowUserNameAndPosition))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellAttackingEnemysPlayerNameAndCoordinate;
            }

            if (WatchtowerExtensions.HasFlag(ability, WatchtowerAbility.ShowRemainderTime))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellAttackingEnemysEstimatedTimeOfArrival;
            }

            if (WatchtowerExtensions.HasFlag(ability, WatchtowerAbility.ShowAlert))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillSenseEnemyAttack;
            }

            // When WatchtowerExtensions.HasFlag reports none of the six flags, the description is
            // an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 偵察の能力詳細を取得します。
        /// </summary>
        /// <param name="ability">能力</param>
        /// <returns>偵察の能力詳細</returns>
        public static string GetDescription(this ScoutAbility ability)
        {
            // The scout flags are tested in a fixed order, from Boost first to Resource last. The
            // first flag present wins, so an ability with both Building and Resource set is
            // described only as the building report.
            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.Boost))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellUsageStatusOfBoostItems;
            }

            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.Building))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellWhatBuildingsAreContructed;
            }

            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.ReinforcementUser))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellPlayerNameOfWhoSendedTheReinforcement;
            }

            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.Reinforcement))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellSoldierCountAndTypesOfReinforcementSquad;
            }

            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.Valiant))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellDefendingHero;
            }

            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.SoldierDetail))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellDefendingSquadDetail;
            }

            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.SoldierQuantity))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellDefendingSquadCount;
            }

            if (ScoutAbilityExtensions.HasFlag(ability, ScoutAbility.Resource))
            {
                return ScriptLocalization.TermDefinition_TermExtensions.ThisWillTellHowMuchResourceIsStored;
            }

            // When none of the eight scout flags is reported, the description is an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 省略された数値の表記をする
        /// </summary>
        /// <param name="number">数値</param>
        /// <param name="digit">小数点以下桁数</param>
        /// <returns>省略表現を含んだ数値表記</returns>
        public static string FormatSummary(this long number, int digit = 2)
        {
            // The number is first cut to its top four significant digits by GetUpper4Digits, so
            // lower digits are dropped before any scaling. For example, 123,456 becomes 123,400,
            // passes the Kilo test and is divided to 123.4 before ToDecimalString(digit) and the
            // "K" suffix are applied.
            float target = GetUpper4Digits(number);

            // Thresholds are tested from largest to smallest, so each number gets the biggest unit
            // that fits. Kilo is 1,000, Mega is 1,000,000 and Giga is 1,000,000,000. For example,
            // 5,000,000,000 is at least Giga and yields 5 with "G".
            if (target >= Giga)
            {
                return (target / Giga).ToDecimalString(digit) + "G";
            }
            else if (target >= Mega)
            {
                return (target / Mega).ToDecimalString(digit) + "M";
            }
            else if (target >= Kilo)
            {
                return (target / Kilo).ToDecimalString(digit) + "K";
            }

            // Values below 1,000 are printed as plain float text with no suffix. This includes
            // zero and every negative number, because each threshold is only compared from above;
            // for example, -2,500 prints as "-2500".
            return target.ToString();
        }

        /// <summary>
        /// 省略された数値の表記をする
        /// </summary>
        /// <param name="number">数値</param>
        /// <param name="digit">小数点以下桁数</param>
        /// <returns>省略表現を含んだ数値表記</returns>
        public static string FormatValue(this long number, int digit = 2)
        {
            // This uses the same truncation and thresholds as FormatSummary but leaves out the
            // suffix. FormatUnit gives the matching suffix, so the three methods must keep
            // identical thresholds or a number and its unit label would disagree.
            float target = GetUpper4Digits(number);

            if (target >= Giga)
            {
                return (target / Giga).ToDecimalString(digit);
            }
            else if (target >= Mega)
            {
                return (target / Mega).ToDecimalString(digit);
            }
            else if (target >= Kilo)
            {
                return (target / Kilo).ToDecimalString(digit);
            }

            // Below 1,000 the plain value is returned, and FormatUnit returns an empty unit for
            // the same input.
            return target.ToString();
        }

        /// <summary>
        /// 省略された数値の省略単位を取得する
        /// </summary>
        /// <param name="number">数値</param>
        /// <returns>単位</returns>
        public static string FormatUnit(this long number)
        {
            // Only the suffix that FormatValue's scaling implies is returned. For example,
            // 7,654,321 is cut to 7,654,000, is at least Mega and gives "M"; anything below 1,000
            // gives an empty unit.
            float target = GetUpper4Digits(number);

            if (target >= Giga)
            {
                return "G";
            }
            else if (target >= Mega)
            {
                return "M";
            }
            else if (target >= Kilo)
            {
                return "K";
            }

            return string.Empty;
        }

        /// <summary>
        /// 上４桁以下を切り捨てた数値を取得する
        /// </summary>
        /// <param name="x">数値</param>
        /// <returns>上４桁のみの数値</returns>
        private static long GetUpper4Digits(long x)
        {
            // The method works on a copy, so x is left untouched. The first loop divides by ten
            // until fewer than five digits remain and counts the dropped digits in keta. The
            // second loop multiplies back by the same count and fills those digits with zeros; for
            // example, 98,765 becomes 9,876 with keta 1, then 98,760.
            var n = x;
            var keta = 0;
            // Numbers under 10,000, including zero and all negatives, skip both loops and are
            // returned unchanged. Because the value is divided first and multiplied afterwards,
            // the result never exceeds the input, so the multiplication cannot overflow.
            while (n >= 10000)
            {
                n /= 10;
                keta++;
            }

            while (keta > 0)
            {
                n *= 10;
                keta--;
            }

            return n;
        }

        /// <summary>
        /// 兵士の　grade(1～6)を表示テキストに変換します
        /// </summary>
        /// <param name="grade">文字列変換する対象のgrade(1～6)</param>
        /// <returns>兵士のtier表現のテキスト 1～6,無効値なら「？」</returns>
        public static string FormatGrade(this int grade)
        {
            // Grades 1 to 6 each have their own label. Any other grade, such as 0 or 7, returns
            // the dedicated unknown-grade text rather than the shared "???" fallback.
            switch (grade)
            {
                case 1:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGrade1;
                case 2:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGrade2;
                case 3:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGrade3;
                case 4:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGrade4;
                case 5:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGrade5;
                case 6:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGrade6;
                default:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGradeUnknown;
            }
        }

        /// <summary>
        /// 武器強化タスクを文字列化する
        /// </summary>
        /// <param name="jobUpgrade">武器強化タスク</param>
        /// <returns>文字列化した武器強化タスク</returns>
        public static string Format(this JobUpgradeEquipment jobUpgrade)
        {
            // An upgrade task describes the equipment the recipe requires, not the equipment it
            // produces. The required grade is read through RequiredEquipmentGrade.Value.
            EquipmentMaster targetMaster = jobUpgrade.EquipmentRecipeMaster.RequiredEquipmentMaster;
            int grade = jobUpgrade.EquipmentRecipeMaster.RequiredEquipmentGrade.Value;

            // The result has the shape "Name(grade)" with no space, and the grade text comes from
            // FormatGrade. Job formatting appends this directly after its upgrade or evolution
            // prefix.
            return string.Format("{0}({1})", targetMaster.Info.Name, FormatGrade(grade));
        }

        /// <summary>
        /// 武器開発タスクを文字列化する
        /// </summary>
        /// <param name="jobCreate">武器開発タスク</param>
        /// <returns>文字列化した武器開発タスク</returns>
        public static string Format(this JobCreateEquipment jobCreate)
        {
            // A creation task uses the recipe's output EquipmentMaster and the recipe's own Grade.
            // It produces the same "Name(grade)" shape as the upgrade overload.
            EquipmentMaster targetMaster = jobCreate.EquipmentRecipeMaster.EquipmentMaster;
            int grade = jobCreate.EquipmentRecipeMaster.Grade;

            return string.Format("{0}({1})", targetMaster.Info.Name, FormatGrade(grade));
        }

        /// <summary>
        /// 部隊タイプを文字列化する
        /// </summary>
        /// <param name="type">部隊タイプ</param>
        /// <returns>文字列化した部隊タイプ</returns>
        public static string FormatTierType(this SoldierType type)
        {
            // Only DefenseForceAoE gets TierType0. Every other soldier type, including values
            // outside the enum, gets TierType1.
            return type == SoldierType.DefenseForceAoE ? ScriptLocalization.TermDefinition_TermExtensions.TierType0 : ScriptLocalization.TermDefinition_TermExtensions.TierType1;
        }

        /// <summary>
        /// 部隊マスタのTierを文字列化する
        /// </summary>
        /// <param name="master">部隊マスタ</param>
        /// <returns>文字列化したTier</returns>
        public static string FormatTier(this SoldierMaster master)
        {
            // DefenseForceAoE uses its own set of tier labels. Each set covers tiers 1 to 4, and
            // any other tier returns "???".
            if (master.Type == SoldierType.DefenseForceAoE)
            {
                switch (master.Tier)
                {
                    case 1:
                        return ScriptLocalization.TermDefinition_TermExtensions.DefenseFormatTier1;
                    case 2:
                        return ScriptLocalization.TermDefinition_TermExtensions.DefenseFormatTier2;
                    case 3:
                        return ScriptLocalization.TermDefinition_TermExtensions.DefenseFormatTier3;
                    case 4:
                        return ScriptLocalization.TermDefinition_TermExtensions.DefenseFormatTier4;
                    default:
                        return UnKnown;
                }
            }

            // Every type other than DefenseForceAoE uses the regular tier labels.
            switch (master.Tier)
            {
                case 1:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatTier1;
                case 2:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatTier2;
                case 3:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatTier3;
                case 4:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatTier4;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// TimeSpanを文字列化する
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>文字列化したTimeSpan</returns>
        public static string Format(this System.TimeSpan ts)
        {
            // The text is built as days, then hours, then minutes and seconds. For example, 1 day
            // 2 h 3 min 4 s gives the FormatDay text for 1 followed by "02:03:04", while 45 min 7
            // s gives "45:07".
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Negative spans fail both the day test and the hour test, so only their minute and
            // second components are written.
            if (ts.TotalDays >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatDay, ts.Days);
            }

            // ts.Hours is the hour component from 0 to 23, not TotalHours, because whole days were
            // already written above. Once the span reaches a day this part is always present,
            // since TotalHours is then at least 24.
            if (ts.TotalHours >= 1)
            {
                sb.AppendFormat("{0:D2}:", ts.Hours);
            }

            // Minutes and seconds are always written, so a span under a minute, such as 9 seconds,
            // still reads "00:09".
            sb.AppendFormat("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);

            return sb.ToString();
        }

        /// <summary>
        /// 1日以上なら日数と時間で、それ未満なら通常の形式で時間を文字列化する
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>文字列化した時間</returns>
        public static string FormatShortTimeDaysAndHours(this System.TimeSpan ts)
        {
            // A span under a day reuses the full Format output. From one day on, only days and
            // leftover hours are passed to the short pattern; for example, 2 days 5 h 30 min
            // passes 2 and 5, and the minutes are dropped.
            if (ts.TotalDays < 1)
            {
                return Format(ts);
            }

            return string.Format(ScriptLocalization.TermDefinition_JobIndicatorContent.ShortTimeDaysAndHoursFormat, ts.Days, ts.Hours);
        }

        /// <summary>
        /// 1日以上なら日数のみで、それ未満なら時分秒で時間を文字列化する
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>文字列化した時間</returns>
        public static string FormatShortTimeDays(this System.TimeSpan ts)
        {
            // Unlike Format, a span of one day or more writes only the day text and drops hours,
            // minutes and seconds. A shorter span gets the same "hh:mm:ss" or "mm:ss" text that
            // Format would give.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (ts.TotalDays >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatDay, ts.Days);
            }
            else
            {
                if (ts.TotalHours >= 1)
                {
                    sb.AppendFormat("{0:D2}:", ts.Hours);
                }

                sb.AppendFormat("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 一番大きい単位のみで時間を文字列化する
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>文字列化した時間</returns>
        public static string FormatMinimal(this System.TimeSpan ts)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Only the largest whole unit is written. For example, 2 h 30 min gives FormatHour
            // with 2 and 59 s gives FormatSecond with 59. A zero span, and any negative span,
            // falls through to the seconds branch.
            if (ts.TotalDays >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatDay, ts.Days);
            }
            else if (ts.TotalHours >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatHour, ts.Hours);
            }
            else if (ts.TotalMinutes >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatMinute, ts.Minutes);
            }
            else
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatSecond, ts.Seconds);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 時:分:秒 形式の時間表現の文字列を取得する
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>文字列化した時間表現</returns>
        public static string FormatDigital(this System.TimeSpan ts)
        {
            // Hours come from TotalHours, so they are not wrapped at 24; for example, 26 h 5 min 9
            // s prints "26:05:09". The hour field appears only after one whole hour has passed,
            // and below that the result is "mm:ss".
            if ((int)ts.TotalHours > 0)
            {
                return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
            }
            else
            {
                return string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
        }

        /// <summary>
        /// 現在からの経過時間を文字列化する。10秒未満は空文字を返す
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>文字列化した過去の時間　10秒未満なら空文字列</returns>
        public static string FormatPast(this System.TimeSpan ts)
        {
            // The absolute value of the ticks is used, so a span pointing backward and one
            // pointing forward by the same amount give the same text.
            System.TimeSpan t = new System.TimeSpan(System.Math.Abs(ts.Ticks));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Only the largest unit is written, each with its own pattern. For example, 3 days
            // uses FormatPast0 with 3, 90 minutes uses FormatPast1 with 1, and 45 seconds uses
            // FormatPast3 with 45.
            if (t.TotalDays >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatPast0, t.Days);
            }
            else if (t.TotalHours >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatPast1, t.Hours);
            }
            else if (t.TotalMinutes >= 1)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatPast2, t.Minutes);
            }
            else if (t.TotalSeconds >= 10)
            {
                sb.AppendFormat(ScriptLocalization.TermDefinition_TermExtensions.FormatPast3, t.Seconds);
            }

            // A span under ten seconds matches no branch, so the builder stays empty and an empty
            // string is returned.
            return sb.ToString();
        }

        /// <summary>
        /// n日後を文字列化する
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>n日後</returns>
        public static string FormatDayAfter(this System.TimeSpan ts)
        {
            // A negative span is clamped to zero. Whole days are then truncated and one is added,
            // so anything under a day reads as day 1 and 36 hours reads as day 2.
            System.TimeSpan t = ts.Ticks < 0 ? System.TimeSpan.Zero : ts;
            return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FormatDayAfter, (int)t.TotalDays + 1);
        }

        /// <summary>
        /// 一番大きい単位で文字列化する
        /// </summary>
        /// <param name="ts">Timespan</param>
        /// <returns>一番大きい単位で文字列化した時間</returns>
        public static string FormatConsumable(this System.TimeSpan ts)
        {
            // The plain D format is used with a fixed, non-localized unit letter. Below one hour
            // the result is always in minutes, so 30 seconds becomes "0m" and 1 h 45 min becomes
            // "1h".
            if (ts.TotalDays >= 1)
            {
                return string.Format("{0:D}d", ts.Days);
            }
            else if (ts.TotalHours >= 1)
            {
                return string.Format("{0:D}h", ts.Hours);
            }
            else
            {
                return string.Format("{0:D}m", ts.Minutes);
            }
        }

        /// <summary>
        /// ディテールオーバーレイ表示用に文字列化する
        /// </summary>
        /// <param name="dt">日時</param>
        /// <returns>ディテールオーバーレイ表示用の文字列</returns>
        public static string Format(this System.DateTimeOffset dt)
        {
            // The localized long date pattern is used as a custom format string, so the layout can
            // differ per language. The DateTimeOffset is formatted with its own stored offset and
            // is not converted to local time first.
            return dt.ToString(ScriptLocalization.TermDefinition_TermExtensions.DateLongFormat);
        }

        /// <summary>
        /// フィールド表示用に文字列化する
        /// </summary>
        /// <param name="dt">日時</param>
        /// <returns>フィールド表示用の文字列</returns>
        public static string FormatShortened(this System.DateTimeOffset dt)
        {
            // This works like Format but uses the short pattern. Format(Period) also uses it for
            // both ends of a period.
            return dt.ToString(ScriptLocalization.TermDefinition_TermExtensions.DateShortFormat);
        }

        /// <summary>
        /// 期間を文字列化する
        /// </summary>
        /// <param name="period">期間</param>
        /// <returns>文字列化した期間</returns>
        public static string Format(this Period period)
        {
            // A null period yields an empty string. Otherwise Start and End are each formatted
            // with the short date pattern and placed into the period-to-period pattern.
            if (period == null)
            {
                return string.Empty;
            }

            return string.Format(ScriptLocalization.TermDefinition_TermExtensions.PeriodToPeriod, FormatShortened(period.Start), FormatShortened(period.End));
        }

        /// <summary>
        /// 座標を文字列化する
        /// </summary>
        /// <param name="ci">座標</param>
        /// <returns>文字列化した座標</returns>
        public static string Format(this PositionIndex ci)
        {
            // Coordinates are written as "x" followed by X, then ",y" followed by Y; for example,
            // X 12 and Y 34 give "x12,y34". This text is not localized.
            return "x" + ci.X + ",y" + ci.Y;
        }

        /// <summary>
        /// 座標を文字列化する
        /// </summary>
        /// <param name="pos">座標</param>
        /// <returns>文字列化した座標</returns>
        public static string Format(this Position pos)
        {
            // The position is converted to its index form first, so both position types produce
            // the same coordinate text.
            return pos.AsIndex().Format();
        }

        /// <summary>
        /// ワールドIDと座標を文字列化する
        /// </summary>
        /// <param name="pos">ワールドIDと座標</param>
        /// <returns>文字列化したワールドIDと座標</returns>
        public static string Format(this GlobalPosition pos)
        {
            // The world id is prefixed to the coordinates; for example, world 3 at X 12, Y 34
            // gives "w3,x12,y34".
            return "w" + pos.WorldId + "," + Format(pos.Position);
        }

        /// <summary>
        /// 兵種を文字列化する
        /// </summary>
        /// <param name="type">兵種</param>
        /// <returns>文字列化した兵種</returns>
        public static string Format(this SoldierType type)
        {
            // The attacking types use TermDefinition labels, while DefenseForceAoE reuses the
            // defense group-name text that FormatGroupName also returns. Unknown types give "???".
            switch (type)
            {
                case SoldierType.Cavalry:
                    return ScriptLocalization.TermDefinition.SoldierType_Cavalry;
                case SoldierType.Infantry:
                    return ScriptLocalization.TermDefinition.SoldierType_Infantary;
                case SoldierType.Ranged:
                    return ScriptLocalization.TermDefinition.SoldierType_Ranged;
                case SoldierType.Siege:
                    return ScriptLocalization.TermDefinition.SoldierType_Siege;
                case SoldierType.DefenseForceAoE:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGroupNameDefense;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 兵種に合わせた部隊単位を文字列化する
        /// </summary>
        /// <param name="type">兵種</param>
        /// <returns>文字列化した部隊単位</returns>
        public static string FormatUnitNotation(this SoldierType type)
        {
            // The four attacking types share one unit label and only DefenseForceAoE differs.
            // FormatGroupName, FormatCreationJobName, FormatHealingJobName and FormatDeletion use
            // the same split, so a new soldier type has to be added to each of these switches.
            switch (type)
            {
                case SoldierType.Infantry:
                case SoldierType.Ranged:
                case SoldierType.Cavalry:
                case SoldierType.Siege:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatUnitNotationSiege;
                case SoldierType.DefenseForceAoE:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatUnitNotationDefense;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 兵種に合わせた部隊編成の文字列を取得する
        /// </summary>
        /// <param name="type">兵種</param>
        /// <returns>文字列化した部隊編成</returns>
        public static string FormatGroupName(this SoldierType type)
        {
            // The group name is also used in healing task text and in the soldier-creation
            // validation messages below.
            switch (type)
            {
                case SoldierType.Infantry:
                case SoldierType.Ranged:
                case SoldierType.Cavalry:
                case SoldierType.Siege:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGroupNameSiege;
                case SoldierType.DefenseForceAoE:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatGroupNameDefense;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 兵種に合わせた兵隊創出に関連する文字列を取得する
        /// </summary>
        /// <param name="type">兵種</param>
        /// <returns>文字列化した部隊編成</returns>
        public static string FormatCreationJobName(this SoldierType type)
        {
            // The creation label starts soldier-creation task text and also appears in the
            // already-creating validation message.
            switch (type)
            {
                case SoldierType.Infantry:
                case SoldierType.Ranged:
                case SoldierType.Cavalry:
                case SoldierType.Siege:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatCreationJobNameSiege;
                case SoldierType.DefenseForceAoE:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatCreationJobNameDefense;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 兵種に合わせた治療に関する文字列を取得する
        /// </summary>
        /// <param name="type">兵種</param>
        /// <returns>文字列化した部隊編成</returns>
        public static string FormatHealingJobName(this SoldierType type)
        {
            // The healing label is placed before the troop count in healing task text.
            switch (type)
            {
                case SoldierType.Infantry:
                case SoldierType.Ranged:
                case SoldierType.Cavalry:
                case SoldierType.Siege:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatHealingJobNameSiege;
                case SoldierType.DefenseForceAoE:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatHealingJobNameDefense;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 兵種に合わせた削除に関する文字列を取得する
        /// </summary>
        /// <param name="type">兵種</param>
        /// <returns>文字列化した部隊編成</returns>
        public static string FormatDeletion(this SoldierType type)
        {
            // The deletion label is split between the attacking types and DefenseForceAoE in the
            // same way as the other soldier-type labels.
            switch (type)
            {
                case SoldierType.Infantry:
                case SoldierType.Ranged:
                case SoldierType.Cavalry:
                case SoldierType.Siege:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatDeletionSiege;
                case SoldierType.DefenseForceAoE:
                    return ScriptLocalization.TermDefinition_TermExtensions.FormatDeletionDefense;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 行軍タイプを文字列化する
        /// </summary>
        /// <param name="type">行軍タイプ</param>
        /// <returns>文字列化した行軍タイプ</returns>
        public static string Format(this MarchType type)
        {
            // Nine march types have labels. Scout reuses the scout action label of
            // FieldDetailAction, so both read the same. The GoBack label from here is also
            // inserted into the JobMarchGoBack pattern by Format(JobMarch).
            switch (type)
            {
                case MarchType.Go:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeGo;
                case MarchType.GoFieldBoss:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeGoFieldBoss;
                case MarchType.GoBack:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeGoBack;
                case MarchType.Reinforcement:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeReinforcement;
                case MarchType.Scout:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionScout;
                case MarchType.Collection:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeCollection;
                case MarchType.Transport:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeTransport;
                case MarchType.RallyAttack:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeRallyAttack;
                case MarchType.RallyMarshal:
                    return ScriptLocalization.TermDefinition_TermExtensions.MarchTypeRallyMarshal;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 部隊スキンカテゴリタイプを文字列化する
        /// </summary>
        /// <param name="type">部隊スキンカテゴリタイプ</param>
        /// <returns>文字列化した部隊スキンカテゴリタイプ</returns>
        public static string Format(this TroopsSkinCategory type)
        {
            // Each of the four skin categories maps to its description text, and any other value
            // gives "???".
            switch (type)
            {
                case TroopsSkinCategory.ReinforcementAndAll:
                    return ScriptLocalization.TermDefinition_TermExtensions.GoOrReinforcementOrRallyMarshalSkinDescription;
                case TroopsSkinCategory.Scout:
                    return ScriptLocalization.TermDefinition_TermExtensions.ScoutSkinDescription;
                case TroopsSkinCategory.Collection:
                    return ScriptLocalization.TermDefinition_TermExtensions.CollectionSkinDescription;
                case TroopsSkinCategory.RallyAttack:
                    return ScriptLocalization.TermDefinition_TermExtensions.RallyAttackSkinDescription;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// ポイントショップカテゴリ種別を文字列化する
        /// </summary>
        /// <param name="type">ポイントショップカテゴリ種別</param>
        /// <returns>文字列化したポイントショップカテゴリ種別</returns>
        public static string Format(this PointShopCategoryType type)
        {
            // The Equipment category is shown with the shared material label from
            // TermDefinition_Common rather than a category-specific term.
            switch (type)
            {
                case PointShopCategoryType.Limited:
                    return ScriptLocalization.TermDefinition_TermExtensions.PointShopCategoryTypeLimited;
                case PointShopCategoryType.Consumable:
                    return ScriptLocalization.TermDefinition_TermExtensions.PointShopCategoryTypeConsumable;
                case PointShopCategoryType.Equipment:
                    return ScriptLocalization.TermDefinition_Common.Material;
                case PointShopCategoryType.Other:
                    return ScriptLocalization.TermDefinition_TermExtensions.PointShopCategoryTypeOther;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 身体部位を文字列化する
        /// </summary>
        /// <param name="part">身体部位</param>
        /// <returns>文字列化した身体部位</returns>
        public static string Format(this BodyPart part)
        {
            // Seven body parts, including Any, map to their labels, and anything else gives "???".
            switch (part)
            {
                case BodyPart.Body:
                    return ScriptLocalization.TermDefinition.BodyPart_Body;
                case BodyPart.Head:
                    return ScriptLocalization.TermDefinition.BodyPart_Head;
                case BodyPart.Legs:
                    return ScriptLocalization.TermDefinition.BodyPart_Legs;
                case BodyPart.RightHand:
                    return ScriptLocalization.TermDefinition.BodyPart_RightHand;
                case BodyPart.LeftHand:
                    return ScriptLocalization.TermDefinition.BodyPart_LeftHand;
                case BodyPart.Accessory:
                    return ScriptLocalization.TermDefinition.BodyPart_Accessory;
                case BodyPart.Any:
                    return ScriptLocalization.TermDefinition.BodyPart_Any;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
		/// 要塞の戻り値を文字列化する
		/// </summary>
		/// <param name="type">戻り値</param>
		/// <returns>戻り値文字列</returns>
		public static string Format(this Pages.City.CityMenuResultType type)
        {
            // Each city menu result maps to its label, and Gallery uses the common term. Unlisted
            // results return an empty string rather than "???", so a new menu entry shows no text
            // until it is added here.
            switch (type)
            {
                case Pages.City.CityMenuResultType.OffenseSoldierCreation:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeOffenseSoldierCreation;
                case Pages.City.CityMenuResultType.OffenseSoldierHealing:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeOffenseSoldierHealing;
                case Pages.City.CityMenuResultType.OffenseSoldierHealingLight:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeOffenseSoldierHealingLight;
                case Pages.City.CityMenuResultType.Research:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeResearch;
                case Pages.City.CityMenuResultType.Smithy:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeSmithy;
                case Pages.City.CityMenuResultType.Reinforcement:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeReinforcement;
                case Pages.City.CityMenuResultType.CitySummary:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeCitySummary;
                case Pages.City.CityMenuResultType.Watchtower:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeWatchtower;
                case Pages.City.CityMenuResultType.Prison:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypePrison;
                case Pages.City.CityMenuResultType.DefenseSoldierCreation:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeDefenseSoldierCreation;
                case Pages.City.CityMenuResultType.DefenseSoldierRepairing:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeDefenseSoldierRepairing;
                case Pages.City.CityMenuResultType.DefenseSoldierRepairingLight:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeDefenseSoldierRepairingLight;
                case Pages.City.CityMenuResultType.AllianceAttack:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeAllianceAttack;
                case Pages.City.CityMenuResultType.AllianceDefense:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeAllianceDefense;
                case Pages.City.CityMenuResultType.Troops:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeTroops;
                case Pages.City.CityMenuResultType.Gallery:
                    return ScriptLocalization.TermDefinition_Common.Gallery;
                case Pages.City.CityMenuResultType.Expedition:
                    return ScriptLocalization.TermDefinition_TermExtensions.CityMenuResultTypeExpedition;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 同盟の職名を文字列化する
        /// </summary>
        /// <param name="type">職名</param>
        /// <returns>文字列化した同盟の職名</returns>
        public static string Format(this AllianceAssignmentType type)
        {
            // Only the foreign and military minister assignments have labels, and any other value
            // gives "???".
            switch (type)
            {
                case AllianceAssignmentType.ForeignMinister:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAssignmentTypeForeignMinister;
                case AllianceAssignmentType.MilitaryMinister:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAssignmentTypeMilitaryMinister;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 同盟の権限を文字列化する
        /// </summary>
        /// <param name="type">権限</param>
        /// <returns>文字列化した同盟の権限</returns>
        public static string Format(this AllianceAuthorityType type)
        {
            // Sixteen authorities are covered, including None, which has its own label. Only
            // values not listed here reach "???".
            switch (type)
            {
                case AllianceAuthorityType.ApproveApplicants:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeApproveApplicants;
                case AllianceAuthorityType.Assign:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeAssign;
                case AllianceAuthorityType.ChangeMemorialTitle:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeChangeMemorialTitle;
                case AllianceAuthorityType.UpdateAllianceIcon:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeUpdateAllianceIcon;
                case AllianceAuthorityType.Dissolve:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeDissolve;
                case AllianceAuthorityType.EditDescription:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeEditDescription;
                case AllianceAuthorityType.Induce:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeInduce;
                case AllianceAuthorityType.KickOut:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeKickOut;
                case AllianceAuthorityType.PromoteRank:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypePromoteRank;
                case AllianceAuthorityType.Recruit:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeRecruit;
                case AllianceAuthorityType.Rename:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeRename;
                case AllianceAuthorityType.SwitchLeader:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeSwitchLeader;
                case AllianceAuthorityType.SeeLastLoginDateTime:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeSeeLastLoginDateTime;
                case AllianceAuthorityType.UpdateAllianceBoard:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeUpdateAllianceBoard;
                case AllianceAuthorityType.ChangeLanguageCode:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeChangeLanguageCode;
                case AllianceAuthorityType.None:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceAuthorityTypeNone;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// ストーリーグループタイプを文字列化する
        /// </summary>
        /// <param name="group">ストーリーグループタイプ</param>
        /// <returns>文字列化したストーリーグループタイプ</returns>
        public static string Format(this ValiantFriendshipPointStoryGroupType group)
        {
            // The three story groups map to chapter labels, and any other value gives "???".
            switch (group)
            {
                case ValiantFriendshipPointStoryGroupType.First:
                    return ScriptLocalization.TermDefinition_Common.FirstChapterStories;
                case ValiantFriendshipPointStoryGroupType.Second:
                    return ScriptLocalization.TermDefinition_Common.SecondChapterStories;
                case ValiantFriendshipPointStoryGroupType.Other:
                    return ScriptLocalization.TermDefinition_Common.OtherStories;
                default:
                    return UnKnown;
            }
        }

        /// <summary>
        /// 表示用プレイヤー名を作る
        /// </summary>
        /// <param name="user">対象のユーザー情報</param>
        /// <returns>表示用のプレイヤー名</returns>
        public static string GetDisplayName(this IUser user)
        {
            // A null user yields an empty string. With an alliance, the bracketed tag is placed
            // directly before the name with no space, so tag "ABC" and name "Hero" give
            // "[ABC]Hero". An alliance whose tag is empty adds nothing.
            if (user == null)
            {
                return string.Empty;
            }

            if (user.AllianceSummary != null)
            {
                return GetDisplayAllianceTag(user.AllianceSummary) + user.Name;
            }

            return user.Name;
        }

        /// <summary>
        /// 省略版の表示用プレイヤー名を取得します。
        /// </summary>
        /// <param name="user">対象のユーザー情報</param>
        /// <param name="isShowWorldId">ワールドIDを表示する場合はtrue</param>
        /// <returns>省略版の表示用プレイヤー名</returns>
        public static string GetShortenedDisplayName(this IUser user, bool isShowWorldId)
        {
            // The user must not be null here, because AllianceSummary and Name are read directly.
            // The tag starts empty and stays empty when there is no alliance.
            string allianceTag = string.Empty;

            if (user.AllianceSummary != null)
            {
                allianceTag = GetDisplayAllianceTag(user.AllianceSummary);
            }

            // The name is cut shorter when a tag is shown: 10 characters without a tag, 8 with
            // one. A 12-character name with a tag keeps its first 8 characters plus "..", while a
            // 10-character name without a tag is kept whole.
            int cut = string.IsNullOrEmpty(allianceTag) ? 10 : 8;

            string name = user.Name.Length > cut ? user.Name.Substring(0, cut) + ".." : user.Name;
            string displayAllianceTagAndName = string.Format("{0}{1}", allianceTag, name);

            // When requested, the world label goes in front of everything; for example, world 5
            // gives "W5[ABC]Hero".
            if (isShowWorldId)
            {
                displayAllianceTagAndName = AddHomeWorldName(user.HomeWorldId, displayAllianceTagAndName);
            }

            return displayAllianceTagAndName;
        }

        /// <summary>
        /// ワールド名を付与したプレイヤー名を返す
        /// </summary>
        /// <param name="worldId">ワールドID</param>
        /// <param name="name">付与するプレイヤー名</param>
        /// <returns>ワールド名を付与したプレイヤー名</returns>
        public static string AddHomeWorldName(this int worldId, string name)
        {
            // GetHomeWorldName and the name are concatenated with no separator.
            return string.Format("{0}{1}", GetHomeWorldName(worldId), name);
        }

        /// <summary>
        /// ホームワールド名を取得する
        /// </summary>
        /// <param name="worldId">ワールドID</param>
        /// <returns>ワールド名</returns>
        public static string GetHomeWorldName(int worldId)
        {
            // World names are not localized, so world 12 becomes "W12".
            return string.Format("W{0}", worldId);
        }

        /// <summary>
        /// 表示用同盟名を作る
        /// </summary>
        /// <param name="alliance">対象の同盟</param>
        /// <returns>表示用の同盟名</returns>
        public static string GetDisplayName(this AllianceOutline alliance)
        {
            // An outline is named through its Summary, so it gives the same text as the summary
            // overload.
            return GetDisplayName(alliance.Summary);
        }

        /// <summary>
        /// 表示用同盟名を作る
        /// </summary>
        /// <param name="alliance">対象の同盟</param>
        /// <returns>表示用の同盟名</returns>
        public static string GetDisplayName(this AllianceSummary alliance)
        {
            // The tag is followed by the alliance name with no space. An alliance with no tag
            // shows only its name.
            string result = GetDisplayAllianceTag(alliance) + alliance.Name;

            return result;
        }

        /// <summary>
        /// 表示用同盟タグを作る
        /// </summary>
        /// <param name="alliance">対象の同盟</param>
        /// <returns>表示用の同盟タグ</returns>
        public static string GetDisplayAllianceTag(this AllianceOutline alliance)
        {
            // An outline's tag is taken from its Summary.
            return GetDisplayAllianceTag(alliance.Summary);
        }

        /// <summary>
        /// 表示用同盟タグを作る
        /// </summary>
        /// <param name="alliance">対象の同盟</param>
        /// <returns>表示用の同盟タグ</returns>
        public static string GetDisplayAllianceTag(this AllianceSummary alliance)
        {
            // A null summary gives an empty tag, so callers can prepend the result without
            // checking.
            if (alliance == null)
            {
                return string.Empty;
            }

            return FormatAllianceTag(alliance.Tag);
        }

        /// <summary>
        /// 同盟タグの文字列を表示用に整形する
        /// </summary>
        /// <param name="allianceTag">同盟タグ</param>
        /// <returns>表示用の同盟タグ</returns>
        public static string FormatAllianceTag(this string allianceTag)
        {
            // A null or empty tag gives an empty string, so callers can prepend the result
            // unconditionally. Otherwise the tag is wrapped in square brackets, as in "[ABC]".
            if (string.IsNullOrEmpty(allianceTag))
            {
                return string.Empty;
            }

            string result = "[" + allianceTag + "]";

            return result;
        }

        /// <summary>
        /// 表示用報酬プラン名を作る
        /// </summary>
        /// <param name="rp">対象の報酬プラン</param>
        /// <returns>表示用の報酬プラン名</returns>
        public static string GetDisplayName(this RewardPlan rp)
        {
            // The text is chosen from the plan's Discriminator, and rp is cast to the matching
            // subclass. The cast assumes the Discriminator and the runtime type agree; if they do
            // not, it throws InvalidCastException.
            switch (rp.Discriminator)
            {
                case RewardPlanType.Resource:
                    RewardPlanResource resource = (RewardPlanResource)rp;
                    // A resource reward is named through its parameter code, so it reads as the
                    // bare resource label.
                    return resource.GetResource().Code.Format();

                case RewardPlanType.Exp:
                    return ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeExp;

                case RewardPlanType.FriendshipPoint:
                    return ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeFriendshipPoint;

                case RewardPlanType.ValiantUnlock:
                    RewardPlanValiantUnlock unlock = (RewardPlanValiantUnlock)rp;
                    // A hero unlock is named only by the template's default name.
                    return unlock.ValiantTemplateMaster.DefaultName;

                case RewardPlanType.FriendshipGradeCapIncreaser:
                    RewardPlanFriendshipGrade increaser = (RewardPlanFriendshipGrade)rp;
                    // The cap increaser puts the template's default name into
                    // FriendshipGradeCapIncreaserFormat.
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FriendshipGradeCapIncreaserFormat, increaser.ValiantTemplateMaster.DefaultName);

                case RewardPlanType.ValiantCoreAbilityUnlock:
                    RewardPlanValiantCoreAbilityUnlock coreAbilityUnlock = (RewardPlanValiantCoreAbilityUnlock)rp;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FriendshipGradeCapIncreaserFormat, coreAbilityUnlock.Name);

                default:
                    // Any other reward type falls back to the plan's own Name.
                    return rp.Name;
            }
        }

        /// <summary>
        /// ツールチップ表示用報酬名を作る
        /// </summary>
        /// <param name="rp">対象の報酬プラン</param>
        /// <returns>ツールチップ表示用の報酬プラン名</returns>
        public static string GetTooltipDisplayName(this RewardPlan rp)
        {
            // Tooltip names differ from GetDisplayName by wrapping the icon, hero unlock and skin
            // rewards in explanatory patterns. FriendshipGradeCapIncreaser and
            // ValiantCoreAbilityUnlock reuse GetDisplayName unchanged.
            switch (rp.Discriminator)
            {
                case RewardPlanType.Resource:
                    RewardPlanResource resource = (RewardPlanResource)rp;
                    return resource.GetResource().Code.Format();

                case RewardPlanType.Exp:
                    return ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeExp;

                case RewardPlanType.FriendshipPoint:
                    return ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeFriendshipPoint;

                case RewardPlanType.UserIcon:
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeUserIcon, rp.Name);

                case RewardPlanType.ValiantUnlock:
                    RewardPlanValiantUnlock unlock = (RewardPlanValiantUnlock)rp;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeValiantUnlock, unlock.ValiantTemplateMaster.DefaultName);

                case RewardPlanType.FriendshipGradeCapIncreaser:
                    return rp.GetDisplayName();

                case RewardPlanType.ValiantSkinUnlock:
                    // A skin unlock plan is read through IValiantTemplate rather than a concrete
                    // subclass, so the plan object must implement that interface or the cast
                    // throws.
                    IValiantTemplate template = (IValiantTemplate)rp;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.RewardPlanValiantSkinUnlockFormat, template.DefaultName);

                case RewardPlanType.TroopsSkinUnlock:
                    RewardPlanTroopsSkinUnlock unlockTroopsSkin = (RewardPlanTroopsSkinUnlock)rp;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTroopsSkinUnlockFormat, unlockTroopsSkin.TroopsSkinMaster.Name);

                case RewardPlanType.ValiantCoreAbilityUnlock:
                    return rp.GetDisplayName();

                default:
                    // Any type not listed here shows the plan's own Name.
                    return rp.Name;
            }
        }

        /// <summary>
        /// ツールチップで表示するテキストを取得する
        /// </summary>
        /// <param name="rewardPlan">報酬プラン</param>
        /// <returns>文字列化したツールチップ</returns>
        public static string GetTooltipText(this RewardPlan rewardPlan)
        {
            // A plan whose quantity is hidden shows only its tooltip name, whatever its type.
            if (rewardPlan.QuantityDisplayMode == QuantityDisplayMode.Hidden)
            {
                return rewardPlan.GetTooltipDisplayName();
            }

            // UserIcon, ValiantUnlock, FriendshipGradeCapIncreaser and TroopsSkinUnlock never get
            // a count. Every other type, including ValiantSkinUnlock and ValiantCoreAbilityUnlock,
            // gets " x" followed by ToSeparateString of Quantity.
            switch (rewardPlan.Discriminator)
            {
                case RewardPlanType.UserIcon:
                case RewardPlanType.ValiantUnlock:
                case RewardPlanType.FriendshipGradeCapIncreaser:
                case RewardPlanType.TroopsSkinUnlock:
                    return rewardPlan.GetTooltipDisplayName();
                default:
                    return rewardPlan.GetTooltipDisplayName() + " x" + rewardPlan.Quantity.ToSeparateString();
            }
        }

        /// <summary>
        /// イベント状態を文字列化する
        /// </summary>
        /// <param name="status">イベント状態</param>
        /// <returns>文字列化したイベント状態</returns>
        public static string Format(this EventStatus status)
        {
            // Only the pre-start and open statuses have text, and any other status gives an empty
            // string.
            switch (status)
            {
                case EventStatus.Preinitiation:
                    return ScriptLocalization.TermDefinition_TermExtensions.EventStatusPreinitiation;
                case EventStatus.Open:
                    return ScriptLocalization.TermDefinition_TermExtensions.EventStatusOpen;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// operationを表示用テキストに変換
        /// </summary>
        /// <param name="operation">operation</param>
        /// <returns>表示用テキスト</returns>
        public static string Format(this Operation operation)
        {
            // An operation tied to a job is described by that job. Otherwise the reinforcement
            // decides the text: a received one names the sending user and a sent one names the
            // destination, both inside ReinforcementTypeFormat.
            if (operation.JobId.HasValue)
            {
                return Format(operation.Job);
            }

            Reinforcement rein = operation.Reinforcement;

            switch (rein.Discriminator)
            {
                case ReinforcementType.Received:
                    var receivedRein = (ReinforcementReceived)rein;
                    // UserOutline is cast to IUser, so the IUser overload of GetDisplayName is
                    // chosen and its alliance tag is included.
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.ReinforcementTypeFormat, ((IUser)receivedRein.UserOutline).GetDisplayName());

                case ReinforcementType.Sent:
                    var sentRein = (ReinforcementSent)rein;
                    // The one-argument destination formatter is used here, so user and crystal
                    // castle destinations include their alliance tag.
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.ReinforcementTypeFormat, sentRein.DestinationInfo.Format());

                default:
                    // Any other reinforcement type yields an empty string.
                    return string.Empty;
            }
        }

        /// <summary>
        /// 目的地情報を文字列化する
        /// </summary>
        /// <param name="info">目的地情報</param>
        /// <returns>文字列化した目的地情報</returns>
        public static string Format(this FieldDestinationInfo info)
        {
            FieldDestinationInfoUser user;
            FieldDestinationInfoFieldBoss fieldBoss;
            FieldDestinationInfoResourceArea resourceArea;
            FieldDestinationInfoCrystalCastle crystalCastle;

            // Each case casts with as and then reads members, so the runtime type must match the
            // Discriminator. User and crystal castle destinations get an alliance tag prefix.
            // Field bosses and resource areas show their name with level or grade through the
            // shared FieldDetailTypeFormat.
            switch (info.Discriminator)
            {
                case FieldDestinationInfoType.User:
                    user = info as FieldDestinationInfoUser;
                    return user.Format();
                case FieldDestinationInfoType.CrystalCastle:
                    crystalCastle = info as FieldDestinationInfoCrystalCastle;
                    return crystalCastle.Format();
                case FieldDestinationInfoType.FieldBoss:
                    fieldBoss = info as FieldDestinationInfoFieldBoss;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeFormat, fieldBoss.Name, fieldBoss.Level);
                case FieldDestinationInfoType.ResourceArea:
                    resourceArea = info as FieldDestinationInfoResourceArea;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeFormat, resourceArea.Name, resourceArea.Grade);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 同盟のタグを連結した文字列を生成する。同盟がない場合は空文字を返す
        /// </summary>
        /// <param name="holder">同盟を保持する要素</param>
        /// <returns>文字列化した同盟のタグ。同盟がない場合は空文字を返す</returns>
        private static string FormatAllianceTagOrEmpty(IAllianceSummaryHolder holder)
        {
            // This gives the same bracket format as FormatAllianceTag. A null summary, or a null
            // or empty tag, gives an empty string; otherwise the result is "[TAG]".
            if (holder.AllianceSummary == null)
            {
                return string.Empty;
            }

            return string.IsNullOrEmpty(holder.AllianceSummary.Tag) ? string.Empty : string.Format("[{0}]", holder.AllianceSummary.Tag);
        }

        /// <summary>
        /// ユーザーの目的地情報を文字列化する
        /// </summary>
        /// <param name="info">目的地情報</param>
        /// <returns>文字列化したユーザーの目的地情報</returns>
        public static string Format(this FieldDestinationInfoUser info)
        {
            // The tag and the name are joined without a space, as in "[ABC]Name".
            string allianceTag = FormatAllianceTagOrEmpty(info);

            return allianceTag + info.Name;
        }

        /// <summary>
        /// 水晶城の目的地情報を文字列化する
        /// </summary>
        /// <param name="info">目的地情報</param>
        /// <returns>文字列化した水晶城の目的地情報</returns>
        public static string Format(this FieldDestinationInfoCrystalCastle info)
        {
            // The castle is named by its present world, Colosseum or crystal castle, and prefixed
            // with the tag from the destination's AllianceSummary.
            string allianceTag = FormatAllianceTagOrEmpty(info);

            return allianceTag + info.PresentWorld.GetCrystalCastleName();
        }

        /// <summary>
        /// タスクのタスクタイプを文字列化する
        /// </summary>
        /// <param name="job">タスク</param>
        /// <returns>文字列化したタスクのタスクタイプ</returns>
        public static string Format(this Job job)
        {
            // This overload formats with recording mode off, so user names are never masked.
            return Format(job, false);
        }

        /// <summary>
        /// タスクのタスクタイプを文字列化する
        /// </summary>
        /// <param name="job">タスク</param>
        /// <param name="isRecordingMode">録画用なら</param>
        /// <returns>文字列化したタスクのタスクタイプ</returns>
        public static string Format(this Job job, bool isRecordingMode)
        {
            // A null job yields an empty string before the Discriminator is read.
            if (job == null)
            {
                return string.Empty;
            }

            // Each branch below assigns taskType exactly once. The default branch uses the enum
            // name, so an unhandled job type still shows some text.
            string taskType = string.Empty;

            JobBuilding jobBuilding;
            Soldier soldier;
            string jobTypeCreation;
            JobMarch jobMarch;
            JobCollection jobCollection;
            string resourceForDisplay;
            JobHealing jobHealing;
            string eventText;
            SoldierType soldierType;
            JobResearch jobResearch;
            JobCreateEquipment jobCreateEquipment;
            JobUpgradeEquipment jobUpgradeEquipment;
            string jobTypeEquipment;
            JobBoost jobBoost;
            JobRallyPreparation jobRallyPreparation;
            JobExpedition jobExpedition;

            switch (job.Discriminator)
            {
                case JobType.Building:
                    jobBuilding = (JobBuilding)job;

                    // IsDeleting is tested with "is true", so null and false both mean not
                    // deleting. A deletion shows the current grade, and grade 0 uses the creation
                    // text.
                    if (jobBuilding.IsDeleting is true)
                    {
                        taskType = string.Format(ScriptLocalization.TermDefinition_TermExtensions.DeleteBuilding, jobBuilding.BuildingMaster.Name, jobBuilding.Grade);
                    }
                    else if (jobBuilding.Grade == 0)
                    {
                        taskType = string.Format(ScriptLocalization.TermDefinition_TermExtensions.CreateBuilding, jobBuilding.BuildingMaster.Name);
                    }
                    else
                    {
                        // A level-up names the next level, so a building at grade 3 shows 4.
                        taskType = string.Format(ScriptLocalization.TermDefinition_TermExtensions.LevelupBuilding, jobBuilding.BuildingMaster.Name, jobBuilding.Grade + 1);
                    }

                    break;
                case JobType.SoldierCreation:
                    // Only the first soldier entry is described, and First() throws
                    // InvalidOperationException if Troops.Soldiers is empty. The text reads
                    // creation label, colon, count, " x ", then the soldier name.
                    soldier = job.Troops.Soldiers.First();
                    jobTypeCreation = soldier.SoldierMaster.Type.FormatCreationJobName();
                    taskType = string.Format("{0}:{1} x {2}", jobTypeCreation, soldier.Quantity.ToSeparateString(), soldier.SoldierMaster.Name);
                    break;
                case JobType.March:
                    jobMarch = (JobMarch)job;
                    // The recording flag is passed on so that user destinations can be masked.
                    taskType = jobMarch.Format(isRecordingMode);
                    break;
                case JobType.Collection:
                    jobCollection = (JobCollection)job;
                    // The resource label comes from the start resource's code through
                    // FormatCurrent, so it uses the owned-count wording. The pattern then receives
                    // the GetCollectedResource value and the job's Quantity, both separated.
                    resourceForDisplay = jobCollection.StartResource.Code.FormatCurrent();

                    taskType = string.Format(
                        ScriptLocalization.TermDefinition_TermExtensions.JobTypeCollection,
                        resourceForDisplay,
                        jobCollection.GetCollectedResource().ToSeparateString(),
                        jobCollection.Quantity.ToSeparateString());
                    break;
                case JobType.Healing:
                    jobHealing = (JobHealing)job;
                    // The event prefix is added only when IsLightMode is exactly true. The type
                    // and group name come from the first soldier, but the count is the whole troop
                    // total from GetQuantity, so mixed troops are labelled by the first entry's
                    // type.
                    eventText = jobHealing.IsLightMode is true ? ScriptLocalization.TermDefinition_TermExtensions.Event : string.Empty;
                    soldierType = job.Troops.Soldiers.First().SoldierMaster.Type;

                    taskType = string.Format(
                        "{0}{1}:{2} x {3}",
                        eventText,
                        soldierType.FormatHealingJobName(),
                        job.Troops.GetQuantity().ToSeparateString(),
                        soldierType.FormatGroupName());
                    break;
                case JobType.Research:
                    jobResearch = (JobResearch)job;
                    // Research shows the node name with the next grade, Grade + 1, just as a
                    // building level-up does.
                    taskType = string.Format(ScriptLocalization.TermDefinition_TermExtensions.JobTypeResearch, jobResearch.AbilityNodeMaster.Name, jobResearch.Grade + 1);
                    break;
                case JobType.CreateEquipment:
                    jobCreateEquipment = (JobCreateEquipment)job;
                    // The creation prefix is concatenated directly with the "Name(grade)" text of
                    // the produced equipment.
                    taskType = ScriptLocalization.TermDefinition_TermExtensions.JobTypeCreateEquipment + jobCreateEquipment.Format();
                    break;
                case JobType.UpgradeEquipment:
                    jobUpgradeEquipment = (JobUpgradeEquipment)job;
                    // Evolution recipes get a different prefix from plain upgrades. Both then
                    // append the "Name(grade)" text of the required equipment.
                    jobTypeEquipment = jobUpgradeEquipment.EquipmentRecipeMaster.IsEvolution
                        ? ScriptLocalization.TermDefinition_TermExtensions.JobTypeEvolutionEquipment
                        : ScriptLocalization.TermDefinition_TermExtensions.JobTypeUpgradeEquipment;
                    taskType = jobTypeEquipment + jobUpgradeEquipment.Format();
                    break;
                case JobType.Boost:
                    jobBoost = (JobBoost)job;

                    // VIP activation gets a fixed remaining-time label. Any other boost shows the
                    // boost prefix followed by the consumable's name.
                    if (jobBoost.Code.ParameterCode == ParameterCode.ActivateVip)
                    {
                        taskType = ScriptLocalization.TermDefinition_TermExtensions.RemainderVipActivationTime;
                    }
                    else
                    {
                        taskType = ScriptLocalization.TermDefinition_TermExtensions.JobTypeBoost + jobBoost.ConsumableMaster.Info.Name;
                    }

                    break;
                case JobType.RallyPreparation:
                    jobRallyPreparation = (JobRallyPreparation)job;
                    // In recording mode the promoter's name is replaced by "***". Otherwise the
                    // rally's Promoter is cast to FieldDetail to reach its User, whose display
                    // name includes the alliance tag.
                    taskType = string.Format(
                        ScriptLocalization.TermDefinition_TermExtensions.JobTypeRallyPreparation,
                        isRecordingMode ? "***" : ((FieldDetail)jobRallyPreparation.RallyAttack.Item.Promoter).User.GetDisplayName());
                    break;
                case JobType.Expedition:
                    jobExpedition = (JobExpedition)job;
                    // An expedition shows the destination master's name inside the expedition
                    // pattern.
                    taskType = string.Format(ScriptLocalization.TermDefinition_TermExtensions.JobTypeExpeditionFormat, jobExpedition.ExpeditionDestinationMaster.Name);
                    break;
                case JobType.ExpeditionPreparation:
                    taskType = ScriptLocalization.TermDefinition_TermExtensions.JobTypeExpeditionPreparation;
                    break;
                default:
                    // An unhandled job type shows the raw enum name, which is not localized.
                    taskType = job.Discriminator.ToString();
                    break;
            }

            return taskType;
        }

        /// <summary>
        /// 通知を受け取る条件を文字列化します。
        /// </summary>
        /// <param name="mode">通知を受け取る条件</param>
        /// <returns>文字列化した通知を受け取る条件</returns>
        public static string Format(this PushNotificationEnabledMode mode)
        {
            // The three push modes map to their labels, and any other value gives an empty string.
            switch (mode)
            {
                case PushNotificationEnabledMode.AnyTime:
                    return ScriptLocalization.TermDefinition_TermExtensions.PushNotificationEnabledModeAnyTime;

                case PushNotificationEnabledMode.DayTime:
                    return ScriptLocalization.TermDefinition_TermExtensions.PushNotificationEnabledModeAnyDayTime;

                case PushNotificationEnabledMode.Off:
                    return ScriptLocalization.TermDefinition_TermExtensions.PushNotificationEnabledModeAnyOff;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 行軍タスクのタスクタイプを文字列化する
        /// </summary>
        /// <param name="job">行軍タスク</param>
        /// <returns>文字列化した行軍タスクのタスクタイプ</returns>
        public static string Format(this JobMarch job)
        {
            // This overload formats with recording mode off.
            return Format(job, false);
        }

        /// <summary>
        /// 行軍タスクのタスクタイプを文字列化する
        /// </summary>
        /// <param name="job">行軍タスク</param>
        /// <param name="isRecordingMode">録画用なら</param>
        /// <returns>文字列化した行軍タスクのタスクタイプ</returns>
        public static string Format(this JobMarch job, bool isRecordingMode)
        {
            MarchType marchType = job.MarchType;

            // A returning march ignores its destination and just wraps the GoBack label, so it
            // produces text even when DestinationInfo is null.
            if (marchType == MarchType.GoBack)
            {
                return string.Format(ScriptLocalization.TermDefinition_TermExtensions.JobMarchGoBack, marchType.Format());
            }

            // Any other march needs a destination, and without one the result is empty.
            if (job.DestinationInfo == null)
            {
                return string.Empty;
            }

            // Only user destinations are masked with "***" in recording mode; bosses, resource
            // areas and castles keep their names. The one-argument Format is used, so users and
            // castles include their alliance tag.
            string taskType = isRecordingMode && job.DestinationInfo.Discriminator == FieldDestinationInfoType.User ? "***" : job.DestinationInfo.Format();

            // For the four known destination types, the march label and a colon are put in front,
            // giving the march label, ":", then "[ABC]Name". For any other type the destination
            // text is returned alone, and the one-argument formatter gives an empty string for
            // those types.
            switch (job.DestinationInfo.Discriminator)
            {
                case FieldDestinationInfoType.User:
                case FieldDestinationInfoType.FieldBoss:
                case FieldDestinationInfoType.ResourceArea:
                case FieldDestinationInfoType.CrystalCastle:
                    taskType = marchType.Format() + ":" + taskType;
                    break;
            }

            return taskType;
        }

        /// <summary>
        /// 目的地情報を文字列化する
        /// </summary>
        /// <param name="fieldDestinationInfo">目的地情報</param>
        /// <param name="isRecordingMode">録画用なら</param>
        /// <returns>文字列化した目的地情報</returns>
        public static string Format(this FieldDestinationInfo fieldDestinationInfo, bool isRecordingMode)
        {
            // This two-argument overload differs from the one-argument Format in three ways. Null
            // input returns an empty string, user destinations are wrapped in
            // FieldDestinationInfoTypeUser and masked with "***" in recording mode, and crystal
            // castles are named without any alliance tag.
            if (fieldDestinationInfo == null)
            {
                return string.Empty;
            }

            switch (fieldDestinationInfo.Discriminator)
            {
                case FieldDestinationInfoType.User:
                    var info = fieldDestinationInfo as FieldDestinationInfoUser;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FieldDestinationInfoTypeUser, isRecordingMode ? "***" : info.Format());
                case FieldDestinationInfoType.FieldBoss:
                    var fieldBoss = fieldDestinationInfo as FieldDestinationInfoFieldBoss;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeFormat, fieldBoss.Name, fieldBoss.Level);
                case FieldDestinationInfoType.ResourceArea:
                    var resourceArea = fieldDestinationInfo as FieldDestinationInfoResourceArea;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeFormat, resourceArea.Name, resourceArea.Grade);
                case FieldDestinationInfoType.CrystalCastle:
                    var crystalCastle = fieldDestinationInfo as FieldDestinationInfoCrystalCastle;
                    return crystalCastle.PresentWorld.GetCrystalCastleName();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 分数として文字列化する
        /// </summary>
        /// <param name="fraction">分数</param>
        /// <returns>文字列化した分数</returns>
        public static string Format(this WelneLio.Common.Fraction<long> fraction)
        {
            // The numerator and denominator go through the long overload, so each is separated
            // before the two are joined.
            return FormatFraction(fraction.Top, fraction.Bottom);
        }

        /// <summary>
        /// 分数として文字列化する
        /// </summary>
        /// <param name="top">分子</param>
        /// <param name="bottom">分母</param>
        /// <returns>文字列化した分数</returns>
        public static string FormatFraction(long top, long bottom)
        {
            // Each side is formatted with ToSeparateString on its own, so large values keep their
            // grouping on both sides of the slash.
            return FormatFraction(top.ToSeparateString(), bottom.ToSeparateString());
        }

        /// <summary>
        /// 分数として文字列化する
        /// </summary>
        /// <param name="top">分子</param>
        /// <param name="bottom">分母</param>
        /// <returns>文字列化した分数</returns>
        public static string FormatFraction(string top, string bottom)
        {
            // The parts are concatenated with no spaces. The bottom value is not checked, so zero
            // is shown as given.
            return string.Concat(top, "/", bottom);
        }

        /// <summary>
        /// 分数として文字列化する
        /// </summary>
        /// <param name="value">上限値と現在値を持つ情報</param>
        /// <returns>文字列化した分数</returns>
        public static string FormatFraction(this RecoverableGainedValue value)
        {
            // The current value is shown over the capacity, and Capacity is converted to long
            // before formatting.
            return FormatFraction(value.Current, (long)value.Capacity);
        }

        /// <summary>
        /// タスクショートニングタイプを文字列化する
        /// </summary>
        /// <param name="type">タスクショートニングタイプ</param>
        /// <returns>文字列化したタスクショートニングタイプ</returns>
        public static string Format(this JobShorteningAbility type)
        {
            // Only the two shortening abilities have labels, and ShortenWithPoint uses the
            // complete-instantly text.
            switch (type)
            {
                case JobShorteningAbility.ShortenWithPoint:
                    return ScriptLocalization.TermDefinition_TermExtensions.JobShorteningAbilityCompleteInstantly;
                case JobShorteningAbility.RequestAllianceHelp:
                    return ScriptLocalization.TermDefinition_TermExtensions.JobShorteningAbilityRequestAllianceHelp;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// フィールドでの操作を文字列化する
        /// </summary>
        /// <param name="action">フィールドでの操作タイプ</param>
        /// <returns>文字列化したフィールドでの操作</returns>
        public static string Format(this Pages.Field.FieldDetailAction action)
        {
            // Each field action maps to a term, and several reuse terms from elsewhere. Teleport
            // and FieldBossSummon come from TermDefinition_FieldCellDialog, RankingAttackNpcEmpire
            // from TermDefinition_Common, and CrystalCastle and Colosseum are the same terms
            // GetCrystalCastleName uses. Unlisted actions give an empty string.
            switch (action)
            {
                case Pages.Field.FieldDetailAction.Attack:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionAttack;
                case Pages.Field.FieldDetailAction.GoBack:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionGoBack;
                case Pages.Field.FieldDetailAction.Reinforcement:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionReinforcement;
                case Pages.Field.FieldDetailAction.Scout:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionScout;
                case Pages.Field.FieldDetailAction.Collection:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionCollection;
                case Pages.Field.FieldDetailAction.Transport:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionTransport;
                case Pages.Field.FieldDetailAction.AllianceAttack:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionAllianceAllianceAttack;
                case Pages.Field.FieldDetailAction.City:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionCity;
                case Pages.Field.FieldDetailAction.Reward:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionReward;
                case Pages.Field.FieldDetailAction.Barrier:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionCrystalBarrier;
                case Pages.Field.FieldDetailAction.CrystalCastle:
                    return ScriptLocalization.TermDefinition_TermExtensions.CrystalCastle;
                case Pages.Field.FieldDetailAction.Prison:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionPrison;
                case Pages.Field.FieldDetailAction.TeleportRandom:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionTeleportRandom;
                case Pages.Field.FieldDetailAction.Colosseum:
                    return ScriptLocalization.TermDefinition_TermExtensions.Colosseum;
                case Pages.Field.FieldDetailAction.Teleport:
                    return ScriptLocalization.TermDefinition_FieldCellDialog.Teleport;
                case Pages.Field.FieldDetailAction.FieldBossSummon:
                    return ScriptLocalization.TermDefinition_FieldCellDialog.SummonFieldBoss;
                case Pages.Field.FieldDetailAction.WarTrace:
                    return ScriptLocalization.TermDefinition_TermExtensions.WarResult;
                case Pages.Field.FieldDetailAction.AllianceAttackDetail:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionAllianceAllianceAttackDetail;
                case Pages.Field.FieldDetailAction.DriftingFieldBossTrace:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailActionDriftingFieldBossTrace;
                case Pages.Field.FieldDetailAction.RankingAttackNpcEmpire:
                    return ScriptLocalization.TermDefinition_Common.Ranking;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 兵隊作成バリデーションの結果を文字列化する
        /// </summary>
        /// <param name="validation">兵隊作成バリデーションの結果</param>
        /// <param name="type">兵種</param>
        /// <returns>文字列化した兵隊作成バリデーションの結果</returns>
        public static string Format(this Pages.Soldier.SoldierCreationDialogModel.SoldierCreateValidation validation, SoldierType type)
        {
            // AlreadyInCreating inserts the type's group name and creation label. CapacityLimit
            // picks the weapon wording for DefenseForceAoE and the soldier wording otherwise.
            // ResourceDepletion needs no type, and any other result is empty.
            switch (validation)
            {
                case Pages.Soldier.SoldierCreationDialogModel.SoldierCreateValidation.AlreadyInCreating:
                    return string.Format(
                        ScriptLocalization.TermDefinition_TermExtensions.SoldierCreateValidationAlreadyInCreating,
                        type.FormatGroupName(),
                        type.FormatCreationJobName());
                case Pages.Soldier.SoldierCreationDialogModel.SoldierCreateValidation.CapacityLimit:
                    var target = type == SoldierType.DefenseForceAoE ? ScriptLocalization.TermDefinition_TermExtensions.SoldierCreateValidationWeapon : ScriptLocalization.TermDefinition_TermExtensions.SoldierCreateValidationSoldier;
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.SoldierCreateValidationCapacityLimit, type.FormatGroupName(), target);
                case Pages.Soldier.SoldierCreationDialogModel.SoldierCreateValidation.ResourceDepletion:
                    return ScriptLocalization.TermDefinition_TermExtensions.SoldierCreateValidationResourceDepletion;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 英雄の利用可能状態を文字列化する
        /// </summary>
        /// <param name="type">英雄の利用可能状態</param>
        /// <returns>文字列化した英雄の利用可能状態</returns>
        public static string Format(this Pages.March.ValiantAvailability type)
        {
            // Eleven availability states each have their own label, and any other value gives an
            // empty string.
            switch (type)
            {
                case Pages.March.ValiantAvailability.Available:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityAvailable;
                case Pages.March.ValiantAvailability.CannotMarshall:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityCannotMarshall;
                case Pages.March.ValiantAvailability.Captured:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityCaptured;
                case Pages.March.ValiantAvailability.Sealed:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilitySealed;
                case Pages.March.ValiantAvailability.Dead:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityDead;
                case Pages.March.ValiantAvailability.LackEnergy:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityLackEnergy;
                case Pages.March.ValiantAvailability.LackMaxEnergy:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityLackMaxEnergy;
                case Pages.March.ValiantAvailability.OnMarch:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityOnMarch;
                case Pages.March.ValiantAvailability.GoBack:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityGoBack;
                case Pages.March.ValiantAvailability.OnCollection:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityOnCollection;
                case Pages.March.ValiantAvailability.RallyPreparation:
                    return ScriptLocalization.TermDefinition_TermExtensions.ValiantAvailabilityRallyPreparation;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        ///  英雄の利用可能状態を文字列化したテキストを取得する。ボス出兵ボス詳細向け
        /// </summary>
        /// <param name="type">英雄の利用可能状態</param>
        /// <returns>文字列化した部隊準備不足の情報</returns>
        public static string FormatForMarchFieldBossMessage(this Pages.March.ValiantAvailability type)
        {
            // Every listed blocking state except LackMaxEnergy is wrapped, together with its
            // Format label, in one shared boss message. LackMaxEnergy has its own message, and
            // Available or any unlisted state gives an empty string.
            switch (type)
            {
                case Pages.March.ValiantAvailability.OnMarch:
                case Pages.March.ValiantAvailability.Dead:
                case Pages.March.ValiantAvailability.Captured:
                case Pages.March.ValiantAvailability.Sealed:
                case Pages.March.ValiantAvailability.LackEnergy:
                case Pages.March.ValiantAvailability.CannotMarshall:
                case Pages.March.ValiantAvailability.GoBack:
                case Pages.March.ValiantAvailability.OnCollection:
                case Pages.March.ValiantAvailability.RallyPreparation:
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.BossMessageValiantAvailabilityCannotMarshall, Format(type));
                case Pages.March.ValiantAvailability.LackMaxEnergy:
                    return ScriptLocalization.TermDefinition_TermExtensions.BossMessageValiantAvailabilityLackMaxEnergy;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 支配権オーナータイプを文字列化する
        /// </summary>
        /// <param name="type">支配権オーナータイプ</param>
        /// <returns>文字列化したフィールド支配権オーナータイプ</returns>
        public static string Format(this DominatingStatus type)
        {
            // The three dominating statuses map to their labels, and any other value gives an
            // empty string.
            switch (type)
            {
                case DominatingStatus.Dominating:
                    return ScriptLocalization.TermDefinition_TermExtensions.DominatingStatusDominating;
                case DominatingStatus.Protecting:
                    return ScriptLocalization.TermDefinition_TermExtensions.DominatingStatusProtecting;
                case DominatingStatus.Freedom:
                    return ScriptLocalization.TermDefinition_TermExtensions.DominatingStatusFreedom;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// お気に入り登録のタイプ名を返します
        /// </summary>
        /// <param name="type">お気に入り登録のタイプ</param>
        /// <returns>お気に入り登録のタイプ名</returns>
        public static string Format(this BookmarkType type)
        {
            // The three bookmark types map to their labels, and any other value gives an empty
            // string.
            switch (type)
            {
                case BookmarkType.Favorite:
                    return ScriptLocalization.TermDefinition_TermExtensions.BookmarkTypeFavorite;
                case BookmarkType.Hostile:
                    return ScriptLocalization.TermDefinition_TermExtensions.BookmarkTypeHostile;
                case BookmarkType.Friendly:
                    return ScriptLocalization.TermDefinition_TermExtensions.BookmarkTypeFriendly;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 装備レシピタイプを文字列化する
        /// </summary>
        /// <param name="type">装備レシピタイプ</param>
        /// <returns>文字列化した装備レシピタイプ</returns>
        public static string Format(this EquipmentRecipeType type)
        {
            // Creation, upgrade and evolution recipes map to their labels, and any other value
            // gives an empty string.
            switch (type)
            {
                case EquipmentRecipeType.Creation:
                    return ScriptLocalization.TermDefinition_TermExtensions.EquipmentRecipeTypeCreation;

                case EquipmentRecipeType.Upgrade:
                    return ScriptLocalization.TermDefinition_TermExtensions.EquipmentRecipeTypeUpgrade;

                case EquipmentRecipeType.Evolution:
                    return ScriptLocalization.TermDefinition_TermExtensions.EquipmentRecipeTypeEvolution;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// フィールドネーム表示用に文字列化する
        /// </summary>
        /// <param name="detail">詳細のユーザー情報やフィールド情報</param>
        /// <returns>フィールドネーム表示用の文字列</returns>
        public static string Format(this FieldDetail detail)
        {
            // A null detail gives an empty string. Player and NPC empires show the user's display
            // name with alliance tag. Bosses and resource cells show display name and grade in the
            // shared FieldDetailTypeFormat. Crystal castles are named by their world, and unlisted
            // types give an empty string.
            if (detail == null)
            {
                return string.Empty;
            }

            switch (detail.Discriminator)
            {
                case FieldDetailType.Empire:
                case FieldDetailType.NpcEmpire:
                    return detail.User.GetDisplayName();

                case FieldDetailType.FieldBoss:
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeFormat, detail.DisplayName, detail.DisplayGrade);

                case FieldDetailType.CrystalCastle:
                    FieldDetailCrystalCastle castle = (FieldDetailCrystalCastle)detail;
                    return castle.PresentWorld.GetCrystalCastleName();

                case FieldDetailType.Resource:
                    return string.Format(ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeFormat, detail.DisplayName, detail.DisplayGrade);

                case FieldDetailType.Obstacle:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeObstacle;

                case FieldDetailType.WarTrace:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeWarTrace;

                case FieldDetailType.DriftingFieldBossTrace:
                    return ScriptLocalization.TermDefinition_TermExtensions.FieldDetailTypeDriftingFieldBossTrace;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// フィールドボスの目安となる体力を割合で文字列化する
        /// </summary>
        /// <param name="detail">ボス情報</param>
        /// <returns>文字列化した目安となる体力</returns>
        public static string GetLifeSliderText(this FieldDetailFieldBoss detail)
        {
            // No text is produced for a missing boss, or for one whose RemainderTime, read through
            // the FieldDetail cast, is zero or negative.
            if (detail == null || ((FieldDetail)detail).RemainderTime.Ticks <= 0)
            {
                return string.Empty;
            }

            // Life is divided by MaxLife as a float ratio. For example, 2,500 of 10,000 gives
            // 0.25, which the "0.0%" pattern shows as "25.0%".
            float lifeRate = (float)detail.FieldBoss.Life / (float)detail.FieldBoss.FieldBossMaster.MaxLife;
            // The lower clamp of 0.001 means a boss at zero life still shows "0.1%".
            lifeRate = UnityEngine.Mathf.Clamp(lifeRate, 0.001f, 100.0f);
            string lifeText = lifeRate.ToString("0.0%");
            // The remaining time is written with Format(TimeSpan) inside the boss help pattern,
            // and the life text and this text are joined with one space.
            string bossHelpWindowText = string.Format(ScriptLocalization.TermDefinition.RemainingTimeOfBossHelpFormat, ((FieldDetail)detail).RemainderTime.Format());

            return string.Format("{0} {1}", lifeText, bossHelpWindowText);
        }

        /// <summary>
        /// 武器装備状態タイプを文字列化する
        /// </summary>
        /// <param name="info">武器装備状態</param>
        /// <returns>文字列化した武器装備状態</returns>
        public static string Format(this CraftEquipmentInfo info)
        {
            // Checks run in a fixed order: missing equipment, then missing material, then missing
            // coin. Status is checked for a running job only when none of these apply, and every
            // other status returns an empty string.
            if (info.LacksEquipment())
            {
                return ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoLackEquipmentToEvolve;
            }
            else if (info.LacksMaterial())
            {
                return ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoLackMaterial;
            }
            else if (info.LacksCoin())
            {
                return ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoLackCoin;
            }
            else
            {
                switch (info.Status)
                {
                    case CraftEquipmentAvailability.HasJob:
                        return ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoHasJob;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 武器ハウス特性抽選権使用状態を文字列化する
        /// </summary>
        /// <param name="info">武器ハウス特性抽選権使用状態</param>
        /// <returns>文字列化した武器ハウス特性抽選権使用状態</returns>
        public static string Format(this RedrawInstanceAbilityInfo info)
        {
            // Missing material is reported before missing coin, using the same texts as the
            // equipment check above. When neither applies, the result is an empty string.
            if (info.LacksMaterial())
            {
                return ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoLackMaterial;
            }
            else if (info.LacksCoin())
            {
                return ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoLackCoin;
            }

            return string.Empty;
        }

        /// <summary>
        /// アイテム表示のソートの順を文字列化する
        /// </summary>
        /// <param name="type">ソートの順</param>
        /// <returns>文字列化したソートの順</returns>
        public static string Format(this ItemSortType type)
        {
            // Grade uses the common term, while the other sort types use
            // TermDefinition_TermExtensions terms. Unlisted types give an empty string.
            switch (type)
            {
                case ItemSortType.Id:
                    return ScriptLocalization.TermDefinition_TermExtensions.ItemSortTypeId;
                case ItemSortType.Grade:
                    return ScriptLocalization.TermDefinition_Common.Grade;
                case ItemSortType.Rarity:
                    return ScriptLocalization.TermDefinition_TermExtensions.ItemSortTypeRarity;
                case ItemSortType.GetOrder:
                    return ScriptLocalization.TermDefinition_TermExtensions.ItemSortTypeGetOrder;
                case ItemSortType.Level:
                    return ScriptLocalization.TermDefinition_TermExtensions.ItemSortTypeLevel;
                case ItemSortType.NumberOfPossesion:
                    return ScriptLocalization.TermDefinition_TermExtensions.ItemSortTypeNumberOfPossesion;
                case ItemSortType.Recommend:
                    return ScriptLocalization.TermDefinition_TermExtensions.ItemSortTypeRecommend;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 同盟作戦ページからのバックの理由を文字列化する
        /// </summary>
        /// <param name="reason">理由</param>
        /// <returns>文字列化した理由</returns>
        public static string Format(this Pages.AllianceOperation.AllianceOperationPageBackReason reason)
        {
            // Only ErrorOccurred gives no text. CrystalCastleRobbed and any other reason fall to
            // the robbed message.
            switch (reason)
            {
                case Pages.AllianceOperation.AllianceOperationPageBackReason.ErrorOccurred:
                    return string.Empty;
                case Pages.AllianceOperation.AllianceOperationPageBackReason.CrystalCastleRobbed:
                default:
                    return ScriptLocalization.TermDefinition_TermExtensions.AllianceOperationPageBackReasonCrystalCastleRobbed;
            }
        }

        /// <summary>
        /// 例外からメッセージを取得する
        /// </summary>
        /// <param name="ex">取得したい例外</param>
        /// <returns>メッセージ</returns>
        public static string GetMessage(this ApplicationException ex)
        {
            // Without a message code, the exception's own Message is used, read through
            // System.Exception. Code 1 maps to the disconnect text and code 2 to the
            // update-required text. Code 0 and any other code give the generic error text.
            if (ex.MessageCode == null)
            {
                return ((System.Exception)ex).Message;
            }

            switch (ex.MessageCode)
            {
                case 0:
                    return ScriptLocalization.TermDefinition_ExceptionHandler.ErrorMessage;
                case 1:
                    return ScriptLocalization.TermDefinition_ExceptionHandler.Disconnected;
                case 2:
                    return ScriptLocalization.TermDefinition_ExceptionHandler.UpdateRequired;
                default:
                    return ScriptLocalization.TermDefinition_ExceptionHandler.ErrorMessage;
            }
        }

        /// <summary>
        /// コロシアム待機訪問権の期限切れアラートの説明文を、状態から取得する
        /// </summary>
        /// <param name="state">状態</param>
        /// <returns>期限切れアラートの説明文</returns>
        public static string GetVisitingHasExpiredDescription(this ColosseumStateForUser state)
        {
            // The teleport-side states share one text, and the return-side states, including
            // Joining, share another. Any other state throws ArgumentException naming that state,
            // so callers must only pass these five.
            switch (state)
            {
                case ColosseumStateForUser.WaitingForTeleport:
                case ColosseumStateForUser.Teleporting:
                    return ScriptLocalization.TermDefinition_TermExtensions.MoveToWaitingTeleportPageWhenTeleporting;
                case ColosseumStateForUser.WaitingForReturn:
                case ColosseumStateForUser.Returning:
                case ColosseumStateForUser.Joining:
                    return ScriptLocalization.TermDefinition_TermExtensions.MoveToWaitingTeleportPageWhenReturning;
                default:
                    throw new System.ArgumentException("Invalid Argument : " + state);
            }
        }

        /// <summary>
        /// ランキングイベントの記録を文字列化する
        /// </summary>
        /// <param name="record">ランキングイベントの記録</param>
        /// <returns>記録の文字列</returns>
        public static string Format(this RankingEventRankRecord record)
        {
            // A point record puts RecordString into the point pattern. A time-attack record
            // converts its seconds with TimeSpan.FromSeconds and uses the default TimeSpan text,
            // so 3725 seconds gives "01:02:05". A null time shows "---", and any other record type
            // throws ArgumentException.
            switch (record.Discriminator)
            {
                case RankingEventRankRecordType.Point:
                    return string.Format(ScriptLocalization.TermDefinition_EventContent.PointFormat, record.RecordString);

                case RankingEventRankRecordType.TimeAttack:
                    var record2 = (RankingEventRankRecordTimeAttack)record;
                    return record2.TimeRecord != null ? System.TimeSpan.FromSeconds(record2.TimeRecord.Value).ToString() : "---";

                default:
                    throw new System.ArgumentException("Invalid Argument : " + record.Discriminator);
            }
        }

        /// <summary>
        /// ワールド情報から城の名称を取得する
        /// </summary>
        /// <param name="world">ワールド情報</param>
        /// <returns>コロシアムのワールドならコロシアム、それ以外なら水晶城の名称</returns>
        public static string GetCrystalCastleName(this World world)
        {
            // A Colosseum world gives the Colosseum label, and every other world type gives the
            // crystal castle label.
            return world.WorldType == WorldType.Colosseum ? ScriptLocalization.TermDefinition_TermExtensions.Colosseum : ScriptLocalization.TermDefinition_TermExtensions.CrystalCastle;
        }

        /// <summary>
        /// ユーザーアウトラインからワールド名を返す
        /// </summary>
        /// <param name="userOutline">ユーザーアウトライン</param>
        /// <returns>ワールド種類に応じたワールド名</returns>
        public static string GetCrystalCastleName(this UserOutline userOutline)
        {
            // This overload decides by home world rather than by world type: in the home world it
            // gives the crystal castle label, anywhere else the Colosseum.
            return userOutline.IsInHomeWorld ? ScriptLocalization.TermDefinition_TermExtensions.CrystalCastle : ScriptLocalization.TermDefinition_TermExtensions.Colosseum;
        }

        /// <summary>
        /// 捕虜英雄執行タイプの期限フォーマット文章を文字列化する
        /// </summary>
        /// <param name="value">捕虜英雄執行タイプ</param>
        /// <returns>捕虜英雄執行タイプの期限フォーマット文章の文字列</returns>
        public static string GetCapturedValiantExecutionTypeFormat(this CapturedValiantExecutionType value)
        {
            // Disappear and any unlisted value share the disappear pattern.
            switch (value)
            {
                case CapturedValiantExecutionType.Relase:
                    return ScriptLocalization.TermDefinition_TermExtensions.UntilReleaseFormat;
                case CapturedValiantExecutionType.Seal:
                    return ScriptLocalization.TermDefinition_TermExtensions.UntilSealFormat;
                case CapturedValiantExecutionType.Disappear:
                default:
                    return ScriptLocalization.TermDefinition_TermExtensions.UntilDisappearFormat;
            }
        }

        /// <summary>
        /// 捕虜英雄執行タイプの期限文言を文字列化する
        /// </summary>
        /// <param name="value">捕虜英雄執行タイプ</param>
        /// <returns>捕虜英雄執行タイプの期限文言の文字列</returns>
        public static string GetUntilExecutionStringByCapturedValiantExecutionType(this CapturedValiantExecutionType value)
        {
            // As with the format pattern, Disappear and any unlisted value share the disappear
            // text.
            switch (value)
            {
                case CapturedValiantExecutionType.Relase:
                    return ScriptLocalization.TermDefinition_CapturedValiantContent.UntilRelease;
                case CapturedValiantExecutionType.Seal:
                    return ScriptLocalization.TermDefinition_CapturedValiantContent.UntilSealing;
                case CapturedValiantExecutionType.Disappear:
                default:
                    return ScriptLocalization.TermDefinition_CapturedValiantContent.UntilDisappear;
            }
        }

        /// <summary>
        /// 捕虜英雄執行タイプの直前文言を文字列化する
        /// </summary>
        /// <param name="value">捕虜英雄執行タイプ</param>
        /// <returns>捕虜英雄執行タイプの直前文言の文字列</returns>
        public static string GetToExecutionStringByCapturedValiantExecutionType(this CapturedValiantExecutionType value)
        {
            // Only Relase has its own text. Seal, Disappear and any other value all use the
            // sealing text.
            switch (value)
            {
                case CapturedValiantExecutionType.Relase:
                    return ScriptLocalization.TermDefinition_ValiantCapturedPage.ToRelease;
                case CapturedValiantExecutionType.Seal:
                default:
                    return ScriptLocalization.TermDefinition_ValiantCapturedPage.ToSeal;
            }
        }
    }
}
