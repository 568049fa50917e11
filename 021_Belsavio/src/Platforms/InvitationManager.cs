/*
 * Picks up an invitation code passed to the app by URL scheme and stores it in the
 * InvitationModel. The constructor finds the scene's receiver and, five frames after each return
 * from suspend, calls SaveInvitationCode.
 */
using System;
using UnityEngine;
using UniRx;
using Belsavio.Models;
using Belsavio.Pages;

namespace Belsavio.Platforms
{
    public class InvitationManager
    {
        InvitationModel _model;
        UrlSchemeReceiver _reveiver;

        public InvitationManager(ISuspend suspend, InvitationModel model)
        {
            _model = model;
            // WorkaroundがGameObjectを複製していたので、Find
            _reveiver = GameObject.Find("UrlSchemeReceiver").GetComponent<UrlSchemeReceiver>();
            // OnApplicationPauseの通知前にアチーブメントを開くとその時にInvitationCodeの環境からの取得と保存してpersistedDataを作成してしまうので
            // 環境からの取得は少し後にする必要がある
            suspend.ReturnFromSuspend
                   .DelayFrame(5)
                   .Subscribe(_ =>
                   {
                       SaveInvitationCode();
                   });
        }

        public void SaveInvitationCode()
        {
            // Nothing happens until the model is ready; the code stays in the receiver for a later
            // attempt.
            if (_model.IsReady)
            {
                var invitationCode = _reveiver.GetUrlScheme("invitationcode");
                if (!string.IsNullOrEmpty(invitationCode))
                {
                    _model.SetInvitationCode(invitationCode);
                    // Removing the entry after saving keeps a later resume from storing and
                    // tracking the same code again.
                    _reveiver.RemoveUrlScheme("invitationcode");
                    MetapsController.TrackInvited();
                }
            }
        }
    }
}
