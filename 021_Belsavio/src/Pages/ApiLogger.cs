/*
 * Echoes API requests and responses to the Unity console by subscribing to the API client's
 * Requesting and Responded streams. Both routes end in LogApiClientMessage, which skips filtered
 * method names and prints the mode, the method name and at most the first 1000 characters of the
 * serialized body.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Text;
using UniRx;
using GeneratedCommon.Api;
using GeneratedCommon.Serialization.Json;
using WelneLio;
using GameModel = Belsavio.Models.GameModel;

namespace Belsavio.Pages
{
    static class ApiLogger
    {
        enum LogMode
        {
            Request,
            Response,
        }


        /// <summary>
        /// Disposing the returned CompositeDisposable ends both subscriptions and stops the
        /// logging.
        /// </summary>
        public static IDisposable DebugSubscribe(this IApiFactory factory, GameModel game)
        {
            var disposable = new CompositeDisposable();

            factory.Api.Requesting
                .Subscribe(r => OnRequest(r))
                .AddTo(disposable);

            factory.Api.Responded
                .Subscribe(r => OnResponded(r))
                .AddTo(disposable);

            return disposable;
        }

        static void OnResponded(ApiClientMessage args)
        {
            LogApiClientMessage(LogMode.Response, args);
        }

        static void OnRequest(ApiClientMessage args)
        {
            LogApiClientMessage(LogMode.Request, args);
        }

        static readonly HashSet<string> _apisExcludingDebugLog = new()
        {
            // 調査目的で入れてるようなものを列挙する
            "GetFieldDetails",
        };

        static void LogApiClientMessage(LogMode mode, ApiClientMessage args)
        {
            // This is a case-sensitive substring test, so any method name containing it is
            // skipped.
            if (args.MethodName.Contains("Masters"))
            {
                return;
            }

            // 詳細ログから除外するAPI
            if (_apisExcludingDebugLog.Contains(args.MethodName))
            {
                return;
            }

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(mode + ": " + args.MethodName);
            // A null ToJson result becomes empty; a 2500-character body keeps its first 1000
            // characters, while a 300-character one stays whole.
            string json = (mode == LogMode.Request ? args.RequestContent : args.ResponseContent).ToJson() ?? string.Empty;
            int length = Math.Min(json.Length, 1000);
            stringBuilder.AppendLine(json.Substring(0, length));
            UnityEngine.Debug.Log(stringBuilder.ToString());
        }
    }
}
