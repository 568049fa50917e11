/*
 * Fetches the player's campaign-tracking status and shows the watchtower dialog set up for it. If
 * the player is tracking and the campaign info is present, the dialog shows that campaign.
 * Otherwise it shows a view asking to confirm tracking. The caller's result is the fetched status,
 * or null when the fetch was canceled, in which case no dialog opens.
 */
using WelneLio;
using System.Collections;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.Field;
using Belsavio.Pages.Watchtower;
using Belsavio.Common.Watchtower;
using GeneratedCommon.Tasks;

namespace Belsavio.Common
{
    public class WatchtowerDialogManager
    {
        private readonly MainScene _main;
        private readonly GameModel _model;

        public WatchtowerDialogManager(MainScene main, GameModel model)
        {
            _main = main;
            _model = model;
        }

        // 参戦宣言中のキャンペーン情報を取得し、その情報に応じたダイアログを表示する。
        public Task<TrakingInfo> ShowAsync()
        {
            return TaskHelper.StartCoroutine<TrakingInfo>(setResult => ShowInternalIterator(setResult));
        }

        private IEnumerator ShowInternalIterator(System.Action<TrakingInfo> setResult)
        {
            // The dialog component is taken from the common resources before the request starts.
            var dialog = _main.CommonRes.GetResourceComponent<WatchtowerDialogModel>("WatchtowerDialog");
            var getCampaignInfo = _model.FieldInformation.GetTrakingStatusAsync();
            yield return getCampaignInfo;

            // キャンペーンの取得に失敗した場合。正常に参戦宣言できてもこちらを通るので注意。
            // 通信エラー時と、参戦宣言が失われた時。
            // また中断を行った時もここに来る。
            if (getCampaignInfo.IsCanceled)
            {
                setResult(null);
                yield break;
            }

            var trakingStatus = getCampaignInfo.Result;
            // The result is set as soon as the status arrives, before the dialog is shown.
            setResult(getCampaignInfo.Result);

            // すでにキャンペーン参加宣言中
            if (trakingStatus.IsTraking() && trakingStatus.CampaignInfo != null)
            {
                // Both conditions are needed. A tracking status with no campaign info falls
                // through to the confirm view.
                dialog.Models.SetReactive(WatchtowerDialog.DIALOG_MODEL_CAMPAIGN_INFO, trakingStatus.CampaignInfo);
            }
            else
            {
                // 参加宣言していない事の確認ダイアログを表示
                dialog.Models.SetReactive(WatchtowerDialog.DIALOG_MODEL_CONFIRM_TRAKING, trakingStatus);
            }

            // The dialog group is looked up at show time, so the dialog opens on whichever page is
            // current then.
            yield return GetDialogGroup().ShowDialogAsync(dialog);
        }

        private TaskNavigation.Navigatables.Dialogs.DialogGroup GetDialogGroup()
        {
            return _main.GetCurrentPageDialogGroup();
        }
    }
}
