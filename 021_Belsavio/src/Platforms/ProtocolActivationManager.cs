/*
 * Turns app launches through a URL scheme into game actions. It reads the query parameters held by
 * the UrlSchemeReceiver, picks the activation model (invitation or collaboration) registered under
 * the numeric "type" parameter, and lets that model consume the parameters. SaveActivationCode
 * runs five frames after construction, on every return from suspend and on every login, so a link
 * that arrived before its model was ready is retried later. Successful activations are published
 * through Acticated.
 */
using Belsavio.Models;
using Belsavio.Pages;
using GeneratedCommon.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using WelneLio;
using UnityEngine;

namespace Belsavio.Platforms
{
    /// <summary>
    /// URLスキームによる起動を処理する
    /// </summary>
    public class ProtocolActivationManager
    {
        #region Fields
        public const string ActivationTypeKey = "type";
        Subject<ProtocolActivationType> _activated = new Subject<ProtocolActivationType>();
        GameModel _model;
        Dictionary<int, IProtocolActivatotionModel> _activationModels;

        IUrlSchemeReceiver _reveiver;

        #endregion Fields

        #region プロパティ

        public IObservable<ProtocolActivationType> Acticated
        {
            get { return _activated; }
        }
        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProtocolActivationManager(ISuspend suspend, GameModel model)
        {
            _model = model;
            // Models are keyed by their Type value; ToDictionary throws if both share one.
            _activationModels = new IProtocolActivatotionModel[] { _model.Invitation, _model.Collaboration }.ToDictionary(x => (int)x.Type);
            _reveiver = GameObject.Find("UrlSchemeReceiver").GetComponent<UrlSchemeReceiver>();

            // suspend復帰時
            suspend.ReturnFromSuspend.Subscribe(_ => TaskHelper.DelayFrame(5).OnSuccess(SaveActivationCode).FireAndForget());
            // ログイン
            _model.LoggedIn.Subscribe(_ => SaveActivationCode());

            TaskHelper.DelayFrame(5).Fire(_ => SaveActivationCode());
        }

        #endregion コンストラクタ

        #region Methods

        public void SaveActivationCode()
        {
            var type = 0;
            var typeString = _reveiver.GetUrlScheme(ActivationTypeKey);

            // If "type" does not parse, type stays 0, so a link that carries only an invitation
            // code is looked up under key 0.
            if (!Int32.TryParse(typeString, out type) &&
                string.IsNullOrEmpty(_reveiver.GetUrlScheme("invitationcode")))
            {
                return;
            }

            IProtocolActivatotionModel activationModel;
            if (!_activationModels.TryGetValue(type, out activationModel))
            {
                _reveiver.RemoveUrlScheme(ActivationTypeKey);
                _reveiver.RemoveUrlScheme("invitationcode");
                return;
            }

            // The parameters are kept while the model is not ready, so a later trigger can still
            // use them.
            if (!activationModel.IsReady)
            {
                return;
            }

            if (activationModel.Activate(_reveiver))
            {
                if (type == (int)ProtocolActivationType.Default)
                {
                    AnalyticsController.TrackInvited();
                }
                _activated.OnNext((ProtocolActivationType)type);
            }

            // Reached whether or not Activate succeeded, so each link is handled only once.
            _reveiver.RemoveUrlScheme(ActivationTypeKey);
            _reveiver.RemoveUrlScheme("invitationcode");
        }

        #endregion Methods
    }
}
