/*
 * Exposes the gallery masters and lazily computes and caches the highest grade values the gallery
 * uses. It forwards item queries and per-grade count queries to the gallery API. The cache is
 * dropped whenever masters reload after login, so the next read rebuilds it from the new masters.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class GalleryModel : ChildModelBase
    {
        public IEnumerable<GalleryMaster> GalleryMasters => Parent.Masters.Gallerys;

        private int[] _maxGrades = null;

        public int[] MaxGrades
        {
            get
            {
                if (_maxGrades == null)
                {
                    // The order is fixed: max field boss level (a null boss counts as 0), then max
                    // equipment recipe grade, then max enhancer grade. Max throws on an empty
                    // sequence, so each of these master sets needs at least one entry.
                    _maxGrades = new[]
                    {
                        Parent.Masters.Gallerys
                            .Where(x => x.Discriminator == GalleryMasterType.FieldBoss)
                            .SelectMany(x => ((GalleryMasterFieldBoss)x).FieldBossMaster)
                            .Max(x => x?.Level ?? 0),

                        Parent.Masters.EquipmentRecipes.Max(x => x.Grade),
                        Parent.Masters.Enhancers.SelectMany(x => x.Grades).Max(x => x.Grade),
                    };
                }

                return _maxGrades;
            }
        }

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            Disposables.Add(
                Parent.Login.MasterReloaded.Subscribe(_ => _maxGrades = null));
        }

        private IGalleryApi Api => (IGalleryApi)Parent.Api;

        public Task<IEnumerable<GalleryItem>> GetGalleryItemsAsync(int? galleryMasterType)
        {
            // Unwraps the response to its item list, whereas the count query below returns the raw
            // array.
            return Api.GetGalleryItemsAsync(galleryMasterType)
                .OnSuccess(x => x.Items.AsEnumerable());
        }

        public Task<GalleryGradeSummaryCount[]> GetEachGradeGalleryItemsCountsAsync(int[] galleryMasterTypes)
        {
            return Api.GetEachGradeGalleryItemsCountsAsync(galleryMasterTypes)
                .OnSuccess(x => x.Counts);
        }
    }
}
