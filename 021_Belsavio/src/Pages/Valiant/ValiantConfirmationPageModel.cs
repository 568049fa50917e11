/*
 * Shows a hero template chosen in the group model so the user can confirm a hero change. The
 * constructor passes the current valiant and the selected template id to Initialize. Initialize
 * fills the name, description and image from the template master, and the level and abilities from
 * the valiant's friendship-point data for that template. It also decides CanChange.
 * ChangeHeroAsync sends the stored TemplateId to the group model.
 */
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Valiant
{
    public class ValiantConfirmationPageModel : BindableBase
    {
        #region Notify props

        string _HeroName;
        public string HeroName
        {
            get { return _HeroName; }
            set { SetProperty(ref _HeroName, value); }
        }

        string _HeroDescription;
        public string HeroDescription
        {
            get { return _HeroDescription; }
            set { SetProperty(ref _HeroDescription, value); }
        }

        int _HeroImageId;
        public int HeroImageId
        {
            get { return _HeroImageId; }
            set { SetProperty(ref _HeroImageId, value); }
        }

        Belsavio.DataModels.ILevelParameter _LevelParameter;
        public Belsavio.DataModels.ILevelParameter LevelParameter
        {
            get { return _LevelParameter; }
            set { SetProperty(ref _LevelParameter, value); }
        }

        string _AbilityName;
        public string AbilityName
        {
            get { return _AbilityName; }
            set { SetProperty(ref _AbilityName, value); }
        }

        AbilityContentModel[] _AbilityContentModels;
        public AbilityContentModel[] AbilityContentModels
        {
            get { return _AbilityContentModels; }
            set { SetProperty(ref _AbilityContentModels, value); }
        }

        bool _CanChange;

        public bool CanChange
        {
            get { return _CanChange; }
            set { SetProperty(ref _CanChange, value); }
        }

        #endregion

        public ValiantGroupModel GroupModel { get; set; }

        public bool IsPlayMovieToChangeHero
        {
            // Read live from the option model on each access, not cached.
            get { return GroupModel.OptionModel.IsPlayMovieToChangeHero; }
        }

        public ValiantConfirmationPageModel(ValiantGroupModel groupModel)
        {
            GroupModel = groupModel;
            Initialize(GroupModel.CurrentValiant.Item, GroupModel.SelectedValiantTemplateId);
        }

        /// <summary>
        /// Public, so it can be called again to point the page at another template for the same
        /// valiant.
        /// </summary>
        public void Initialize(Belsavio.DataModels.Valiant valiant, int templateId)
        {
            // Stored first because CanChange below compares against it.
            TemplateId = templateId;
            var template = valiant.Info.GetTemplateMaster(templateId).DefaultTemplate;

            HeroName = template.DefaultName;
            HeroDescription = template.Description;
            // Requires the template's ImageId to have a value.
            HeroImageId = template.ImageId.Value;
            LevelParameter = valiant.CreateFriendshipPointLevelParameter(templateId);
            var abilityMaster = valiant.GetCurrentFriendshipPointLevelMaster(templateId);
            // AbilityName is null when there is no level master for this template.
            AbilityName = abilityMaster?.TemplateAbilityName;
            AbilityContentModels = valiant
                .CreateFriendshipPointAbilityDisplay(templateId)
                .Select(x => new AbilityContentModel(x))
                .ToArray();

            // A missing hero may always change. Otherwise the change is allowed only to a
            // different template: with current template 5, choosing 5 gives false and choosing 7
            // gives true.
            CanChange = ((ValiantHero)valiant).IsMissing ? true : valiant.Info.TemplateId != TemplateId;
        }

        public int TemplateId { get; private set; }

        public Task ChangeHeroAsync()
        {
            return GroupModel.ChangeHeroAsync(TemplateId);
        }
    }
}
