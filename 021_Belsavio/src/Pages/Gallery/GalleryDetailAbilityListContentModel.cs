/*
 * Holds the data for one grade's ability row. When the grade is hidden, each ability keeps its
 * name but shows a placeholder in place of its other value.
 */
using WelneLio.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Pages.Gallery
{
    public class GalleryDetailAbilityListContentModel : DisposeOnDetachingBindableBase, IIndexedContentModel
    {
        public GalleryDetailAbilityListContentModel(int grade, IEnumerable<AbilityContentModel> abilities, bool isHidden)
        {
            Grade = grade;
            // ToArray runs the lazy Select once, so the replacement models are built a single time
            // and are not rebuilt on each read.
            AbilityContentModels = CreateAbilityContentModels(abilities, isHidden).ToArray();
        }

        public int Grade { get; private set; }
        public AbilityContentModel[] AbilityContentModels { get; private set; }
        /// <summary>
        /// Index is the only settable property. It stays 0 until the list that hosts the row
        /// assigns it.
        /// </summary>
        public int Index { get; set; }

        IEnumerable<AbilityContentModel> CreateAbilityContentModels(IEnumerable<AbilityContentModel> abilities, bool isHidden)
        {
            return abilities.Select(x => isHidden ? new AbilityContentModel(x.Name, "？？？") : x);
        }
    }
}
