/*
 * Wraps Unity's Social API, on top of the Google Play Games platform, for sign-in, leaderboards
 * and achievements. A saved option flag, IsSignIn, records whether the player chose to sign in,
 * while Social.localUser.authenticated reflects the live session; most operations do nothing
 * unless the flag is set, and they call AuthAsync first. SocialId carries a leaderboard or
 * achievement ID for each platform, and the batch report methods send entries one at a time
 * through coroutines. AuthAsync keeps the latest authentication attempt in _tcs, so starting a new
 * attempt releases the old one.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using UnityEngine;
using GooglePlayGames;
using ApplicationException = Belsavio.DataModels.ApplicationException;

namespace Belsavio.Platforms
{
    public class SocialId 
    {
        public string GameCenterId;
        public string GooglePlayServiceId;

        public SocialId(string gameCenterId, string googlePlayServiceId)
        {
            GameCenterId = gameCenterId;
            GooglePlayServiceId = googlePlayServiceId;

        }

        public string GetId(ClientPlatformType clientPlatformType)
        {
            // Any platform other than Android, including an unknown one, gets the Game Center ID.
            return clientPlatformType == ClientPlatformType.Android ? GooglePlayServiceId : GameCenterId;
        }
    }

    public class SocialLeaderboard
    {
        public SocialLeaderboard(SocialId socialId, long score)
        {
            SocialId = socialId;
            Score = score;
        }

        public SocialId SocialId { get; private set; }
        public Int64 Score { get; private set; }
    }

    public class SocialController
    {
        readonly GameModel _game;
        /// <summary>
        /// Completion source of the most recent authentication attempt; it is replaced on each new
        /// attempt.
        /// </summary>
        TaskCompletionSource<object> _tcs;

        public SocialController(ISuspend suspend, GameModel game)
        {
            _game = game;
            
            PlayGamesPlatform.Activate();
            
            suspend.ReturnFromSuspend.Subscribe(() =>
            {
                // suspendで強制終了した時に再サインインするようにするための処理
                if (!IsAuthenticated && IsSignIn)
                {
                    _game.Option.IsSocialSignIn = false;
                    _game.Option.SaveClientConfig();
                }
            });
        }

        bool IsSignIn
        {
            get { return _game.Option.IsSocialSignIn; }
        }

        bool IsAuthenticated
        {
            get
            {
                return UnityEngine.Social.localUser.authenticated;
            }
        }

        public ClientPlatformType ClientPlatform
        {
            get
            {
                return _game.AppInfo.ClientPlatform;
            }
        }


        /// <returns>認証できたらTrue</returns>
        public Task<bool> SignIn(bool isForce = false)
        {
            // After the attempt, the flag is set to the live session state and saved.
            if (IsSignIn || isForce)
            {
                return AuthAsync(true).Then(_ =>
                {
                    _game.Option.IsSocialSignIn = IsAuthenticated;
                    _game.Option.SaveClientConfig();
                    return IsAuthenticated;
                });
            }
            return Task.FromResult(false);
        }


        public Task AuthAsync(bool isForce = false)
        {
            // Without the flag or isForce nothing is attempted, and the returned task completes
            // successfully, just as when already authenticated.
            if (!IsSignIn && !isForce)
            {
                return Task.CompletedTask;
            }

            if (IsAuthenticated)
            {
                return Task.CompletedTask;
            }

            if (_tcs != null)
            {
                // A still-pending earlier attempt is cancelled, so anything waiting on it stops
                // waiting.
                _tcs.TrySetCanceled();
            }
            var tcs = _tcs = new TaskCompletionSource<object>();
            // Limit of 1800 frames: whichever finishes first, the authentication callback or this
            // delay, ends the wait.
            var forceFailTask = TaskHelper.DelayFrame(1800);
            UnityEngine.Social.localUser.Authenticate(r =>
            {
                if (r)
                {
                    tcs.TrySetResult(null); // 認証したら途中でキャンセルして上位にリトライされると２重で認証しようとするのを回避したいので投げる値はnull とした
                }
                else
                {
                    tcs.TrySetException(new ApplicationException(ApplicationErrorType.None,
                        I2.Loc.ScriptLocalization.TermDefinition_SocialController.FailedUserAuthorize));
                }
            });
            return Task.WhenAny(forceFailTask, tcs.Task).Then(_ =>
            {
                tcs.Task.ThrowIfException();
                // Cancels the source if the delay finished first. If the callback already set a
                // result or an error, TrySetCanceled has no effect, and a callback that arrives
                // after cancellation is ignored.
                tcs.TrySetCanceled();
            });
        }

        public void SignOut()
        {
            // The cast assumes Social.Active is the Play Games platform that the constructor
            // activated.
            var platform = (PlayGamesPlatform)UnityEngine.Social.Active;

            platform.SignOut();
            _game.Option.IsSocialSignIn = false;
            _game.Option.SaveClientConfig();
        }

        /// <summary>
        /// リーダーボード（スコア画面）
        /// </summary>
        public void ShowLeaderboardUI()
        {
            AuthAsync().OnSuccess(() =>
            {
                UnityEngine.Social.ShowLeaderboardUI();
            }).FireAndForget();
        }

        /// <summary>
        /// 通信中に再度アカウントを切り替えると例外は発生しない
        /// https://developers.google.com/games/services/clients/concurrency
        /// </summary>
        Task ReportScoreAsync(SocialId socialId, Int64 score)
        {
            return AuthAsync().OnSuccessWithTask(() =>
            {
                var id = socialId.GetId(_game.AppInfo.ClientPlatform);
                // An entry with no ID for the current platform is skipped without reporting.
                if (string.IsNullOrEmpty(id))
                {
                    return TaskHelper.CompletedTask;
                }

                var tcs = new TaskCompletionSource<object>();
                // The callback's success flag is ignored, so a failed report still completes the
                // task and the batch continues.
                UnityEngine.Social.ReportScore(score, id, success =>
                {
                    tcs.TrySetResult(null);
                });
                return tcs.Task;
            });
        }


        public Task ReportScoreAsync(IEnumerable<SocialLeaderboard> leaderboards)
        {
            // Unlike the single-entry method, this one checks the sign-in flag before any
            // authentication is attempted.
            if (!IsSignIn)
            {
                return Task.CompletedTask;
            }

            if (leaderboards == null)
            {
                // 上位からブラックリストに入っていたら、nullが渡ってくることを想定しています。
                return Task.CompletedTask;
            }

            return TaskHelper.StartCoroutine(ReportScoreIterator(leaderboards));
        }


        IEnumerator ReportScoreIterator(IEnumerable<SocialLeaderboard> leaderboards)
        {
            // Each report's task is yielded before the next report starts, so reports are sent one
            // at a time.
            foreach (var x in leaderboards)
            {
                yield return ReportScoreAsync(x.SocialId, x.Score);
            }
        }

        /// <summary>
        /// アチーブメント（達成率）
        /// </summary>
        public void ShowAchievementsUI()
        {
            AuthAsync().OnSuccess(() =>
            {
                UnityEngine.Social.ShowAchievementsUI();
            }).FireAndForget();
        }

        /// <summary>
        /// https://developers.google.com/games/services/clients/concurrency
        /// </summary>
        public Task ReportProgressAsync(SocialId socialId)
        {
            if (!IsSignIn)
            {
                return Task.CompletedTask;
            }

            if (socialId == null)
            {
                // 上位からブラックリストに入っていたら、nullが渡ってくることを想定しています。
                return Task.CompletedTask;
            }

            return AuthAsync().OnSuccessWithTask(() =>
            {
                var id = socialId.GetId(_game.AppInfo.ClientPlatform);
                if (string.IsNullOrEmpty(id))
                {
                    return TaskHelper.CompletedTask;
                }

                var tcs = new TaskCompletionSource<object>();
                // Reports 100 as the progress value, so each achievement is reported as completed.
                UnityEngine.Social.ReportProgress(id, 100, success =>
                {
                    tcs.TrySetResult(null);
                });
                return tcs.Task;
            });
        }
        public Task ReportProgressAsync(IEnumerable<SocialId> achievements)
        {
            if (!IsSignIn)
            {
                return Task.CompletedTask;
            }

            if (achievements == null)
            {
                // 上位からブラックリストに入っていたら、nullが渡ってくることを想定しています。
                return Task.CompletedTask;
            }

            return TaskHelper.StartCoroutine(ReportProgressIterator(achievements));
        }

        IEnumerator ReportProgressIterator(IEnumerable<SocialId> achievements)
        {
            // Achievements are reported in sequence, like scores.
            foreach (var x in achievements)
            {
                yield return ReportProgressAsync(x);
            }
        }
    }
}
