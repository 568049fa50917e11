/*
 * Renders one user row in a report detail: the thumbnail, the display name, the alliance rank
 * icon, the assignment icon and a background tint that alternates by row index. On start it
 * subscribes to data-context changes and also applies the context already present, and a null
 * context is skipped on both paths. The thumbnail is delegated by handing its model to a nested
 * ContentControl. The two icons are loaded by asynchronous helpers that use this consumer's asset
 * manager, so they may appear after binding returns.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailUserContentModel))]
    public class ReportDetailUserContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private ContentControl _thumbnailContent = null;

        [SerializeField]
        private Image _rankIconImage = null;

        [SerializeField]
        private Image _assignmentIconImage = null;

        [SerializeField]
        private Text _nameText = null;

        [SerializeField]
        private Image _backgroundImage = null;

        Type IDataContextType.DataContextType => typeof(ReportDetailUserContentModel);

        public ReportDetailUserContentModel ViewModel => (ReportDetailUserContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetUserThumbnail(ViewModel?.UserThumbnail);
                SetName(ViewModel?.Name);
                SetRank(ViewModel == null ? 0 : ViewModel.Rank);
                SetAssignmentImageId(ViewModel == null ? 0 : ViewModel.AssignmentImageId);
                SetIndex(ViewModel == null ? 0 : ViewModel.Index);
            });

            if (ViewModel != null)
            {
                SetUserThumbnail(ViewModel?.UserThumbnail);
                SetName(ViewModel?.Name);
                SetRank(ViewModel == null ? 0 : ViewModel.Rank);
                SetAssignmentImageId(ViewModel == null ? 0 : ViewModel.AssignmentImageId);
                SetIndex(ViewModel == null ? 0 : ViewModel.Index);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        private void SetUserThumbnail(Views.User.UserThumbnailContentModel value)
        {
            _thumbnailContent.DataContext = value;
        }

        private void SetName(string value)
        {
            _nameText.text = value;
        }

        private void SetRank(int value)
        {
            // The returned load is not awaited. A rank of 0 arrives when the user has no alliance
            // membership, because the model leaves Rank at its default.
            _rankIconImage.SetAllianceRankIconAsync(this.GetAssetManager(), value);
        }
        
        private void SetAssignmentImageId(int value)
        {
            // The assignment id is 0 when the user had none, for the same reason as the rank.
            _assignmentIconImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), value);
        }

        private void SetIndex(int value)
        {
            // Color is a struct, so it is copied, changed and assigned back. Only alpha changes,
            // and the RGB values set on the image stay as they are.
            var color = _backgroundImage.color;
            // Even indexes give alpha 0.5 and odd ones give alpha 0, which stripes alternate rows:
            // index 0 gives 0.5, index 1 gives 0, index 2 gives 0.5. A negative odd index has
            // remainder -1, so it also gives 0.
            color.a = value % 2 == 0 ? 0.5f : 0f;
            _backgroundImage.color = color;
        }
    }
}
