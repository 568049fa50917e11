/*
 * Static analytics hooks that send game events to Adjust, Google Analytics and AppsFlyer.
 * StartAdjust configures and starts the Adjust SDK; AdjustTrack and TrackPurchase skip their
 * Adjust send while Adjust is not enabled. Google Analytics events go through Track as a category
 * and action, and several trackers group levels and counts in steps of five. Tutorial completion
 * and first hero selection are sent only while their PlayerPrefs key is absent, and then they
 * write that key.
 */
using JetBrains.Annotations;
using com.adjust.sdk;
using System.Linq;
using Belsavio;
using Belsavio.Models;
using UnityEngine;

namespace Belsavio.Platforms
{
    public class AnalyticsController
    {
        private const string AdjustAppToken = "YOUR_ADJUST_APP_TOKEN";
        private const bool SendInBackground = false;
        private const bool EventBuffering = false;
        private const bool LaunchDeferredDeeplink = false;
        private const string AdjustTokenLoggedIn = "YOUR_ADJUST_EVENT_TOKEN_LOGGED_IN";
        private const string AdjustTokenHint = "YOUR_ADJUST_EVENT_TOKEN_HINT";
        private const string AdjustTokenInvited = "YOUR_ADJUST_EVENT_TOKEN_INVITED";
        private const string AdjustTokenInvitationAchieved = "YOUR_ADJUST_EVENT_TOKEN_INVITATION_ACHIEVED";
        private const string AdjustTokenTutorialCompleted = "YOUR_ADJUST_EVENT_TOKEN_TUTORIAL_COMPLETED";
        private const string AdjustTokenFirstHeroSelectionCompleted = "YOUR_ADJUST_EVENT_TOKEN_FIRST_HERO_SELECTION";
        private const string AdjustTokenPurchase = "YOUR_ADJUST_EVENT_TOKEN_PURCHASE";
        private const string TutorialCompletedKey = "TutorialCompleted";
        private const string FirstHeroSelectionKey = "FirstHeroSelection";

        private static readonly AdjustEnvironment _adjustEnvironment
            = AdjustEnvironment.Production;

        private static readonly AdjustLogLevel _adjustLogLevel
            = AdjustLogLevel.Suppress;

        public static void StartAdjust()
        {
            // The third argument is derived from the log level; with Suppress, as configured here,
            // it is true.
            var config = new AdjustConfig(AdjustAppToken, _adjustEnvironment, _adjustLogLevel == AdjustLogLevel.Suppress);
            config.setLogLevel(_adjustLogLevel);
            config.setSendInBackground(SendInBackground);
            config.setEventBufferingEnabled(EventBuffering);
            config.setLaunchDeferredDeeplink(LaunchDeferredDeeplink);

            Adjust.start(config);
        }

        private static void AdjustTrack(string eventToken, [CanBeNull] System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> parameters = null)
        {
            // The event is dropped without error when Adjust is not enabled.
            if (!Adjust.isEnabled())
                return;

            var adjustEvent = new AdjustEvent(eventToken);
            // A null parameter set adds nothing, because EmptyIfNull turns it into an empty
            // sequence.
            foreach (var p in System.Linq.EnumerableEx.EmptyIfNull(parameters))
            {
                adjustEvent.addPartnerParameter(p.Key, p.Value);
            }

            Adjust.trackEvent(adjustEvent);
        }


        /// <summary>
        /// The category and name become the Google Analytics event category and action.
        /// </summary>
        private static void Track(string category, string name)
        {
            GoogleAnalyticsV3.getInstance().LogEvent(
                new EventHitBuilder()
                    .SetEventCategory(category)
                    .SetEventAction(name)
            );
        }

        public static void TrackBoot()
        {
            Track("Boot", "Boot");
        }

        public static void TrackLoggedIn(GameModel game)
        {
            // Nothing at all is sent when no hero is loaded.
            if (game.Valiant.Repository.Hero.Item != null)
            {
                TrackHasAlliance(game.Repository.User.Item.HasAlliance);
                // Passing 0 as the previous level resends every milestone up to the current level
                // on each login. Example: level 12 sends Level5 and Level10.
                TrackHeroLeveledUp(0, game.Valiant.Repository.Hero.Item.Level);
                // Rounds the level down to a multiple of 5, with a minimum of 1. Example: 12 gives
                // 10, and 3 gives 0, which is raised to 1.
                var lv = System.Math.Max(1, game.Valiant.Repository.Hero.Item.Level / 5 * 5);
                AdjustTrack(AdjustTokenLoggedIn, 
                    new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"alliance_membership", game.Repository.User.Item.HasAlliance ? "exist" : "none"},
                        {"level", lv.ToString()},
                    });
            }
        }

        public static void TrackHasAlliance(bool hasAlliance)
        {
            Track("Alliance", "HasAlliance" + hasAlliance);
        }

        public static void TrackHeroLeveledUp(int prevLevel, int currentLevel)
        {
            // Integer division groups levels in blocks of five, and one event is sent per block
            // boundary crossed. Example: 7 to 16 gives blocks 1 and 3, so Level10 and Level15 are
            // sent.
            var prevTrackLevel = prevLevel / 5;
            var currentTrackLevel = currentLevel / 5;

            for (var lv = prevTrackLevel; lv < currentTrackLevel; ++lv)
            {
                Track("Hero", "Level" + ((lv + 1) * 5));
            }
        }

        public static void TrackHintCount(int hintCount)
        {
            // Google Analytics gets the first hint and every multiple of five, while Adjust gets
            // every hint. Example: 10 sends Count10 and 7 sends nothing to Google.
            if (hintCount == 1 || hintCount % 5 == 0)
            {
                var s = hintCount == 1 ? "1" : (hintCount / 5 * 5).ToString();
                Track("Hint", "Count" + s);
            }

            AdjustTrack(AdjustTokenHint);
        }

        public static void TrackInvited()
        {
            Track("Invitation", "Invited");
            AdjustTrack(AdjustTokenInvited);
        }

        public static void TrackInvitationAchieved()
        {
            Track("Invitation", "Achieved");
            AdjustTrack(AdjustTokenInvitationAchieved);
        }

        public static void TrackTutorialComplete()
        {
            // Once the key exists, neither Adjust nor AppsFlyer is sent anything.
            if (PlayerPrefs.HasKey(TutorialCompletedKey))
            {
                return;
            }

            AdjustTrack(AdjustTokenTutorialCompleted);
            AppsFlyer.trackRichEvent("tutorial_complete", new System.Collections.Generic.Dictionary<string, string>(){{"step", "10"}});
            // The key is written only after both sends, which marks the event as recorded for
            // later calls.
            PlayerPrefs.SetInt(TutorialCompletedKey, 1);
        }

        public static void TrackFirstHeroSelection(int templateId)
        {
            if (PlayerPrefs.HasKey(FirstHeroSelectionKey))
            {
                return;
            }

            AdjustTrack(AdjustTokenFirstHeroSelectionCompleted, new System.Collections.Generic.Dictionary<string, string>()
            {
                {"select_character", templateId.ToString()}
            });
            PlayerPrefs.SetInt(FirstHeroSelectionKey, 1);
        }
        
        public static void TrackPurchase(string productId, double price, string currency)
        {
            // Revenue reaches Adjust only when it is enabled; AppsFlyer gets the purchase
            // regardless.
            if (Adjust.isEnabled())
            {
                var adjustEvent = new AdjustEvent(AdjustTokenPurchase);
                adjustEvent.setRevenue(price, currency);
                Adjust.trackEvent(adjustEvent);   
            }

            var parameters = new System.Collections.Generic.Dictionary<string, string>();
            parameters.Add("af_currency", currency);
            // ToString uses the invariant culture, so the decimal separator does not vary by
            // device locale.
            parameters.Add("af_revenue", price.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Each call reports a quantity of one.
            parameters.Add("af_quantity", "1");
            parameters.Add("product_id", productId);
            AppsFlyer.trackRichEvent("af_purchase", parameters);
        }
    }
}
