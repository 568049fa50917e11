/*
 * Displays one defending hero in the scout report's hero list: its name, a localized level string
 * and a thumbnail control. OnStart subscribes to data context changes and also applies any model
 * already set. A null context is ignored, which leaves the previous hero shown.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using UnityEngine;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Belsavio.Views.Hero;
using Belsavio.DataModels;
using TermDefinition_Common = I2.Loc.ScriptLocalization.TermDefinition_Common;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailScoutValiantContentModel))]
    public class ReportDetailScoutValiantContent : CommonView, IDataContextType
    {
        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Text _levelText;

        Type IDataContextType.DataContextType { get { return typeof(ReportDetailScoutValiantContentModel); } }
        public ReportDetailScoutValiantContentModel ViewModel
        {
            get { return (ReportDetailScoutValiantContentModel)DataContext; }
        }
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc => {
                if(ViewModel == null) { return; }
                SetHero(ViewModel == null ? null : ViewModel.Hero);
                SetHeroThumbnail(ViewModel == null ? null : ViewModel.HeroThumbnail);
            });
            if(ViewModel != null) {
                SetHero(ViewModel == null ? null : ViewModel.Hero);
                SetHeroThumbnail(ViewModel == null ? null : ViewModel.HeroThumbnail);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        private void SetHero(ValiantInfo value)
        {
            _nameText.text = value.Name;
            // The level is passed as the single argument to the localized LevelFormat string.
            _levelText.text = string.Format(TermDefinition_Common.LevelFormat, value.Level);
        }
        private void SetHeroThumbnail(HeroThumbnailContentModel value)
        {
            // Assigning the model as the control's data context hands thumbnail display over to
            // that control.
            _thumbnailContent.DataContext = value;
        }
    }
}
