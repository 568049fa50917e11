/*
 * View model for a boost category, holding the category name and the boosts to show; each raises
 * change notification through SetProperty. The constructors turn master records into
 * BoostContentModel items ordered by their Order field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.Boost
{
    public class BoostCategoryContentModel : BoostCategoryContentModelBase
    {
        private struct NotifyRecord
        {
            public string Name;
            public IEnumerable<BoostContentModel> Items;
        }

        /// <summary>
        /// Backing storage for both properties; the setters pass refs to its fields into
        /// SetProperty.
        /// </summary>
        private NotifyRecord _value;

        private static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs(nameof(Name));
        private static readonly PropertyChangedEventArgs ItemsProperty = new PropertyChangedEventArgs(nameof(Items));
        public string Name
        {
            get { return _value.Name; }
            set { SetProperty(ref _value.Name, value, NameProperty); }
        }

        public IEnumerable<BoostContentModel> Items
        {
            get { return _value.Items; }
            set { SetProperty(ref _value.Items, value, ItemsProperty); }
        }

        public BoostCategoryContentModel(BoostMaster[] masters, BoostCategoryMaster categoryMaster, Belsavio.DataModels.JobRepository repository)
        {
            Name = categoryMaster.Name;
            // Items is a deferred query, so sorting and model creation happen each time it is
            // enumerated. Masters with no Order sort last through int.MaxValue, and OrderBy keeps
            // input order for ties, e.g. orders 2, null, 1 become 1, 2, null.
            Items = masters
                .OrderBy(x => x.Order ?? int.MaxValue)
                .Select(x => new BoostContentModel(x, repository));
        }

        /// <summary>
        /// The category's boosts, as the game's job repository holds them.
        /// </summary>
        public BoostCategoryContentModel(Belsavio.Models.OptionModel optionModel, WelneLio.Inventories.INotifyItemChangedItem<Belsavio.Models.BoostInfo> boostInfo, BoostMaster[] masters, BoostCategoryMaster categoryMaster, SyncTime syncTime)
            : this(masters, categoryMaster, optionModel.Parent.Repository.JobRepository)
        {
        }
    }
}
