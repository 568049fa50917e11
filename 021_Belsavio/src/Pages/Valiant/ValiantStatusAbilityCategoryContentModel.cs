/*
 * Holds a display category and its ability content models. Both are set once by the constructor
 * and are read-only from outside; the category view binds them.
 */
namespace Belsavio.Pages.Valiant
{
    using WelneLio.UI.Controls;
    public class ValiantStatusAbilityCategoryContentModel : IValiantStatusContentModel
    {
        public ValiantStatusAbilityCategoryContentModel(Belsavio.DataModels.AbilityDisplayCategory type, AbilityContentModel[] models)
        {
            this.Category = type;
            this.AbilityContentModels = models;
        }
        
        public Belsavio.DataModels.AbilityDisplayCategory Category { get; private set; }
        
        public AbilityContentModel[] AbilityContentModels { get; private set; }
    }
}
