/*
 * Shows a list of alliances, either recommended ones or the player's join requests, and forwards
 * join, cancel and search requests to the recommendation model. The constructor subscribes to the
 * model's Changed stream and then starts a load of the recommended list without awaiting it; each
 * published result replaces Mode, Recommends and BannerId together. The subscription is kept in
 * Disposables so it is released with the page model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;


namespace Belsavio.Pages.Alliance
{
    public class AllianceRecommendationPageModel : DisposeOnDetachingBindableBase
    {
        private readonly AllianceRecommendationModel _recommendationModel;
        private readonly AllianceModel _model;

        public AllianceRecommendationPageModel(AllianceGroupModel groupModel)
        {
            _recommendationModel = groupModel.AllianceRecommendationModel;
            _model = groupModel.AllianceModel;

            // Set before the subscription and the first load, so Mode has a value before any
            // result arrives.
            Mode = AllianceRecommendationModel.AllianceLoadingMode.Recommended;

            Disposables.Add(_recommendationModel.Changed.Subscribe(result =>
            {
                Mode = result.Mode;
                // Each outline is wrapped with its mode and the inverse of IsFullMember as a flag,
                // and ToArray materialises the lazy Select once so bindings get a fixed array.
                Recommends = ToAllianceRecommendationContentModel(result.Outlines, result.Mode).ToArray();
                BannerId = result.BannerId;

            }));

            // Returns at once; the loaded list reaches this class only through the Changed
            // callback above.
            LoadAllianceOutlineAsync(Mode).FireAndForget();
        }
        
        private AllianceGroupModel GroupModel { get; set; }
    
        private static IEnumerable<AllianceRecommendationContentModel> ToAllianceRecommendationContentModel(IEnumerable<AllianceOutline> outlines, AllianceRecommendationModel.AllianceLoadingMode mode)
        {
            return outlines.Select(x => new AllianceRecommendationContentModel(x, !x.IsFullMember, mode));
        }

        private AllianceRecommendationModel.AllianceLoadingMode _mode;
        public AllianceRecommendationModel.AllianceLoadingMode Mode
        {
            get { return this._mode; }
            private set
            {
                // Raises change notification only when the value really changes, by hand rather
                // than through SetProperty.
                if (this._mode == value) return;
                this._mode = value;
                this.OnPropertyChanged("Mode");
            }
        }

        private AllianceRecommendationContentModel[] _recommends;
        public AllianceRecommendationContentModel[] Recommends
        {
            get { return _recommends; }
            private set { this.SetProperty(ref _recommends, value, "Recommends"); }
        }

        private int? _bannerId;

        public int? BannerId
        {
            get { return _bannerId; }
            private set { this.SetProperty(ref _bannerId, value, "BannerId"); }
        }
        
        /// <summary>
        /// Delegated straight to the alliance model; this class raises no change notification for
        /// it or the grade below.
        /// </summary>
        public bool CanCreateAlliance { get { return _model.CanCreateAlliance; } }
        
        public int StrongholdGradeForAllianceCreation { get { return _model.StrongholdGradeForAllianceCreation; } }
        
        public Task LoadAllianceOutlineAsync(AllianceRecommendationModel.AllianceLoadingMode mode)
        {
            // Any mode other than Recommended loads the player's join requests instead.
            if (mode == AllianceRecommendationModel.AllianceLoadingMode.Recommended)
                return _recommendationModel.GetRecommendedAllianceAsync();
            return _recommendationModel.GetAllianceJoinRequestAsync();
        }

        public Task<AllianceDetail> RequestJoinAllianceAsync(int allianceId)
        {
            return _recommendationModel.RequestJoinAllianceAsync(allianceId);
        }

        public Task CancelJoinAllianceRequestAsync(int allianceId)
        {
            return _recommendationModel.CancelAllianceJoinRequestAsync(allianceId);
        }

        public Task SearchAllianceAsync(string word)
        {
            return _recommendationModel.SearchAllianceAsync(word);
        }

    }
}
