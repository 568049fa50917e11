/*
 * Exposes localization terms as static string properties grouped in nested classes, so UI code can
 * write TermDefinition_Common.Equip instead of typing key strings. Each getter passes one fixed
 * key of the form TermDefinition/group/name to ScriptLocalization.Get and returns its result
 * unchanged, with no caching, fallback or formatting in between. Each nested class name mirrors
 * the key's group, with the underscore standing where the key has a slash, and each property name
 * matches its key's last segment. Nothing here holds state, so reading a property again after the
 * language changes runs a fresh lookup, while a caller that stored an earlier result keeps the
 * older text.
 */
namespace I2.Loc
{
    using System;

    public static partial class ScriptLocalization
    {
        public static partial class TermDefinition_Common
        {
            /// <summary>
            /// The key's group segment is Common, so an entry named Equip under another group, such
            /// as Consumable, is a different term and never answers this lookup.
            /// </summary>
            public static string Equip
            {
                get
                {
                    // The result comes straight from Get with no null check or default added here,
                    // so whatever Get yields for a term with no entry is exactly what the caller
                    // receives.
                    return ScriptLocalization.Get("TermDefinition/Common/Equip");
                }
            }

            /// <summary>
            /// EquipmentAbility, EquipmentLevel and EquipmentSlot each have their own key; the
            /// shared Equipment prefix creates no grouping at lookup time and only keeps them next
            /// to each other in this list.
            /// </summary>
            public static string EquipmentAbility
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/EquipmentAbility");
                }
            }

            public static string EquipmentLevel
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/EquipmentLevel");
                }
            }

            /// <summary>
            /// Reading this performs no search; the caller decides when an empty result should show
            /// this text, and the getter returns the same term every time.
            /// </summary>
            public static string EquipmentSearchResultNotFound
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/EquipmentSearchResultNotFound");
                }
            }

            public static string EquipmentSlot
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/EquipmentSlot");
                }
            }

            /// <summary>
            /// Despite the name, reading this raises nothing and reports no failure; it returns the
            /// looked-up text of the Error term like every other getter here.
            /// </summary>
            public static string Error
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Error");
                }
            }

            /// <summary>
            /// Only the label is fetched; no arrival time is computed or appended, so any time
            /// value has to be joined to this text by the caller.
            /// </summary>
            public static string EstimatedTimeOfArrival
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/EstimatedTimeOfArrival");
                }
            }

            /// <summary>
            /// Exchange and ExchangeTicket use separate keys, so editing the stored text of one
            /// leaves the other unchanged.
            /// </summary>
            public static string Exchange
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Exchange");
                }
            }

            public static string ExchangeTicket
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ExchangeTicket");
                }
            }

            /// <summary>
            /// Key and property share the same last segment, so searching for FacebookAccount finds
            /// both this getter and the matching term entry.
            /// </summary>
            public static string FacebookAccount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/FacebookAccount");
                }
            }

            /// <summary>
            /// FirstChapterStories, SecondChapterStories and SpecialStories are three independent
            /// terms; none is built from another, so each needs its own entry in the term data.
            /// </summary>
            public static string FirstChapterStories
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/FirstChapterStories");
                }
            }

            /// <summary>
            /// FoodConsumption returns a label only; no amount is calculated or formatted by this
            /// getter.
            /// </summary>
            public static string FoodConsumption
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/FoodConsumption");
                }
            }

            /// <summary>
            /// ForgeEquipment sits in the Common group, not in an equipment-specific one, so its
            /// full key is TermDefinition/Common/ForgeEquipment.
            /// </summary>
            public static string ForgeEquipment
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ForgeEquipment");
                }
            }

            /// <summary>
            /// Returns the text of the Fps term, not a measured frame rate; any number shown beside
            /// it must be supplied by the caller.
            /// </summary>
            public static string Fps
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Fps");
                }
            }

            public static string Friendship
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Friendship");
                }
            }

            /// <summary>
            /// FromMinutes pairs by name with ToMinutes further down, but the two are looked up
            /// separately and neither getter reads the other.
            /// </summary>
            public static string FromMinutes
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/FromMinutes");
                }
            }

            /// <summary>
            /// Gain and GainedReward are distinct keys; changing the text of Gain does not alter
            /// GainedReward.
            /// </summary>
            public static string Gain
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Gain");
                }
            }

            public static string GainedReward
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/GainedReward");
                }
            }

            /// <summary>
            /// Gallery, GalleryQuest and GalleryRegistrationQuest each send their own full key to
            /// Get, so renaming one term in the data requires changing only its own literal.
            /// </summary>
            public static string Gallery
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Gallery");
                }
            }

            public static string GalleryQuest
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/GalleryQuest");
                }
            }

            public static string GalleryRegistrationQuest
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/GalleryRegistrationQuest");
                }
            }

            /// <summary>
            /// Gold is a label only; no amount of gold is read or held by this class.
            /// </summary>
            public static string Gold
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Gold");
                }
            }

            public static string Grade
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Grade");
                }
            }

            /// <summary>
            /// GuardSoldier is fetched on every read, since no field keeps an earlier result.
            /// </summary>
            public static string GuardSoldier
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/GuardSoldier");
                }
            }

            /// <summary>
            /// The Format suffix marks nothing in code: the getter takes no arguments and performs
            /// no substitution, so any placeholders in the stored text reach the caller untouched
            /// and must be filled there before display.
            /// </summary>
            public static string HasVanishedFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/HasVanishedFormat");
                }
            }

            /// <summary>
            /// Help and Hint are separate terms; a text change for one is not picked up by the
            /// other.
            /// </summary>
            public static string Help
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Help");
                }
            }

            /// <summary>
            /// Hero and HeroPower resolve independently, and HeroPower is not composed from the
            /// Hero text.
            /// </summary>
            public static string Hero
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Hero");
                }
            }

            public static string HeroPower
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/HeroPower");
                }
            }

            public static string Hint
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Hint");
                }
            }

            /// <summary>
            /// Hour is a unit label alone; converting or formatting a duration happens wherever the
            /// label is combined with a number.
            /// </summary>
            public static string Hour
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Hour");
                }
            }

            /// <summary>
            /// IncreaseAmount supplies wording only; the amount itself is not part of this result.
            /// </summary>
            public static string IncreaseAmount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/IncreaseAmount");
                }
            }

            /// <summary>
            /// The key literal uses the same spelling as the property, and only the literal is sent
            /// to Get, so renaming the property alone leaves the lookup unchanged.
            /// </summary>
            public static string InfomationFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/InfomationFormat");
                }
            }

            /// <summary>
            /// InjuredTroop and InjuredTroopCount are separate keys; the Count variant is not this
            /// text with a number attached.
            /// </summary>
            public static string InjuredTroop
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/InjuredTroop");
                }
            }

            public static string InjuredTroopCount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/InjuredTroopCount");
                }
            }

            /// <summary>
            /// Inquiry resolves through the Common group like the neighbouring entries; any dialog
            /// that uses it takes only the string.
            /// </summary>
            public static string Inquiry
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Inquiry");
                }
            }

            /// <summary>
            /// InstantCompletion returns text only; reading it completes nothing.
            /// </summary>
            public static string InstantCompletion
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/InstantCompletion");
                }
            }

            /// <summary>
            /// Item is a single generic label, distinct from RequiredItem further down, which has
            /// its own key.
            /// </summary>
            public static string Item
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Item");
                }
            }

            /// <summary>
            /// LeaderboardRank, RankFormat, Ranking and OutOfRanking are four unrelated keys;
            /// choosing among them is left to the caller.
            /// </summary>
            public static string LeaderboardRank
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/LeaderboardRank");
                }
            }

            /// <summary>
            /// LeaveAlliance provides text only and triggers no alliance change when read.
            /// </summary>
            public static string LeaveAlliance
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/LeaveAlliance");
                }
            }

            /// <summary>
            /// Level, LevelFormat, LevelUp and LevelUpBonus are independent terms, so LevelFormat
            /// is not derived by appending anything to Level.
            /// </summary>
            public static string Level
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Level");
                }
            }

            /// <summary>
            /// Returned unformatted; any level number must be inserted by the caller after the
            /// lookup.
            /// </summary>
            public static string LevelFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/LevelFormat");
                }
            }

            public static string LevelUp
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/LevelUp");
                }
            }

            public static string LevelUpBonus
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/LevelUpBonus");
                }
            }

            /// <summary>
            /// Like the other Url-named getters here, this address is read through the localization
            /// lookup and returned as plain text with no parsing or validation.
            /// </summary>
            public static string LobiUrl
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/LobiUrl");
                }
            }

            /// <summary>
            /// Mail is looked up under Common, separate from any mail wording in the
            /// CommonTextInputDialog group.
            /// </summary>
            public static string Mail
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Mail");
                }
            }

            public static string Material
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Material");
                }
            }

            /// <summary>
            /// Max here is TermDefinition/Common/Max, unrelated to MaxCharactersFormat in the
            /// CommonTextInputDialog group, which has a different key.
            /// </summary>
            public static string Max
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Max");
                }
            }

            /// <summary>
            /// MemorialTitle returns the stored text for its key with nothing added in front of it
            /// or after it.
            /// </summary>
            public static string MemorialTitle
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/MemorialTitle");
                }
            }

            public static string Menu
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Menu");
                }
            }

            public static string Miscellaneous
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Miscellaneous");
                }
            }

            /// <summary>
            /// Mission and MissionComplete use separate keys; MissionComplete does not reuse the
            /// Mission text.
            /// </summary>
            public static string Mission
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Mission");
                }
            }

            public static string MissionComplete
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/MissionComplete");
                }
            }

            /// <summary>
            /// Monster follows the same pattern: a single Get call with a constant key and no side
            /// effects.
            /// </summary>
            public static string Monster
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Monster");
                }
            }

            /// <summary>
            /// Any count meant for this text is not applied here; the getter returns the raw term
            /// text.
            /// </summary>
            public static string MoreFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/MoreFormat");
                }
            }

            /// <summary>
            /// Property and key share the exact spelling Nolimitation, which keeps the two in step
            /// when searching.
            /// </summary>
            public static string Nolimitation
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Nolimitation");
                }
            }

            /// <summary>
            /// Returns the looked-up text of the None term, not null and not a fixed word, so
            /// comparing a stored value against it only matches while the language stays the same.
            /// </summary>
            public static string None
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/None");
                }
            }

            /// <summary>
            /// NotEnteredPlayerName is the text shown in place of a name; this getter does not
            /// inspect any player name.
            /// </summary>
            public static string NotEnteredPlayerName
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/NotEnteredPlayerName");
                }
            }

            /// <summary>
            /// NumberHeld is a label only; the held count is not read by this class.
            /// </summary>
            public static string NumberHeld
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/NumberHeld");
                }
            }

            /// <summary>
            /// The address comes from the term data like any other text, so it can be changed there
            /// without editing this code.
            /// </summary>
            public static string OfficialUrl
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/OfficialUrl");
                }
            }

            /// <summary>
            /// OpenTimesFormat comes back raw, so any times meant for it must be inserted by the
            /// caller.
            /// </summary>
            public static string OpenTimesFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/OpenTimesFormat");
                }
            }

            public static string OutOfRanking
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/OutOfRanking");
                }
            }

            /// <summary>
            /// PortableAccountAuthenticationFailed is text only; reading it performs no
            /// authentication.
            /// </summary>
            public static string PortableAccountAuthenticationFailed
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/PortableAccountAuthenticationFailed");
                }
            }

            /// <summary>
            /// Placeholders in this Format text, if any, are not filled here and pass through
            /// unchanged.
            /// </summary>
            public static string PortableAccountIsNotRegisteredWarningFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/PortableAccountIsNotRegisteredWarningFormat");
                }
            }

            /// <summary>
            /// The key literal spells PotableAccount exactly as the property does; only the literal
            /// matters to Get.
            /// </summary>
            public static string PotableAccount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/PotableAccount");
                }
            }

            /// <summary>
            /// Power and PowerFormat resolve independently, so the Format variant is not built from
            /// the plain label.
            /// </summary>
            public static string Power
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Power");
                }
            }

            public static string PowerFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/PowerFormat");
                }
            }

            /// <summary>
            /// Progress returns a label, not a progress value.
            /// </summary>
            public static string Progress
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Progress");
                }
            }

            /// <summary>
            /// PurchaseAndUse is wording only; reading it starts no purchase.
            /// </summary>
            public static string PurchaseAndUse
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/PurchaseAndUse");
                }
            }

            /// <summary>
            /// Quest is its own key, distinct from GalleryQuest and GalleryRegistrationQuest above.
            /// </summary>
            public static string Quest
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Quest");
                }
            }

            /// <summary>
            /// RallyAttack and RallyDefense are separate terms, and RallyAttack also appears inside
            /// the longer ValiantIsFreeAndAbsentAndRallyAttack key, which is a different entry.
            /// </summary>
            public static string RallyAttack
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RallyAttack");
                }
            }

            public static string RallyDefense
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RallyDefense");
                }
            }

            /// <summary>
            /// The getter returns the rank wording without any rank number; the caller supplies
            /// that value.
            /// </summary>
            public static string RankFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RankFormat");
                }
            }

            public static string Ranking
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Ranking");
                }
            }

            /// <summary>
            /// Receive is a button-style label only; nothing is received when it is read.
            /// </summary>
            public static string Receive
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Receive");
                }
            }

            /// <summary>
            /// Recipe resolves under Common and holds no recipe data.
            /// </summary>
            public static string Recipe
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Recipe");
                }
            }

            /// <summary>
            /// RegisteredCount and Registration are separate keys despite the shared stem.
            /// </summary>
            public static string RegisteredCount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RegisteredCount");
                }
            }

            public static string Registration
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Registration");
                }
            }

            /// <summary>
            /// ReinforcementRequest is text only and sends no request.
            /// </summary>
            public static string ReinforcementRequest
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ReinforcementRequest");
                }
            }

            public static string Release
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Release");
                }
            }

            /// <summary>
            /// Reading this requests no permissions; it returns the text of the
            /// RequestRuntimePermissions term.
            /// </summary>
            public static string RequestRuntimePermissions
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RequestRuntimePermissions");
                }
            }

            /// <summary>
            /// RequiredElements and RequiredItem are looked up separately and share nothing but the
            /// prefix.
            /// </summary>
            public static string RequiredElements
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RequiredElements");
                }
            }

            public static string RequiredItem
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RequiredItem");
                }
            }

            /// <summary>
            /// Research and Resource are unrelated keys that only sit next to each other in this
            /// list.
            /// </summary>
            public static string Research
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Research");
                }
            }

            public static string Resource
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Resource");
                }
            }

            /// <summary>
            /// Returns wording only; no login token is read, stored or restored by this getter.
            /// </summary>
            public static string RestoreLoginToken
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/RestoreLoginToken");
                }
            }

            /// <summary>
            /// Reward is distinct from GainedReward and LevelUpBonus, which use their own keys.
            /// </summary>
            public static string Reward
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Reward");
                }
            }

            /// <summary>
            /// SearchResults pairs by name with EquipmentSearchResultNotFound, but the two getters
            /// do not depend on each other.
            /// </summary>
            public static string SearchResults
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SearchResults");
                }
            }

            public static string SecondChapterStories
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SecondChapterStories");
                }
            }

            /// <summary>
            /// Select, Sell and SetDefault are each one Get call with a constant key.
            /// </summary>
            public static string Select
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Select");
                }
            }

            public static string Sell
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Sell");
                }
            }

            public static string SetDefault
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SetDefault");
                }
            }

            /// <summary>
            /// SettlementUrl is a plain string from the term data; nothing here opens or checks it.
            /// </summary>
            public static string SettlementUrl
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SettlementUrl");
                }
            }

            /// <summary>
            /// Share is text only; reading it performs no sharing.
            /// </summary>
            public static string Share
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Share");
                }
            }

            /// <summary>
            /// Shop follows the same fixed-key pattern as the rest of the group.
            /// </summary>
            public static string Shop
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Shop");
                }
            }

            /// <summary>
            /// The property and key keep the name Shortening exactly as written.
            /// </summary>
            public static string Shortening
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Shortening");
                }
            }

            /// <summary>
            /// Skill here is the Common label, separate from ResetHerosSkill in the Consumable
            /// group.
            /// </summary>
            public static string Skill
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Skill");
                }
            }

            /// <summary>
            /// SoldierCount and TotalSoldierCount are separate terms; the total is not derived from
            /// this text.
            /// </summary>
            public static string SoldierCount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SoldierCount");
                }
            }

            /// <summary>
            /// Sort returns a label and sorts nothing.
            /// </summary>
            public static string Sort
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Sort");
                }
            }

            public static string SpecialStories
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SpecialStories");
                }
            }

            /// <summary>
            /// Squad, SquadCount and SquadDetail resolve independently, one key each.
            /// </summary>
            public static string Squad
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Squad");
                }
            }

            public static string SquadCount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SquadCount");
                }
            }

            public static string SquadDetail
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/SquadDetail");
                }
            }

            /// <summary>
            /// StartMarching is wording only; reading it starts nothing.
            /// </summary>
            public static string StartMarching
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/StartMarching");
                }
            }

            public static string Story
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Story");
                }
            }

            /// <summary>
            /// Submit is a label only, with no submission attached.
            /// </summary>
            public static string Submit
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Submit");
                }
            }

            /// <summary>
            /// A single term whose name is Terms, looked up as TermDefinition/Common/Terms; the
            /// class prefix TermDefinition is part of every key here and is unrelated to this name.
            /// </summary>
            public static string Terms
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Terms");
                }
            }

            /// <summary>
            /// Returned as stored text with no checking, the same as the other Url-named getters.
            /// </summary>
            public static string TermsOfServiceUrl
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/TermsOfServiceUrl");
                }
            }

            /// <summary>
            /// Ticket is separate from ExchangeTicket, which has its own key.
            /// </summary>
            public static string Ticket
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Ticket");
                }
            }

            /// <summary>
            /// ToMinutes is looked up on its own and does not read FromMinutes.
            /// </summary>
            public static string ToMinutes
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ToMinutes");
                }
            }

            /// <summary>
            /// Total, TotalSoldierCount and TotalWeaponCount are three separate keys; none computes
            /// a sum.
            /// </summary>
            public static string Total
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Total");
                }
            }

            public static string TotalSoldierCount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/TotalSoldierCount");
                }
            }

            public static string TotalWeaponCount
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/TotalWeaponCount");
                }
            }

            /// <summary>
            /// TradeUrl is plain text from the term data; nothing here opens or validates it.
            /// </summary>
            public static string TradeUrl
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/TradeUrl");
                }
            }

            /// <summary>
            /// Translate and TranslatedMessage only fetch their own terms; no translation of user
            /// text happens here.
            /// </summary>
            public static string Translate
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Translate");
                }
            }

            public static string TranslatedMessage
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/TranslatedMessage");
                }
            }

            /// <summary>
            /// TreasureChest returns the label alone.
            /// </summary>
            public static string TreasureChest
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/TreasureChest");
                }
            }

            /// <summary>
            /// TroopsSkin keys on TermDefinition/Common/TroopsSkin; the plural spelling must match
            /// the term entry exactly.
            /// </summary>
            public static string TroopsSkin
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/TroopsSkin");
                }
            }

            /// <summary>
            /// Uncalculated is text shown in place of a value; the getter does no calculation.
            /// </summary>
            public static string Uncalculated
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Uncalculated");
                }
            }

            /// <summary>
            /// Returned raw, so the quantity and denominator must be inserted by the caller.
            /// </summary>
            public static string UnitQuantityDenominatorFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/UnitQuantityDenominatorFormat");
                }
            }

            /// <summary>
            /// UntilEnd is a label only; no remaining time is computed here.
            /// </summary>
            public static string UntilEnd
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/UntilEnd");
                }
            }

            /// <summary>
            /// UserNotFoundInThisWorld returns wording only and performs no user search.
            /// </summary>
            public static string UserNotFoundInThisWorld
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/UserNotFoundInThisWorld");
                }
            }

            /// <summary>
            /// Reading this changes no key handling on Android; it only returns the message text.
            /// </summary>
            public static string UsingAndroidBackKeyDisabled
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/UsingAndroidBackKeyDisabled");
                }
            }

            /// <summary>
            /// ValiantDetail and the four ValiantIs entries after it are five separate keys, so a
            /// caller picks the one matching its own state.
            /// </summary>
            public static string ValiantDetail
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ValiantDetail");
                }
            }

            /// <summary>
            /// The state described by the name is not checked here; the getter returns the text
            /// whatever the game state is.
            /// </summary>
            public static string ValiantIsCaptureAndAbsent
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ValiantIsCaptureAndAbsent");
                }
            }

            public static string ValiantIsFreeAndAbsent
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ValiantIsFreeAndAbsent");
                }
            }

            /// <summary>
            /// A distinct key, not ValiantIsFreeAndAbsent with RallyAttack appended.
            /// </summary>
            public static string ValiantIsFreeAndAbsentAndRallyAttack
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ValiantIsFreeAndAbsentAndRallyAttack");
                }
            }

            public static string ValiantIsFreeAndPresent
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ValiantIsFreeAndPresent");
                }
            }

            /// <summary>
            /// ViolationPolicy and ViolationPolicyUrl are separate keys, one for the label and one
            /// for the address.
            /// </summary>
            public static string ViolationPolicy
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ViolationPolicy");
                }
            }

            public static string ViolationPolicyUrl
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/ViolationPolicyUrl");
                }
            }

            /// <summary>
            /// Warning and WarningMalwareDetected use separate keys.
            /// </summary>
            public static string Warning
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/Warning");
                }
            }

            /// <summary>
            /// Reading this performs no detection; it only returns the stored message.
            /// </summary>
            public static string WarningMalwareDetected
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Common/WarningMalwareDetected");
                }
            }
        }

        /// <summary>
        /// Holds one term under the CommonSuppressibleDialog group; the class is not partial, so
        /// unlike TermDefinition_Common and TermDefinition_Consumable no other declaration can add
        /// members to it.
        /// </summary>
        public static class TermDefinition_CommonSuppressibleDialog
        {
            public static string Suppress
            {
                get
                {
                    // The group segment CommonSuppressibleDialog is a sibling of Common, not a
                    // subgroup of it, so Suppress and the Common terms never collide.
                    return ScriptLocalization.Get("TermDefinition/CommonSuppressibleDialog/Suppress");
                }
            }
        }

        /// <summary>
        /// Non-partial group for CommonTextInputDialog; every key in it starts with
        /// TermDefinition/CommonTextInputDialog/ rather than TermDefinition/Common/.
        /// </summary>
        public static class TermDefinition_CommonTextInputDialog
        {
            public static string AbbreviationForAllianceWhichWillBePrependedToPlayerNameCaseSensitive
            {
                get
                {
                    // The full long literal is the key; the property name is never sent to Get, so
                    // shortening the property would not shorten the key.
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/AbbreviationForAllianceWhichWillBePrependedToPlayerNameCaseSensitive");
                }
            }

            public static string AllianceDescriptionThatWillBeDisplayedInAllianceProfile
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/AllianceDescriptionThatWillBeDisplayedInAllianceProfile");
                }
            }

            /// <summary>
            /// The character bounds are not enforced or supplied here; any numbers belonging in
            /// this text must be filled by the caller.
            /// </summary>
            public static string BetweenToCharactersFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/BetweenToCharactersFormat");
                }
            }

            /// <summary>
            /// Returns wording only; no input is checked against the allowed characters.
            /// </summary>
            public static string CanUseAlphabetsAndSymbols
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/CanUseAlphabetsAndSymbols");
                }
            }

            /// <summary>
            /// ChangeComment, ChangeName and ChangeProfileComment are three independent keys.
            /// </summary>
            public static string ChangeComment
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/ChangeComment");
                }
            }

            public static string ChangeName
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/ChangeName");
                }
            }

            public static string ChangeProfileComment
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/ChangeProfileComment");
                }
            }

            /// <summary>
            /// EnterAllianceName and SetAllianceName use different keys, so each can carry
            /// different wording.
            /// </summary>
            public static string EnterAllianceName
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/EnterAllianceName");
                }
            }

            /// <summary>
            /// Any place or time meant for this text is not substituted here.
            /// </summary>
            public static string LetFightTogetherAtFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/LetFightTogetherAtFormat");
                }
            }

            /// <summary>
            /// Unrelated to TermDefinition_Common.Max; only the limit wording is returned, and no
            /// length is measured.
            /// </summary>
            public static string MaxCharactersFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/MaxCharactersFormat");
                }
            }

            /// <summary>
            /// The minimum is not known to this getter; the caller supplies it when filling the
            /// text.
            /// </summary>
            public static string MinimumNeedToEnterCharactersFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/MinimumNeedToEnterCharactersFormat");
                }
            }

            /// <summary>
            /// PleaseEnterCharacter and PleaseEnterNewName are separate prompts with separate keys.
            /// </summary>
            public static string PleaseEnterCharacter
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/PleaseEnterCharacter");
                }
            }

            public static string PleaseEnterNewName
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/PleaseEnterNewName");
                }
            }

            /// <summary>
            /// RecruitToAlliance is text only; reading it sends no recruitment.
            /// </summary>
            public static string RecruitToAlliance
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/RecruitToAlliance");
                }
            }

            /// <summary>
            /// Returned unformatted, like the other Format-named entries in this group.
            /// </summary>
            public static string RequiresCharactersFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/RequiresCharactersFormat");
                }
            }

            /// <summary>
            /// Only the prompt text is fetched; any confirmation step and the recipient name are
            /// the caller's concern.
            /// </summary>
            public static string SendingAllianceRecruitMailToAreYouOkFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/SendingAllianceRecruitMailToAreYouOkFormat");
                }
            }

            /// <summary>
            /// SetAllianceDescription, SetAllianceName and SetAllianceShortName are independent
            /// keys.
            /// </summary>
            public static string SetAllianceDescription
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/SetAllianceDescription");
                }
            }

            public static string SetAllianceName
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/SetAllianceName");
                }
            }

            public static string SetAllianceShortName
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/SetAllianceShortName");
                }
            }

            /// <summary>
            /// SetRecruitComment and the longer
            /// SetRecruitCommentThatWillBeDisplayedInRecommendedListOfAlliances are distinct terms,
            /// not one text in two lengths.
            /// </summary>
            public static string SetRecruitComment
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/SetRecruitComment");
                }
            }

            public static string SetRecruitCommentThatWillBeDisplayedInRecommendedListOfAlliances
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/CommonTextInputDialog/SetRecruitCommentThatWillBeDisplayedInRecommendedListOfAlliances");
                }
            }
        }

        public static partial class TermDefinition_Consumable
        {
            /// <summary>
            /// First entry of the Consumable group; all its keys start with
            /// TermDefinition/Consumable/, and, as in the Common group, entries are ordered
            /// alphabetically ignoring case.
            /// </summary>
            public static string AboutToTeleportToCentralAreYouOkToTeleportFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/AboutToTeleportToCentralAreYouOkToTeleportFormat");
                }
            }

            /// <summary>
            /// The alliance condition is not checked here; this only returns the message.
            /// </summary>
            public static string AllianceTeleportCannotBeUsedUnlessYouJoinAlliance
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/AllianceTeleportCannotBeUsedUnlessYouJoinAlliance");
                }
            }

            /// <summary>
            /// Returns the prompt text only; showing the question and acting on the answer are left
            /// to the caller.
            /// </summary>
            public static string AllTheMarchingEnemyAttackWillArriveIfYouTeleportAreYouOk
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/AllTheMarchingEnemyAttackWillArriveIfYouTeleportAreYouOk");
                }
            }

            /// <summary>
            /// Any boost details for this thumbnail text are not inserted by the getter.
            /// </summary>
            public static string BoostThumbnailVariationTextFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/BoostThumbnailVariationTextFormat");
                }
            }

            /// <summary>
            /// CannotExpandCapacityFurther, CannotRecoverAuraFurther and CannotRecoverLifeFurther
            /// are three separate keys with no shared text.
            /// </summary>
            public static string CannotExpandCapacityFurther
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotExpandCapacityFurther");
                }
            }

            public static string CannotRecoverAuraFurther
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotRecoverAuraFurther");
                }
            }

            public static string CannotRecoverLifeFurther
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotRecoverLifeFurther");
                }
            }

            /// <summary>
            /// Reading this does not inspect marching state.
            /// </summary>
            public static string CannotTeleportBecauseYouHaveActiveMarching
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotTeleportBecauseYouHaveActiveMarching");
                }
            }

            /// <summary>
            /// The key literal keeps the property's spelling exactly, which Get needs in order to
            /// find the term.
            /// </summary>
            public static string CannotUseBecauseEitherHeroIsCaputuredOrSealed
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotUseBecauseEitherHeroIsCaputuredOrSealed");
                }
            }

            /// <summary>
            /// Friendship is not read here; the text is returned whatever the current value is.
            /// </summary>
            public static string CannotUseBecauseFriendshipIsMaxed
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotUseBecauseFriendshipIsMaxed");
                }
            }

            public static string CannotUseBecauseLevelIsMaxed
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotUseBecauseLevelIsMaxed");
                }
            }

            /// <summary>
            /// The key keeps the mixed CanNot casing exactly as written; the key string, not the
            /// property name, is what Get receives.
            /// </summary>
            public static string CanNotUseBecauseVipRankIsMax
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CanNotUseBecauseVipRankIsMax");
                }
            }

            /// <summary>
            /// CannotUseDummyValiantDuringNoWar and the HiLevel variant after it are independent
            /// messages.
            /// </summary>
            public static string CannotUseDummyValiantDuringNoWar
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotUseDummyValiantDuringNoWar");
                }
            }

            public static string CannotUseDummyValiantDuringUseHiLevelDummyValiant
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotUseDummyValiantDuringUseHiLevelDummyValiant");
                }
            }

            /// <summary>
            /// CannotUseShieldBarrierDuringRally and the longer duration message after it use
            /// separate keys.
            /// </summary>
            public static string CannotUseShieldBarrierDuringRally
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotUseShieldBarrierDuringRally");
                }
            }

            public static string CannotUseShieldBarrierWithLessEffectDurationThanShieldBarrierThatIsCurrentlyActive
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CannotUseShieldBarrierWithLessEffectDurationThanShieldBarrierThatIsCurrentlyActive");
                }
            }

            /// <summary>
            /// Any once-only limit is not enforced by this getter; it supplies only the wording.
            /// </summary>
            public static string CanUseBegginnersTeleportOnlyOnceAreYouOk
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CanUseBegginnersTeleportOnlyOnceAreYouOk");
                }
            }

            /// <summary>
            /// Only text; reading it releases nothing and overwrites no shield.
            /// </summary>
            public static string CaptiveWillBeReleasedCurrentShieldBarrierWillBeOverwritten
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CaptiveWillBeReleasedCurrentShieldBarrierWillBeOverwritten");
                }
            }

            /// <summary>
            /// ChangeHeroAvatar and ChangePlayerName are separate terms in the Consumable group,
            /// distinct from ChangeName in CommonTextInputDialog.
            /// </summary>
            public static string ChangeHeroAvatar
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ChangeHeroAvatar");
                }
            }

            public static string ChangePlayerName
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ChangePlayerName");
                }
            }

            /// <summary>
            /// Whatever goes into this text is not substituted here; the raw term text is returned.
            /// </summary>
            public static string ColosseumTeleportUsingFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ColosseumTeleportUsingFormat");
                }
            }

            public static string ConsumableCannotBeUsedUnlessYouJoinAllianceFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ConsumableCannotBeUsedUnlessYouJoinAllianceFormat");
                }
            }

            /// <summary>
            /// ConsumeItemByOneFormat comes back raw, with any item name left for the caller to
            /// insert.
            /// </summary>
            public static string ConsumeItemByOneFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ConsumeItemByOneFormat");
                }
            }

            /// <summary>
            /// The duration referred to by this name is not supplied here; the caller fills it when
            /// formatting.
            /// </summary>
            public static string CurrentlyActivatedShieldBarrierWillBeOverwrittenByForcedShieldBarrierWithOfDurationAreYouOkToTeleportFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CurrentlyActivatedShieldBarrierWillBeOverwrittenByForcedShieldBarrierWithOfDurationAreYouOkToTeleportFormat");
                }
            }

            /// <summary>
            /// CurrentlyActiveBoostWillBeOverriddenByFormat comes back without the name of the new
            /// boost, which the caller must add.
            /// </summary>
            public static string CurrentlyActiveBoostWillBeOverriddenByFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/CurrentlyActiveBoostWillBeOverriddenByFormat");
                }
            }

            /// <summary>
            /// DetachCard and DetachCardByUsingFormat are distinct keys, so the Format entry is not
            /// DetachCard with an item appended.
            /// </summary>
            public static string DetachCard
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/DetachCard");
                }
            }

            public static string DetachCardByUsingFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/DetachCardByUsingFormat");
                }
            }

            /// <summary>
            /// EffectOfWillVanishAreYouOkFormat comes back unformatted; the effect name is inserted
            /// by the caller.
            /// </summary>
            public static string EffectOfWillVanishAreYouOkFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/EffectOfWillVanishAreYouOkFormat");
                }
            }

            /// <summary>
            /// No VIP time is read or extended by reading this.
            /// </summary>
            public static string ExtendRemainderTimeOfVipActivationFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ExtendRemainderTimeOfVipActivationFormat");
                }
            }

            /// <summary>
            /// No friendship value is capped here; the text only describes that outcome.
            /// </summary>
            public static string FriendshipWillReachMaxOverflowedAmmountWillBeDiscardedAreYouOk
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/FriendshipWillReachMaxOverflowedAmmountWillBeDiscardedAreYouOk");
                }
            }

            /// <summary>
            /// The full sentence-length literal is the key; its three-hour wording lives in the
            /// name and key only, with no duration value used by this code.
            /// </summary>
            public static string IfYouAreInTheCentralWhenUniqueBossArrivesThreeHoursOfShieldBarrierWillBeActivatedAutomaticallyAreYouOkToTeleportFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/IfYouAreInTheCentralWhenUniqueBossArrivesThreeHoursOfShieldBarrierWillBeActivatedAutomaticallyAreYouOkToTeleportFormat");
                }
            }

            /// <summary>
            /// LeaderCannotUseAllianceTeleport returns only the message; membership rules are not
            /// checked.
            /// </summary>
            public static string LeaderCannotUseAllianceTeleport
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/LeaderCannotUseAllianceTeleport");
                }
            }

            /// <summary>
            /// The VIP requirement is not evaluated by this getter.
            /// </summary>
            public static string MustActivateVipForUseFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/MustActivateVipForUseFormat");
                }
            }

            /// <summary>
            /// Reading this deactivates nothing.
            /// </summary>
            public static string NormalShieldBarrierWillBeDeactivated
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/NormalShieldBarrierWillBeDeactivated");
                }
            }

            /// <summary>
            /// Whatever is shown in this prompt must be substituted after the lookup.
            /// </summary>
            public static string OverwriteDummyValiantAreYouOkFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/OverwriteDummyValiantAreYouOkFormat");
                }
            }

            /// <summary>
            /// This longest-named entry still does only one lookup; the naming rules and the owned
            /// count mentioned in the name are not applied or read here.
            /// </summary>
            public static string PlayerNameCanBeChangedItCanContainWideCharactersLettersNumbersSpacePeriodDashesExcludingEmojiItemOwnedCountFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/PlayerNameCanBeChangedItCanContainWideCharactersLettersNumbersSpacePeriodDashesExcludingEmojiItemOwnedCountFormat");
                }
            }

            /// <summary>
            /// No reinforcement is moved by reading this text.
            /// </summary>
            public static string ReinforcementWillReturnAreYouOk
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ReinforcementWillReturnAreYouOk");
                }
            }

            /// <summary>
            /// Shield activation rules are not evaluated here; only the message is fetched.
            /// </summary>
            public static string ReservedShieldBarrierWillNotActivateInCentral
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ReservedShieldBarrierWillNotActivateInCentral");
                }
            }

            /// <summary>
            /// ResetHerosSkill is wording only and resets nothing.
            /// </summary>
            public static string ResetHerosSkill
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/ResetHerosSkill");
                }
            }

            /// <summary>
            /// The retreat is not started by this getter; any item name is inserted by the caller.
            /// </summary>
            public static string StartRetreatByUsingFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/StartRetreatByUsingFormat");
                }
            }

            /// <summary>
            /// TeleportToByUsingFormat and the RandomPlace variant after it are separate terms with
            /// separate placeholders, if any, to fill.
            /// </summary>
            public static string TeleportToByUsingFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/TeleportToByUsingFormat");
                }
            }

            public static string TeleportToRandomPlaceExcludingCentralByUsingFormat
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/TeleportToRandomPlaceExcludingCentralByUsingFormat");
                }
            }

            /// <summary>
            /// Returned as plain prompt text; disbanding is not performed here.
            /// </summary>
            public static string UsingDummyValiantWillDisbandShieldBarrierAreYouOk
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/UsingDummyValiantWillDisbandShieldBarrierAreYouOk");
                }
            }

            /// <summary>
            /// Reading this changes no rally state.
            /// </summary>
            public static string UsingShieldBarrierWillDisbandRallyAttackAreYouOk
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/UsingShieldBarrierWillDisbandRallyAttackAreYouOk");
                }
            }

            /// <summary>
            /// Last entry of the Consumable group; like every getter here it returns only the
            /// stored text and releases no heroes.
            /// </summary>
            public static string UsingShieldBarrierWillReleaseAllCapturedHeroesAreYouOk
            {
                get
                {
                    return ScriptLocalization.Get("TermDefinition/Consumable/UsingShieldBarrierWillReleaseAllCapturedHeroesAreYouOk");
                }
            }
        }
    }
}
