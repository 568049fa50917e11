/*
 * Holds an editable alliance profile seeded from the group model's current alliance detail and the
 * player's authority. Name, tag and description are each sent to the server, and the bindable
 * property changes only after that call succeeds, which raises its change notification.
 */
using GeneratedCommon.Data;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Alliance
{
    public class AllianceProfileEditingViewModel : BindableBase
    {
        private readonly AllianceGroupModel _model;

        private string _tag;

        private string _name;

        private string _description;

        public AllianceProfileEditingViewModel(AllianceGroupModel model)
        {
            _model = model;
            // Requires Player.Item and MyAllianceDetail.Item to be loaded already, because both
            // are dereferenced here.
            AuthorityType = _model.Player.Item.AllianceAuthorityType;
            Detail = _model.MyAllianceDetail.Item;
            MemorialTitle = Detail.Outline.MemorialTitle;
            SymbolImageId = Detail.Outline.IconImageId;
            Tag = Detail.Tag;
            Name = Detail.Name;
            Description = Detail.Description;
        }

        /// <summary>
        /// Captured once; the update methods do not touch it, so Detail.Name can differ from Name
        /// after an edit.
        /// </summary>
        public AllianceDetail Detail { get; private set; }

        public AllianceAuthorityType AuthorityType { get; private set; }

        public MemorialTitleOutline MemorialTitle { get; private set; }

        public int SymbolImageId { get; private set; }

        public string Tag
        {
            get { return _tag; }
            // The private setter means the view can change this only through the matching update
            // method.
            private set { SetProperty(ref _tag, value); }
        }

        public string Name
        {
            get { return _name; }
            private set { SetProperty(ref _name, value); }
        }

        public string Description
        {
            get { return _description; }
            private set { SetProperty(ref _description, value); }
        }

        public Task UpdateAllianceNameAsync(string name)
        {
            return _model.UpdateAllianceNameAsync(name).OnSuccess(() => Name = name);
        }

        public Task UpdateAllianceTagAsync(string tag)
        {
            return _model.UpdateAllianceTagAsync(tag).OnSuccess(() => Tag = tag);
        }

        public Task UpdateAllianceDescriptionAsync(string description)
        {
            return _model.UpdateAllianceDescriptionAsync(description).OnSuccess(() => Description = description);
        }
    }
}
