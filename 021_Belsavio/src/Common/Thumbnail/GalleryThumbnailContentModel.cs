/*
 * Wraps one gallery entry, acquired or not, and turns it into the thumbnail model that is actually
 * shown. The constructor takes an acquired item and copies its master and number, while Unknown
 * builds an entry for a master with no item and flags it as not acquired. CreateThumnailModel then
 * chooses the model. An unacquired entry gets the unknown thumbnail; otherwise the master's
 * Discriminator decides, and equipment and enhancers are drawn at their highest acquired grade.
 */
namespace Belsavio.Common.Thumbnail
{
    using UniRx;
    using UnityEngine;
    using Belsavio.DataModels;
    using Belsavio.Pages.Gallery;
    using System.Linq;
    using WelneLio.ComponentModel;

    public class GalleryThumbnailContentModel : DisposeOnDetachingBindableBase
    {
        public GalleryThumbnailContentModel(GalleryItem item)
        {
            // With a null item, Item and Master stay null and Number is 0; Unknown takes this path
            // and then fills in the real values.
            if (item == null)
            {
                Master = null;
                Number = 0;
            }
            else
            {
                Item = item;
                Master = item.GalleryMaster;

                Number = item.GalleryMaster.Number;
            }
        }

        public int Number { get; private set; }
        public GalleryItem Item { get; private set; }
        public GalleryMaster Master { get; private set; }
        public bool HasNotAcquired { get; private set; }

        /// <summary>
        /// The object initializer runs after the constructor, so these values replace the null
        /// master and zero number set there; Item stays null.
        /// </summary>
        public static GalleryThumbnailContentModel Unknown(GalleryMaster master) =>
            new GalleryThumbnailContentModel(null)
            {
                HasNotAcquired = true,
                Number = master.Number,
                Master = master,
            };

        public ThumbnailContentModelBase CreateThumnailModel()
        {
            ThumbnailContentModelBase model = null;

            // This check must come first, because an unacquired entry has a null Item, which the
            // Equipment, Enhancer and Expedition cases cast and read.
            if (HasNotAcquired)
            {
                return new GalleryUnknownThumbnailContentModel(Master);
            }

            switch (Master.Discriminator)
            {
                case GalleryMasterType.FieldBoss:
                {
                    var master = (GalleryMasterFieldBoss)Master;

                    // The banner uses the image of the first field boss master in the list; First
                    // throws if that list is empty.
                    return new FieldBossThumbnailContentModel(master.FieldBossMaster.First().ImageId);
                }
                case GalleryMasterType.Equipment:
                {
                    // Max picks the highest grade acquired, so grades {1, 3, 2} give a dummy
                    // equipment of grade 3; Max throws on an empty sequence.
                    var grade = ((GalleryItemEquipment)Item).AcquiredGrades.Max();
                    var master = (GalleryMasterEquipment)Master;
                    var equipment = master.GetDummyEquipment(grade);

                    return new EquipmentThumbnailContentModel(equipment, displayMode: QuantityDisplayMode.Hidden);
                }
                case GalleryMasterType.Enhancer:
                {
                    var grade = ((GalleryItemEnhancer)Item).AcquiredGrades.Max();
                    var master = (GalleryMasterEnhancer)Master;
                    var enhancer = master.GetDummyEnhancer(grade);

                    return new EnhancerThumbnailContentModel(enhancer);
                }
                case GalleryMasterType.Expedition:
                {
                    return new ExpeditionDestinationThumbnailContentModel((GalleryItemExpedition)Item);
                }
                // Any other master type gets a null model, so the hosting control receives null.
                default:
                    return model;
            }
        }
    }
}
