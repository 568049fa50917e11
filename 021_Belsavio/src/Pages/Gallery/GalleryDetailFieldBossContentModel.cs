/*
 * Builds the gallery detail view for one field boss item. The first field boss entry of the item's
 * gallery master supplies the title, image, boss type, description and the banner to preload. On
 * first attach it also builds one achievement row per achievement and totals the attack and
 * victory bonus counts. The victory bonus total is withheld when the master hides it.
 */
using System.Linq;
using Belsavio.DataModels;
using WelneLio.Inventories;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Belsavio.ResourceModel;
using WelneLio.ComponentModel;
using System.ComponentModel;

namespace Belsavio.Pages.Gallery
{
    public partial class GalleryDetailFieldBossContentModel : DisposeOnDetachingBindableBase, IIdentifiable, IGalleryDetailContentModel
    {
        private GalleryItemFieldBoss _item;
        public GalleryDetailFieldBossContentModel(GalleryItemFieldBoss item)
        {
            _item = item;
        }

        Identity IIdentifiable.Id { get { return _item.MasterId.ToIdentity(); } }

		/// <summary>
		/// Takes the first field boss master entry. The same first entry feeds the image, type,
		/// description and preload.
		/// </summary>
		public string Title => ((GalleryMasterFieldBoss)_item.GalleryMaster).FieldBossMaster.First().Name;
        /// <summary>
        /// These properties have private setters and raise no change notification. They are filled
        /// once in OnFirstAttaching, so a read before that gets default values.
        /// </summary>
        public int FieldBossImageId { get; private set; }
        public int BossType { get; private set; }
        public string Description { get; private set; }
        public GalleryDetailFieldBossAchievementContentModel[] AchievementContentModels { get; private set; }
        public long TotalAttackCount { get; private set; }
        public long? TotalVictoryBonusCount { get; private set; }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            var master = (GalleryMasterFieldBoss)_item.GalleryMaster;
            var fieldBossMaster = master.FieldBossMaster.First();
            FieldBossImageId = fieldBossMaster.ImageId;
            BossType = fieldBossMaster.BossType;
            Description = fieldBossMaster.Description;
            // A null hide flag counts as not hidden, and the same flag is passed to every
            // achievement row.
            AchievementContentModels = CreateAchievementContentModels(_item.Achievements, master.IsVictoryBonusCountHidden ?? false).ToArray();
            // An empty achievement list gives 0.
            TotalAttackCount = _item.Achievements.Select(x => x.AttackCount).Sum();
            var isVictoryBonusCountHidden = master.IsVictoryBonusCountHidden ?? false;
            // When hidden, the total is null instead of a sum. Otherwise, achievements with
            // victory bonus counts 2 and 5 give 7.
            TotalVictoryBonusCount = isVictoryBonusCountHidden ? null : (long?)_item.Achievements.Select(x => x.VictoryBonusCount).Sum();
        }

        public Task PreloadAsync(IAssetConsumer view)
        {
            var fieldBossMaster = ((GalleryMasterFieldBoss)_item.GalleryMaster).FieldBossMaster.First();
            return view.PreloadFieldBossBannerAsync(fieldBossMaster.ImageId);
        }

        private static System.Collections.Generic.IEnumerable<GalleryDetailFieldBossAchievementContentModel> CreateAchievementContentModels(System.Collections.Generic.IEnumerable<FieldBossAchievement> achievements, bool isVictoryBonusCountHidden)
        {
            // Index numbers the achievements from zero in the order the item supplies them.
            return achievements.Select((x, index) => new GalleryDetailFieldBossAchievementContentModel(x, isVictoryBonusCountHidden) { Index = index });
        }
    }
}
