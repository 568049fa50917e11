/*
 * Exposes localization terms as read-only static string properties, so callers get translated text
 * by property name instead of typing key strings. Each getter passes one fixed literal key to Get
 * and returns the result unchanged. No property stores a value, so there is no shared state and no
 * order in which they must be called. Terms used across the whole UI sit in TermDefinition, and
 * each sibling class named TermDefinition_<Screen> adds that screen name as a middle key segment.
 * Terms whose summaries show {0} or {1} are composite format strings, which the caller fills in
 * after reading them.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        public static partial class TermDefinition
        {
            #region R

            /// <summary>
            /// Every getter in this class reads its text through Get on each access and returns no
            /// stored copy. Each key is the literal "TermDefinition/" followed by the term name, so
            /// the key must match the term in the localization tables exactly.
            /// </summary>
            public static string Reinforce
            {
                // Worked key: this getter sends "TermDefinition/Reinforce". Renaming the property
                // changes only the C# name; the literal and its table entry stay as they are, so
                // callers of the renamed property still get the same text.
                get { return Get("TermDefinition/Reinforce"); }
            }

            /// <summary>
            /// Reinforce, Reinforcement and ReinforcementMember share a name prefix but not their
            /// text. Each has its own literal key and needs its own entry in every language.
            /// </summary>
            public static string Reinforcement
            {
                get { return Get("TermDefinition/Reinforcement"); }
            }

            public static string ReinforcementMember
            {
                get { return Get("TermDefinition/ReinforcementMember"); }
            }

            /// <summary>
            /// This is a format term. The caller supplies the values for its placeholders, so the
            /// placeholder count in every translation must match what the caller passes.
            /// </summary>
            public static string RemainderFormat
            {
                get { return Get("TermDefinition/RemainderFormat"); }
            }

            /// <summary>
            /// This is a separate term from RemainderFormat, so translators can set the spacing per
            /// language. Keep the two keys distinct.
            /// </summary>
            public static string RemainderWithSpaceFormat
            {
                get { return Get("TermDefinition/RemainderWithSpaceFormat"); }
            }

            public static string RemainingTime
            {
                // RemainingTime is the plain label. The two time format terms below are separate
                // keys, so editing this label never changes their text, and the reverse holds too.
                get { return Get("TermDefinition/RemainingTime"); }
            }

            /// <summary>
            /// This is a format term. The placeholders in each translation must match the arguments
            /// the calling screen supplies.
            /// </summary>
            public static string RemainingTimeOfBossHelpFormat
            {
                // The getter takes no arguments, so placeholders are filled only after it returns,
                // for example string.Format(RemainingTimeOfBossHelpFormat, value) in the caller.
                get { return Get("TermDefinition/RemainingTimeOfBossHelpFormat"); }
            }

            /// <summary>
            /// This is a format term. Every translation must keep the same placeholder indices as
            /// the other languages.
            /// </summary>
            public static string RemainingTimeToResetFormat
            {
                get { return Get("TermDefinition/RemainingTimeToResetFormat"); }
            }

            /// <summary>
            /// Remove
            /// </summary>
            public static string RemoveBookmark
            {
                // RemoveBookmark here and DeleteBookmark in TermDefinition_BookmarkDialogManager
                // have different keys, so the two places can word the action differently in each
                // language.
                get { return Get("TermDefinition/RemoveBookmark"); }
            }

            public static string RemoveEnhancer
            {
                // RemoveEnhancer, SortEnhancer and UpgradeEnhancer are three independent keys
                // filed under different region letters. Search by the word Enhancer to find all of
                // them when changing related wording.
                get { return Get("TermDefinition/RemoveEnhancer"); }
            }

            public static string Repairing
            {
                // Repairing and TitleForDefenseSoldierRepairing are separate terms. Changing one
                // leaves the other's text unchanged.
                get { return Get("TermDefinition/Repairing"); }
            }

            public static string ResourceDetail
            {
                get { return Get("TermDefinition/ResourceDetail"); }
            }

            /// <summary>
            /// This is a format term. The placeholders in each translation must match the arguments
            /// the calling screen supplies.
            /// </summary>
            public static string ResourceNeededForHealingFormat
            {
                get { return Get("TermDefinition/ResourceNeededForHealingFormat"); }
            }

            #endregion

            #region S

            /// <summary>
            /// The region letters group properties by the first letter of the name only for editor
            /// folding. Regions have no effect on the compiled code or on which key a getter sends.
            /// </summary>
            public static string Search
            {
                // Search, SearchResults and SearchByAllianceName each send their own key, so the
                // same word in different labels can be translated differently.
                get { return Get("TermDefinition/Search"); }
            }

            public static string SearchByAllianceName
            {
                get { return Get("TermDefinition/SearchByAllianceName"); }
            }

            public static string SearchEffectiveTitleHolder
            {
                get { return Get("TermDefinition/SearchEffectiveTitleHolder"); }
            }

            public static string SearchResults
            {
                get { return Get("TermDefinition/SearchResults"); }
            }

            public static string SeeAllReward
            {
                get { return Get("TermDefinition/SeeAllReward"); }
            }

            public static string SendMailToAllMembers
            {
                get { return Get("TermDefinition/SendMailToAllMembers"); }
            }

            public static string SettingOfRecommendedAllianceChanged
            {
                // Long sentence-like term names are used as they stand in the key, so the literal
                // must match the table entry character for character.
                get { return Get("TermDefinition/SettingOfRecommendedAllianceChanged"); }
            }

            public static string Skip
            {
                // Skip sends the shared key "TermDefinition/Skip", so every screen reading it
                // shows the same text. A screen that needs different wording would need its own
                // key in a TermDefinition_<Screen> class.
                get { return Get("TermDefinition/Skip"); }
            }

            public static string Soldier
            {
                get { return Get("TermDefinition/Soldier"); }
            }

            /// <summary>
            /// In the SoldierType_ terms the underscore belongs to the term name. The key is
            /// "TermDefinition/SoldierType_Cavalry" with no extra slash. The nested classes below
            /// work differently: there the underscore in the class name stands for a slash in the
            /// key.
            /// </summary>
            public static string SoldierType_Cavalry
            {
                get { return Get("TermDefinition/SoldierType_Cavalry"); }
            }

            /// <summary>
            /// The key keeps this exact spelling. Changing either the property or the key string
            /// alone would leave the lookup without a matching term.
            /// </summary>
            public static string SoldierType_Infantary
            {
                get { return Get("TermDefinition/SoldierType_Infantary"); }
            }

            public static string SoldierType_Ranged
            {
                get { return Get("TermDefinition/SoldierType_Ranged"); }
            }

            public static string SoldierType_Siege
            {
                get { return Get("TermDefinition/SoldierType_Siege"); }
            }

            public static string SoldierTypeDescription
            {
                // SoldierTypeDescription has no underscore and is a separate key from the four
                // SoldierType_ terms.
                get { return Get("TermDefinition/SoldierTypeDescription"); }
            }

            public static string SortEnhancer
            {
                get { return Get("TermDefinition/SortEnhancer"); }
            }

            public static string Switch
            {
                get { return Get("TermDefinition/Switch"); }
            }

            public static string SwitchLeader
            {
                // Switch and SwitchLeader are separate keys. The longer name does not reuse the
                // shorter term's text.
                get { return Get("TermDefinition/SwitchLeader"); }
            }

            public static string Symbol
            {
                get { return Get("TermDefinition/Symbol"); }
            }

            #endregion

            #region T

            /// <summary>
            /// TimeOut and TimeoutError are different terms with different keys, so a change to one
            /// never reaches the other.
            /// </summary>
            public static string TimeOut
            {
                get { return Get("TermDefinition/TimeOut"); }
            }

            /// <summary>
            /// 一定時間で応答がありませんでしたので処理を中断しました。
            /// </summary>
            public static string TimeoutError
            {
                get { return Get("TermDefinition/TimeoutError"); }
            }

            public static string TimeToDominationCompleted
            {
                get { return Get("TermDefinition/TimeToDominationCompleted"); }
            }

            public static string TitleForBookmarkCapacity
            {
                get { return Get("TermDefinition/TitleForBookmarkCapacity"); }
            }

            /// <summary>
            /// Each TitleFor term sends its own key under the shared TermDefinition prefix, not
            /// under a screen segment, so any screen can read these titles.
            /// </summary>
            public static string TitleForChangeRank
            {
                get { return Get("TermDefinition/TitleForChangeRank"); }
            }

            public static string TitleForDefenseSoldierRepairing
            {
                get { return Get("TermDefinition/TitleForDefenseSoldierRepairing"); }
            }

            public static string TitleForFinalConfirmationDissolving
            {
                get { return Get("TermDefinition/TitleForFinalConfirmationDissolving"); }
            }

            public static string TitleForHelp
            {
                get { return Get("TermDefinition/TitleForHelp"); }
            }

            public static string TitleForHospital
            {
                get { return Get("TermDefinition/TitleForHospital"); }
            }

            public static string TitleForLeaveFromAlliance
            {
                get { return Get("TermDefinition/TitleForLeaveFromAlliance"); }
            }

            public static string TotalBonus
            {
                // TotalBonus returns only the label text. No value is computed or formatted in
                // this getter.
                get { return Get("TermDefinition/TotalBonus"); }
            }

            public static string TrackOperation
            {
                get { return Get("TermDefinition/TrackOperation"); }
            }

            public static string Troops
            {
                get { return Get("TermDefinition/Troops"); }
            }

            public static string TroopsInformation
            {
                get { return Get("TermDefinition/TroopsInformation"); }
            }

            #endregion

            #region U

            /// <summary> 未配属(一般兵) </summary>
            public static string Unassigned
            {
                // Unassigned is the plain label, and UnassignedFormat just below is its format
                // counterpart. They are separate keys and must be kept in step by hand in each
                // language.
                get { return Get("TermDefinition/Unassigned"); }
            }

            /// <summary> 未配属({0:N0}) </summary>
            public static string UnassignedFormat
            {
                // Going by the summary, {0:N0} carries a format specifier. If the caller runs
                // string.Format with 12345 under an English culture, N0 renders "12,345": group
                // separators and no decimals.
                get { return Get("TermDefinition/UnassignedFormat"); }
            }

            /// <summary>
            /// This is a plain term with no placeholders. It is returned as stored.
            /// </summary>
            public static string Uncounted
            {
                get { return Get("TermDefinition/Uncounted"); }
            }

            public static string UnderApplication
            {
                get { return Get("TermDefinition/UnderApplication"); }
            }

            public static string UnexpectedException
            {
                // Reading UnexpectedException only returns Get's text. The getter itself neither
                // raises nor handles any exception.
                get { return Get("TermDefinition/UnexpectedException"); }
            }

            public static string UnknownName
            {
                get { return Get("TermDefinition/UnknownName"); }
            }

            public static string UnknownTime
            {
                // UnknownName and UnknownTime are separate keys. Each returns whatever text Get
                // finds for its own literal.
                get { return Get("TermDefinition/UnknownTime"); }
            }

            public static string Unnecessary
            {
                get { return Get("TermDefinition/Unnecessary"); }
            }

            public static string Unranked
            {
                get { return Get("TermDefinition/Unranked"); }
            }

            public static string UntilArrival
            {
                get { return Get("TermDefinition/UntilArrival"); }
            }

            public static string UntilWishGranted
            {
                get { return Get("TermDefinition/UntilWishGranted"); }
            }

            public static string UpdateComment
            {
                // UpdateComment and UpgradeEnhancer sit next to each other only because regions
                // are alphabetical. They share nothing else.
                get { return Get("TermDefinition/UpdateComment"); }
            }

            public static string UpgradeEnhancer
            {
                get { return Get("TermDefinition/UpgradeEnhancer"); }
            }

            /// <summary>
            /// {0}時
            /// </summary>
            /// <remarks>{0}:数値が入ります</remarks>
            public static string UponFormat
            {
                // Worked example from the summary text: string.Format(UponFormat, 9) yields "9時".
                // The remark says {0} takes a number.
                get { return Get("TermDefinition/UponFormat"); }
            }

            public static string UseConsumable
            {
                get { return Get("TermDefinition/UseConsumable"); }
            }

            #endregion

            #region W

            public static string WhenPermissionNeeded
            {
                // WhenPermissionNeeded is returned as stored. The getter checks no permission.
                get { return Get("TermDefinition/WhenPermissionNeeded"); }
            }

            public static string Wish
            {
                get { return Get("TermDefinition/Wish"); }
            }

            public static string WishUponCrystalCastle
            {
                get { return Get("TermDefinition/WishUponCrystalCastle"); }
            }

            /// <summary>
            /// This is the format variant of WishUponCrystalCastle. The two are separate keys, and
            /// only this one expects placeholder arguments.
            /// </summary>
            public static string WishUponCrystalCastleFormat
            {
                get { return Get("TermDefinition/WishUponCrystalCastleFormat"); }
            }

            public static string WoundedDefenseSoldier
            {
                // WoundedDefenseSoldier and WoundedSoldier are separate keys, so each can be
                // worded on its own.
                get { return Get("TermDefinition/WoundedDefenseSoldier"); }
            }

            public static string WoundedSoldier
            {
                get { return Get("TermDefinition/WoundedSoldier"); }
            }

            #endregion

            #region Y

            public static string Yes
            {
                // Yes is the last shared term. The classes that follow are siblings nested
                // directly in ScriptLocalization, not inside TermDefinition.
                get { return Get("TermDefinition/Yes"); }
            }

            #endregion
        }

        /// <summary>
        /// The nested classes from here on use keys of the form
        /// "TermDefinition/&lt;screen&gt;/&lt;term&gt;". Renaming a class does not change its key
        /// prefix, because each key is a literal string.
        /// </summary>
        public static class TermDefinition_AbilityNodeDetailDialog
        {
            #region E

            /// <summary>
            /// 所持数
            /// </summary>
            public static string EffectAmmount
            {
                // The key keeps this exact spelling. A renamed key would no longer find the
                // existing table entry.
                get { return Get("TermDefinition/AbilityNodeDetailDialog/EffectAmmount"); }
            }

            /// <summary>
            /// {0}の研究
            /// </summary>
            /// <remarks>{0}:数値が入ります</remarks>
            public static string ResearchOfFormat
            {
                // Worked key: class TermDefinition_AbilityNodeDetailDialog plus term
                // ResearchOfFormat gives
                // "TermDefinition/AbilityNodeDetailDialog/ResearchOfFormat". With the summary
                // text, string.Format(text, 3) gives "3の研究".
                get { return Get("TermDefinition/AbilityNodeDetailDialog/ResearchOfFormat"); }
            }

            #endregion
        }

        /// <summary>
        /// As a plain static class that is not partial, it declares no Get of its own. The
        /// unqualified Get in its getters therefore binds to the enclosing ScriptLocalization's
        /// static Get, and the same holds for every non-partial sibling class below.
        /// </summary>
        public static class TermDefinition_AbilityTreeView
        {
            #region S

            /// <summary>
            /// ({0}/{1})
            /// </summary>
            /// <remarks>
            /// {0}:数値が入ります
            /// {1}:数値が入ります
            /// </remarks>
            public static string ResearchFormat
            {
                // Worked example from the summary: string.Format(ResearchFormat, 2, 10) gives
                // "(2/10)". Both placeholders take numbers according to the remarks.
                get { return Get("TermDefinition/AbilityTreeView/ResearchFormat"); }
            }

            public static string SkillFormat
            {
                // SkillFormat has a key separate from ResearchFormat. Its placeholders are not
                // documented here, so callers must pass what its table text expects.
                get { return Get("TermDefinition/AbilityTreeView/SkillFormat"); }
            }

            #endregion
        }

        /// <summary>
        /// Key segment for this class is "AbilityUpgradeAbilityContent", the class name after
        /// "TermDefinition_". The getter's literal spells it out instead of deriving it.
        /// </summary>
        public static class TermDefinition_AbilityUpgradeAbilityContent
        {
            #region U

            /// <summary>
            /// {0}獲得
            /// </summary>
            /// <remarks>{0}:数値が入ります</remarks>
            public static string UnlockOfFormat
            {
                // {0} takes one number. Translations may move the placeholder but must keep the
                // index 0.
                get { return Get("TermDefinition/AbilityUpgradeAbilityContent/UnlockOfFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AbilityUpgradeDialog
        {
            #region A

            /// <summary>
            /// 実際にかかる時間
            /// </summary>
            public static string ActualTimeRequired
            {
                // ActualTimeRequired and BasicTimeRequired return labels only. The times shown
                // next to them are not computed or formatted here.
                get { return Get("TermDefinition/AbilityUpgradeDialog/ActualTimeRequired"); }
            }

            #endregion

            #region B

            /// <summary>
            /// 基本時間
            /// </summary>
            public static string BasicTimeRequired
            {
                get { return Get("TermDefinition/AbilityUpgradeDialog/BasicTimeRequired"); }
            }

            #endregion

            #region L

            public static string LevelIsMax
            {
                // LevelIsMax, LevelUpCondition and LevelUpReward are three independent keys under
                // the AbilityUpgradeDialog segment.
                get { return Get("TermDefinition/AbilityUpgradeDialog/LevelIsMax"); }
            }

            public static string LevelUpCondition
            {
                get { return Get("TermDefinition/AbilityUpgradeDialog/LevelUpCondition"); }
            }

            public static string LevelUpReward
            {
                get { return Get("TermDefinition/AbilityUpgradeDialog/LevelUpReward"); }
            }

            #endregion

            #region R

            public static string RequiredResource
            {
                // RequiredResource here has a different key from the shared
                // TermDefinition/ResourceDetail, so the two can differ per language.
                get { return Get("TermDefinition/AbilityUpgradeDialog/RequiredResource"); }
            }

            #endregion

            #region S

            /// <summary>
            /// 研究開始
            /// </summary>
            public static string StartResearch
            {
                get { return Get("TermDefinition/AbilityUpgradeDialog/StartResearch"); }
            }

            #endregion

            #region T

            /// <summary>
            /// {0} Lv.{1}
            /// </summary>
            /// <remarks>
            /// {0}:数値が入ります
            /// {1}:数値が入ります
            /// </remarks>
            public static string TitleFormat
            {
                // Worked example from the summary: string.Format(TitleFormat, 7, 3) gives "7
                // Lv.3". {0} comes first in the text, but translations may place the indices in
                // any order.
                get { return Get("TermDefinition/AbilityUpgradeDialog/TitleFormat"); }
            }

            #endregion

            #region U

            /// <summary>
            /// 研究完了まで
            /// </summary>
            public static string UntilAbilityUpgradeCompletionFormat
            {
                // Like every getter here, this one passes no arguments to Get. Any filling of the
                // returned text is left to the caller.
                get { return Get("TermDefinition/AbilityUpgradeDialog/UntilAbilityUpgradeCompletionFormat"); }
            }

            #endregion
        }

        /// <summary>
        /// Key segment "AchievementDialog" keeps these tab-like terms apart from same-named terms
        /// elsewhere.
        /// </summary>
        public static class TermDefinition_AchievementDialog
        {
            #region A

            /// <summary>
            /// 盟国別実績
            /// </summary>
            public static string AllianceAchievement
            {
                get { return Get("TermDefinition/AchievementDialog/AllianceAchievement"); }
            }

            #endregion

            #region L

            public static string Leaderboard
            {
                // Leaderboard, Overall and Weekly are separate keys. Adding a label means adding
                // both a property and a matching table entry.
                get { return Get("TermDefinition/AchievementDialog/Leaderboard"); }
            }

            #endregion

            #region O

            /// <summary>
            /// オーバーオール
            /// </summary>
            public static string Overall
            {
                get { return Get("TermDefinition/AchievementDialog/Overall"); }
            }

            #endregion

            #region W

            public static string Weekly
            {
                get { return Get("TermDefinition/AchievementDialog/Weekly"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceApplicantDialog
        {
            #region A

            /// <summary>
            /// {0}名応募
            /// </summary>
            /// <remarks>{0}:数値が入ります</remarks>
            public static string ApplicantFormat
            {
                // Worked example from the summary: string.Format(ApplicantFormat, 5) gives "5名応募".
                get { return Get("TermDefinition/AllianceApplicantDialog/ApplicantFormat"); }
            }

            #endregion
        }

        /// <summary>
        /// Keys for this class use the segment "AllianceBoardCreationPage". The model class just
        /// below uses its own segment "AllianceBoardCreationPageModel", so terms with the same name
        /// in the two would still have different keys.
        /// </summary>
        public static class TermDefinition_AllianceBoardCreationPage
        {
            #region B

            public static string Body
            {
                get { return Get("TermDefinition/AllianceBoardCreationPage/Body"); }
            }

            public static string BodyIsEmpty
            {
                // BodyIsEmpty and SubjectIsEmpty only return message text. The emptiness check
                // itself is not made here.
                get { return Get("TermDefinition/AllianceBoardCreationPage/BodyIsEmpty"); }
            }

            #endregion

            #region C

            public static string ContentIsSameAsBeforeEdit
            {
                get { return Get("TermDefinition/AllianceBoardCreationPage/ContentIsSameAsBeforeEdit"); }
            }

            #endregion

            #region P

            public static string PinAtTopOfTheBoard
            {
                // The same term name exists in TermDefinition_AllianceBoardMenuDialog. The keys
                // differ by screen segment, so the two can be translated differently.
                get { return Get("TermDefinition/AllianceBoardCreationPage/PinAtTopOfTheBoard"); }
            }

            public static string Post
            {
                get { return Get("TermDefinition/AllianceBoardCreationPage/Post"); }
            }

            public static string PostCount
            {
                get { return Get("TermDefinition/AllianceBoardCreationPage/PostCount"); }
            }

            public static string ProceedToDiscardEditedContent
            {
                // ProceedToDiscardEditedContent and ProceedToDiscardEnteredContent differ by one
                // word and have separate keys. Using the wrong property shows the other text
                // without any error.
                get { return Get("TermDefinition/AllianceBoardCreationPage/ProceedToDiscardEditedContent"); }
            }

            public static string ProceedToDiscardEnteredContent
            {
                get { return Get("TermDefinition/AllianceBoardCreationPage/ProceedToDiscardEnteredContent"); }
            }

            #endregion

            #region S

            public static string Subject
            {
                get { return Get("TermDefinition/AllianceBoardCreationPage/Subject"); }
            }

            public static string SubjectIsEmpty
            {
                get { return Get("TermDefinition/AllianceBoardCreationPage/SubjectIsEmpty"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceBoardCreationPageModel
        {
            #region C

            public static string Create
            {
                // Create and Edit return fixed words. Choosing between them is up to the caller.
                get { return Get("TermDefinition/AllianceBoardCreationPageModel/Create"); }
            }

            #endregion

            #region E

            public static string Edit
            {
                get { return Get("TermDefinition/AllianceBoardCreationPageModel/Edit"); }
            }

            #endregion

            #region M

            /// <summary>
            /// {0}掲示板のメッセージ
            /// </summary>
            /// <remarks>{0}:文字が入ります</remarks>
            public static string MessageFormat
            {
                // Worked example from the summary: string.Format(MessageFormat, "X") gives
                // "X掲示板のメッセージ". The remark marks {0} as text, not a number.
                get { return Get("TermDefinition/AllianceBoardCreationPageModel/MessageFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceBoardItemDetailDialog
        {
            #region M

            public static string Message
            {
                get { return Get("TermDefinition/AllianceBoardItemDetailDialog/Message"); }
            }

            public static string MessageDetail
            {
                // Message and MessageDetail are separate keys within the
                // AllianceBoardItemDetailDialog segment.
                get { return Get("TermDefinition/AllianceBoardItemDetailDialog/MessageDetail"); }
            }

            #endregion
        }

        public static partial class TermDefinition_AllianceBoardMenuDialog
        {
            #region A

            public static string AllianceBoardMenu
            {
                // This class is partial, so an unqualified Get in it resolves to a member of the
                // class itself if one is declared, and otherwise to the enclosing
                // ScriptLocalization.
                get { return Get("TermDefinition/AllianceBoardMenuDialog/AllianceBoardMenu"); }
            }

            #endregion

            #region D

            public static string DeleteMessage
            {
                // DeleteMessage and DeletingThisMessage are separate keys. Wording changes to one
                // do not follow to the other.
                get { return Get("TermDefinition/AllianceBoardMenuDialog/DeleteMessage"); }
            }

            public static string DeletingThisMessage
            {
                get { return Get("TermDefinition/AllianceBoardMenuDialog/DeletingThisMessage"); }
            }

            #endregion

            #region E

            public static string EditMessage
            {
                get { return Get("TermDefinition/AllianceBoardMenuDialog/EditMessage"); }
            }

            #endregion

            #region P

            public static string PinAtTopOfTheBoard
            {
                // Key "TermDefinition/AllianceBoardMenuDialog/PinAtTopOfTheBoard" is distinct from
                // the creation page's key with the same term name.
                get { return Get("TermDefinition/AllianceBoardMenuDialog/PinAtTopOfTheBoard"); }
            }

            public static string PinningThisMessageAtTheTopOfTheAllianceBoard
            {
                get { return Get("TermDefinition/AllianceBoardMenuDialog/PinningThisMessageAtTheTopOfTheAllianceBoard"); }
            }

            public static string PostingThisMessageToAllianceChat
            {
                get { return Get("TermDefinition/AllianceBoardMenuDialog/PostingThisMessageToAllianceChat"); }
            }

            public static string PostToAllianceChat
            {
                // PostToAllianceChat and PostingThisMessageToAllianceChat are separate terms with
                // their own entries.
                get { return Get("TermDefinition/AllianceBoardMenuDialog/PostToAllianceChat"); }
            }

            #endregion

            #region U

            public static string Unpin
            {
                // Unpin and UnpinningThisMessage follow the same split as the pin terms above,
                // with one key each.
                get { return Get("TermDefinition/AllianceBoardMenuDialog/Unpin"); }
            }

            public static string UnpinningThisMessage
            {
                get { return Get("TermDefinition/AllianceBoardMenuDialog/UnpinningThisMessage"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceBoardPage
        {
            #region A

            /// <summary>
            /// 掲示板
            /// </summary>
            public static string AllianceBoard
            {
                get { return Get("TermDefinition/AllianceBoardPage/AllianceBoard"); }
            }

            #endregion

            #region N

            public static string NoMessages
            {
                // NoMessages returns text only. Whether the list is empty is decided by the
                // caller.
                get { return Get("TermDefinition/AllianceBoardPage/NoMessages"); }
            }

            #endregion

            #region P

            public static string PostCountHasReachedTheLimitDeleteExistingMessage
            {
                // The limit named in this term is not read or enforced in this getter. It returns
                // only the stored text.
                get { return Get("TermDefinition/AllianceBoardPage/PostCountHasReachedTheLimitDeleteExistingMessage"); }
            }

            #endregion

            #region R

            /// <summary>
            /// The rank number is part of the term name and the key. Only the table text is shown
            /// to players.
            /// </summary>
            public static string RequiresRank4OrMorePermissionToModifyAllianceBoard
            {
                get { return Get("TermDefinition/AllianceBoardPage/RequiresRank4OrMorePermissionToModifyAllianceBoard"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceConfirmationDialog
        {
            #region J

            /// <summary>
            /// {0}に振られました。
            /// </summary>
            /// <remarks>{0}:文字が入ります</remarks>
            public static string JoinedFormat
            {
                // Worked example from the summary: string.Format(JoinedFormat, name) puts the name
                // where {0} sits. The remark marks it as text.
                get { return Get("TermDefinition/AllianceConfirmationDialog/JoinedFormat"); }
            }

            /// <summary>
            /// {0}に申し込みました。
            /// </summary>
            /// <remarks>{0}:文字が入ります</remarks>
            public static string JoinRequestedFormat
            {
                // JoinRequestedFormat takes the same single text argument as JoinedFormat but has
                // its own key.
                get { return Get("TermDefinition/AllianceConfirmationDialog/JoinRequestedFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceCreationInfo
        {
            #region Icon

            /// <summary>
            /// This region is named Icon rather than a single letter. Region names affect only
            /// editor folding.
            /// </summary>
            public static string IconNotFoundError
            {
                get { return Get("TermDefinition/AllianceCreationInfo/IconNotFoundError"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceCreationPageModel
        {
            #region E

            public static string EnterAllianceName
            {
                // EnterAllianceName and EnterAllianceTag are separate keys under the
                // AllianceCreationPageModel segment.
                get { return Get("TermDefinition/AllianceCreationPageModel/EnterAllianceName"); }
            }

            public static string EnterAllianceTag
            {
                get { return Get("TermDefinition/AllianceCreationPageModel/EnterAllianceTag"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceFieldBossHelpRequestContent
        {
            #region F
            /// <summary>
            /// This property sits in its own region F, and a second region F follows. Repeated
            /// region names compile fine because regions only fold code in the editor.
            /// </summary>
            public static string FieldBossDistanceEmpty
            {
                get { return Get("TermDefinition/AllianceFieldBossHelpRequestContent/FieldBossDistanceEmpty"); }
            }
            #endregion
            #region F

            /// <summary>
            /// {0} Km
            /// </summary>
            /// <remarks>{0}:数値が入ります</remarks>
            public static string FieldBossDistanceFormat
            {
                // Worked example from the summary: string.Format(FieldBossDistanceFormat, 12)
                // gives "12 Km". FieldBossDistanceEmpty above is the separate plain term.
                get { return Get("TermDefinition/AllianceFieldBossHelpRequestContent/FieldBossDistanceFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceGiftAllOpenResultDialog
        {
            #region O

            /// <summary>
            /// 開封結果
            /// </summary>
            public static string OpeningResult
            {
                get { return Get("TermDefinition/AllianceGiftAllOpenResultDialog/OpeningResult"); }
            }

            #endregion

            #region R

            public static string ReceivableGiftIsNothing
            {
                // ReceivableGiftIsNothing returns text only. No gift count is checked here.
                get { return Get("TermDefinition/AllianceGiftAllOpenResultDialog/ReceivableGiftIsNothing"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceGiftView
        {
            #region A

            /// <summary>
            /// 一括開封
            /// </summary>
            public static string AllOpen
            {
                // AllOpen and Open are separate keys, so the bulk and single actions can be worded
                // independently.
                get { return Get("TermDefinition/AllianceGiftView/AllOpen"); }
            }

            #endregion

            #region O

            /// <summary>
            /// 開封
            /// </summary>
            public static string Open
            {
                get { return Get("TermDefinition/AllianceGiftView/Open"); }
            }

            #endregion

            #region U

            public static string UseVipActivateItemBecauseLockedBeOpenAllGift
            {
                // The Activate and Point variants below are separate terms. Only the one named
                // Format is documented as taking arguments.
                get { return Get("TermDefinition/AllianceGiftView/UseVipActivateItemBecauseLockedBeOpenAllGift"); }
            }

            /// <summary>
            /// This is a format term. The placeholders in each translation must match the arguments
            /// the calling screen supplies.
            /// </summary>
            public static string UseVipPointItemBecauseLockedBeOpenAllGiftFormat
            {
                get { return Get("TermDefinition/AllianceGiftView/UseVipPointItemBecauseLockedBeOpenAllGiftFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceLanguageSelectionDialog
        {
            #region A

            public static string AnyLanguage
            {
                get { return Get("TermDefinition/AllianceLanguageSelectionDialog/AnyLanguage"); }
            }

            #endregion

            #region D

            public static string Description
            {
                // Several classes each define a Description term, and the screen segment in each
                // key keeps them apart. This one is
                // "TermDefinition/AllianceLanguageSelectionDialog/Description".
                get { return Get("TermDefinition/AllianceLanguageSelectionDialog/Description"); }
            }

            #endregion

            #region T

            /// <summary>
            /// 話せる言語
            /// </summary>
            public static string Title
            {
                // Title returns the dialog heading from its own key. No selected language is
                // inserted.
                get { return Get("TermDefinition/AllianceLanguageSelectionDialog/Title"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceManagementMenuDialog
        {
            #region U

            public static string UnableToDisbandAllianceDuringRallyAttack
            {
                // The condition named in this term is not checked here. The getter returns only
                // the stored message.
                get { return Get("TermDefinition/AllianceManagementMenuDialog/UnableToDisbandAllianceDuringRallyAttack"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceMemberContent
        {
            #region D

            /// <summary>
            /// {0}日前
            /// </summary>
            /// <remarks>{0}:数値が入ります</remarks>
            public static string DaysBeforeFormat
            {
                // Worked example from the summary: string.Format(DaysBeforeFormat, 3) gives "3日前".
                get { return Get("TermDefinition/AllianceMemberContent/DaysBeforeFormat"); }
            }

            #endregion

            #region L

            /// <summary>
            /// 最終ログイン {0}
            /// </summary>
            public static string LastLoginFormat
            {
                // The summary shows one {0} but no remark on its kind. Callers must pass whatever
                // the table text expects.
                get { return Get("TermDefinition/AllianceMemberContent/LastLoginFormat"); }
            }

            #endregion

            #region W

            /// <summary>
            /// {0}時間以内
            /// </summary>
            /// <remarks>{0}:数値が入ります</remarks>
            public static string WithinHoursFormat
            {
                // Worked example from the summary: string.Format(WithinHoursFormat, 24) gives
                // "24時間以内".
                get { return Get("TermDefinition/AllianceMemberContent/WithinHoursFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceMissionCompletionDialog
        {
            #region A

            /// <summary>
            /// 盟国ミッション
            /// </summary>
            public static string AllianceMission
            {
                get { return Get("TermDefinition/AllianceMissionCompletionDialog/AllianceMission"); }
            }

            #endregion

            #region D

            public static string Description
            {
                // This Description key is
                // "TermDefinition/AllianceMissionCompletionDialog/Description", distinct from the
                // other Description terms.
                get { return Get("TermDefinition/AllianceMissionCompletionDialog/Description"); }
            }

            #endregion

            #region M

            /// <summary>
            /// ミッション内容
            /// </summary>
            public static string MissionHeader
            {
                get { return Get("TermDefinition/AllianceMissionCompletionDialog/MissionHeader"); }
            }

            #endregion

            #region N

            /// <summary>
            /// ※1個人あたり350貢献度を満たす場合、ミッションボーナスを獲得できます。
            /// </summary>
            public static string Note
            {
                // The number in this note's text lives only in the table entries. Nothing in this
                // getter computes or checks it, so changing it means editing the text in each
                // language.
                get { return Get("TermDefinition/AllianceMissionCompletionDialog/Note"); }
            }

            #endregion

            #region R

            public static string RewardHeader
            {
                get { return Get("TermDefinition/AllianceMissionCompletionDialog/RewardHeader"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceMissionDialog
        {
            #region E

            /// <summary>
            /// 終了:{0}
            /// </summary>
            /// <remarks>{0}:文字が入ります</remarks>
            public static string EndDateFormat
            {
                // Worked example from the summary: string.Format(EndDateFormat, "X") gives "終了:X".
                // The remark marks {0} as text.
                get { return Get("TermDefinition/AllianceMissionDialog/EndDateFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceMissionItemContent
        {
            #region P

            /// <summary>
            /// 個人貢献度 {0}/{1}
            /// </summary>
            /// <remarks>
            /// {0}:文字が入ります
            /// {1}:文字が入ります
            /// </remarks>
            public static string Progress
            {
                // Its summary shows two placeholders even though the name lacks the Format suffix.
                // For example, string.Format(Progress, "120", "350") gives "個人貢献度 120/350".
                get { return Get("TermDefinition/AllianceMissionItemContent/Progress"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceMissionPage
        {
            #region H

            /// <summary>
            /// 履歴
            /// </summary>
            public static string History
            {
                get { return Get("TermDefinition/AllianceMissionPage/History"); }
            }

            #endregion

            #region U

            /// <summary>
            /// 終了まで
            /// </summary>
            public static string UntilEnd
            {
                // UntilEnd is a plain label. The remaining time shown beside it is not produced
                // here.
                get { return Get("TermDefinition/AllianceMissionPage/UntilEnd"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceMissionView
        {
            #region A

            /// <summary>
            /// 盟国ミッション履歴
            /// </summary>
            public static string AllianceMissionHistory
            {
                get { return Get("TermDefinition/AllianceMissionView/AllianceMissionHistory"); }
            }

            #endregion

            #region M

            /// <summary>
            /// ミッション履歴がありません。
            /// </summary>
            public static string MissionHistoryIsEmpty
            {
                // MissionHistoryIsEmpty and NoMissionAvailable are separate keys for two different
                // empty states.
                get { return Get("TermDefinition/AllianceMissionView/MissionHistoryIsEmpty"); }
            }

            #endregion

            #region N

            /// <summary>
            /// 現在行えるミッションがありません。
            /// </summary>
            public static string NoMissionAvailable
            {
                get { return Get("TermDefinition/AllianceMissionView/NoMissionAvailable"); }
            }

            #endregion

            #region T

            /// <summary>
            /// 本日の盟国ミッション
            /// </summary>
            public static string TodaysAllianceMission
            {
                get { return Get("TermDefinition/AllianceMissionView/TodaysAllianceMission"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceOperationDetailContent
        {
            #region S

            public static string SummonedPlayers
            {
                // SummonedPlayers returns a label only. No player list is read.
                get { return Get("TermDefinition/AllianceOperationDetailContent/SummonedPlayers"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceOperationDetailView
        {
            #region N

            /// <summary>
            /// 受け取った補強を解除する
            /// </summary>
            public static string NotReceivableReinfoce
            {
                // The property name and the key literal share this spelling. Both must change
                // together with the table entry, or the lookup stops matching.
                get { return Get("TermDefinition/AllianceOperationDetailView/NotReceivableReinfoce"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceOperationRallyAttackContentBase
        {
            #region M

            public static string Marching
            {
                // The key segment includes the word Base, taken literally from the class name, so
                // it must appear in the table keys too.
                get { return Get("TermDefinition/AllianceOperationRallyAttackContentBase/Marching"); }
            }

            #endregion

            #region R

            public static string Rallying
            {
                get { return Get("TermDefinition/AllianceOperationRallyAttackContentBase/Rallying"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceOperationRallyAttackDetailPage
        {
            #region A

            public static string ArmyCount
            {
                // ArmyCount and SquadCount are labels with separate keys. The counts themselves
                // are not computed here.
                get { return Get("TermDefinition/AllianceOperationRallyAttackDetailPage/ArmyCount"); }
            }

            public static string AttackingMember
            {
                get { return Get("TermDefinition/AllianceOperationRallyAttackDetailPage/AttackingMember"); }
            }

            #endregion

            #region J

            public static string Join
            {
                get { return Get("TermDefinition/AllianceOperationRallyAttackDetailPage/Join"); }
            }

            #endregion

            #region S

            public static string SquadCount
            {
                get { return Get("TermDefinition/AllianceOperationRallyAttackDetailPage/SquadCount"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceOperationRallyAttackPageModel
        {
            #region N

            public static string NoRallyAttack
            {
                // NoRallyAttack and NotRallyAttacked are distinct keys despite their similar
                // names. Picking the wrong one shows the other text without any error.
                get { return Get("TermDefinition/AllianceOperationRallyAttackPageModel/NoRallyAttack"); }
            }

            public static string NotRallyAttacked
            {
                get { return Get("TermDefinition/AllianceOperationRallyAttackPageModel/NotRallyAttacked"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceOperationReceivedRallyAttackContent
        {
            #region E

            public static string EnemySquad
            {
                get { return Get("TermDefinition/AllianceOperationReceivedRallyAttackContent/EnemySquad"); }
            }

            #endregion

            #region W

            public static string WatchTowerLevelIsNotEnoughForRallyAttack
            {
                // The level check this message describes is not made here. The getter only returns
                // the text.
                get { return Get("TermDefinition/AllianceOperationReceivedRallyAttackContent/WatchTowerLevelIsNotEnoughForRallyAttack"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceOperationSentRallyAttackContent
        {
            #region R

            public static string RallyComplete
            {
                get { return Get("TermDefinition/AllianceOperationSentRallyAttackContent/RallyComplete"); }
            }

            #endregion
        }

        public static class TermDefinition_AlliancePage
        {
            #region L

            public static string LeftAlliance
            {
                get { return Get("TermDefinition/AlliancePage/LeftAlliance"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceProfilePage
        {
            #region C

            public static string CannotJoinAllianceInOtherWorld
            {
                // CannotJoinAllianceInOtherWorld returns fixed text. No world comparison happens
                // in this getter.
                get { return Get("TermDefinition/AllianceProfilePage/CannotJoinAllianceInOtherWorld"); }
            }

            #endregion
        }

        public static class TermDefinition_AllianceView
        {
            #region B

            public static string BulletinBoard
            {
                get { return Get("TermDefinition/AllianceView/BulletinBoard"); }
            }

            #endregion

            #region R

            /// <summary>
            /// ランキング
            /// </summary>
            public static string Ranking
            {
                // Ranking here has a different key from the shared TermDefinition/Unranked.
                get { return Get("TermDefinition/AllianceView/Ranking"); }
            }

            #endregion
        }

        public static class TermDefinition_AnnouncementDetailOpenCollaborationUrlButtonContent
        {
            #region A

            /// <summary>
            /// 条件達成
            /// </summary>
            public static string AchievementCondition
            {
                // The long class name becomes the key segment exactly as written, so the literal
                // must match the table entry in full.
                get { return Get("TermDefinition/AnnouncementDetailOpenCollaborationUrlButtonContent/AchievementCondition"); }
            }

            #endregion
        }

        public static class TermDefinition_AnnouncementDetailShowRecommendSkuGroupDialogContent
        {
            #region B

            public static string BuyableSkuGroupIsNotFound
            {
                get { return Get("TermDefinition/AnnouncementDetailShowRecommendSkuGroupDialogContent/BuyableSkuGroupIsNotFound"); }
            }

            #endregion
        }

        public static class TermDefinition_AnnouncementView
        {
            #region C

            public static string CannotDisplayAnnouncementWithTheDeviceFormat
            {
                // This term has no summary or remark documenting its placeholders. Callers must
                // supply what its table text expects.
                get { return Get("TermDefinition/AnnouncementView/CannotDisplayAnnouncementWithTheDeviceFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_AuthenticatePortableAccountDialog
        {
            #region D

            public static string Description
            {
                // This Description key is
                // "TermDefinition/AuthenticatePortableAccountDialog/Description", separate from
                // the other Description terms.
                get { return Get("TermDefinition/AuthenticatePortableAccountDialog/Description"); }
            }

            #endregion
        }

        public static class TermDefinition_AutoFieldBossAttacker
        {
            #region F

            /// <summary>
            /// The key keeps this exact spelling even though the property sits under region F.
            /// </summary>
            public static string StopRepearAttackFieldBoss
            {
                get { return Get("TermDefinition/AutoFieldBossAttacker/StopRepearAttackFieldBoss"); }
            }

            #endregion
        }

        public static class TermDefinition_BookmarkDialogManager
        {
            #region D

            public static string DeleteBookmark
            {
                get { return Get("TermDefinition/BookmarkDialogManager/DeleteBookmark"); }
            }

            /// <summary>
            /// This is a format term. The placeholders in each translation must match the arguments
            /// the calling screen supplies.
            /// </summary>
            public static string DeletingBookmarkAreYouOkFormat
            {
                // DeletingBookmarkAreYouOkFormat and DeleteBookmark share the
                // BookmarkDialogManager segment but not their text.
                get { return Get("TermDefinition/BookmarkDialogManager/DeletingBookmarkAreYouOkFormat"); }
            }

            #endregion
        }

        public static class TermDefinition_BoostDailyBarrierContent
        {
            #region D

            public static string DeactivatingShieldReservation
            {
                // DeactivatingShieldReservation and ReservationShieldBarrier are separate keys. No
                // reservation state is read or changed here.
                get { return Get("TermDefinition/BoostDailyBarrierContent/DeactivatingShieldReservation"); }
            }

            #endregion

            #region R

            public static string ReservationShieldBarrier
            {
                get { return Get("TermDefinition/BoostDailyBarrierContent/ReservationShieldBarrier"); }
            }

            #endregion

            #region S

            public static string ShieldActivationSetting
            {
                get { return Get("TermDefinition/BoostDailyBarrierContent/ShieldActivationSetting"); }
            }

            public static string ShieldReservationConfirmation
            {
                // ShieldReservationConfirmation here and TitleText in the confirmation dialog
                // class have different keys and can differ per language.
                get { return Get("TermDefinition/BoostDailyBarrierContent/ShieldReservationConfirmation"); }
            }

            #endregion
        }

        public static class TermDefinition_BoostDailyBarrierSettingConfirmationDialog
        {
            #region D

            /// <summary>
            /// This is a format term. The placeholders in each translation must match the arguments
            /// the calling screen supplies.
            /// </summary>
            public static string DoYouWantToChangeShieldReservationTimeFormat
            {
                get { return Get("TermDefinition/BoostDailyBarrierSettingConfirmationDialog/DoYouWantToChangeShieldReservationTimeFormat"); }
            }

            #endregion

            #region S

            public static string ShieldWillNotActivateIfUnableToUseShieldBarrierBoostItem
            {
                // The condition this text describes is not checked by the getter. It returns only
                // the stored message.
                get { return Get("TermDefinition/BoostDailyBarrierSettingConfirmationDialog/ShieldWillNotActivateIfUnableToUseShieldBarrierBoostItem"); }
            }

            #endregion

            #region T

            /// <summary>
            /// シールド予約
            /// </summary>
            public static string TitleText
            {
                // TitleText sends
                // "TermDefinition/BoostDailyBarrierSettingConfirmationDialog/TitleText". Nothing
                // here derives it from the class name.
                get { return Get("TermDefinition/BoostDailyBarrierSettingConfirmationDialog/TitleText"); }
            }

            #endregion
        }

        public static partial class TermDefinition_BoostDailyBarrierSettingDialog
        {
            #region A

            /// <summary>
            /// The key keeps this exact spelling. Any rename must be made in the localization
            /// tables as well.
            /// </summary>
            public static string AcitivationTimeModificationError
            {
                get { return Get("TermDefinition/BoostDailyBarrierSettingDialog/AcitivationTimeModificationError"); }
            }

            #endregion

            #region C

            public static string CheckShieldBarrierActivationTime
            {
                // This class is partial. Unqualified Get resolves to a member declared in the
                // class itself if there is one, and otherwise to the enclosing ScriptLocalization.
                get { return Get("TermDefinition/BoostDailyBarrierSettingDialog/CheckShieldBarrierActivationTime"); }
            }

            #endregion
        }
    }
}
