/*
 * Model for an alliance thumbnail, built from an optional AllianceSummary and a clickable flag.
 * Only ThumbnailContentModel raises change notifications; AllianceId and Clickable are fixed at
 * construction.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Data;
using System.Reactive.Linq;
using WelneLio.UI.Controls;
using UniRx;
using WelneLio;
using Belsavio.Common.Thumbnail;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.Pages.Alliance;

namespace Belsavio.Views.Alliance
{
    public class AllianceThumbnailContentModel : BindableBase
    {
        public AllianceThumbnailContentModel(DataModels.AllianceSummary summary, bool clickable)
        {
            // With a null summary, AllianceId stays 0 and the icon falls back to
            // UndefinedIconImageId.
            if(summary != null){
                AllianceId = summary.Id;
            }
            Clickable = clickable;
            var imageId = summary?.IconImageId ?? UndefinedIconImageId;
            // Clickable thumbnails use the Event color transition and all others use None.
            ThumbnailContentModel = new AllianceIconThumbnailContentModel(imageId){
                ColorTransition = Clickable ? ThumbnailContentModelBase.ColorTransitionType.Event : ThumbnailContentModelBase.ColorTransitionType.None
            };
        }

        private struct NotifyRecord
        {
            public AllianceIconThumbnailContentModel ThumbnailContentModel;
        }

        private const int UndefinedIconImageId = 0;

        private NotifyRecord _value;

        /// <summary>
        /// One event-args instance, reused for every ThumbnailContentModel change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs ThumbnailContentModelProperty = new PropertyChangedEventArgs("ThumbnailContentModel");
        public AllianceIconThumbnailContentModel ThumbnailContentModel
        {
            get
            {
                return _value.ThumbnailContentModel;
            }
            set
            {
                SetProperty(ref _value.ThumbnailContentModel, value, ThumbnailContentModelProperty);
            }
        }

        public int AllianceId {get; private set;}
        public bool Clickable {get; private set;}
    }
}
