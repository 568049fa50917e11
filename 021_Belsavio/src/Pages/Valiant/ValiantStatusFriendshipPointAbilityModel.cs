/*
 * Wraps a valiant data model to expose its friendship point ability for display. Every property
 * reads from the valiant on each access, and nothing else is stored.
 */
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.Valiant
{
    public class ValiantStatusFriendshipPointAbilityModel
    {
        private readonly Belsavio.DataModels.Valiant _valiant;

        public ValiantStatusFriendshipPointAbilityModel(Belsavio.DataModels.Valiant valiant)
        {
            _valiant = valiant;
        }

        public ILevelParameter FriendshipPointLevelParameter
        {
            // Builds a new level parameter on every read, passing null where
            // ValiantSelectionContentModel passes a template id.
            get { return this._valiant.CreateFriendshipPointLevelParameter(null); }
        }

        public bool HasAbility
        {
            get { return _valiant.HasFriendshipPointAbility; }
        }

        public string AbilityName
        {
            get { return _valiant.FriendshipPointAbilityName; }
        }

        public string AbilityDescription
        {
            get { return _valiant.FriendshipPointAbilityDescription; }
        }

        public AbilityContentModel[] AbilityContentModels
        {
            get
            {
                // Each read builds a fresh array with one AbilityContentModel per display entry.
                return this._valiant.CreateFriendshipPointAbilityDisplay(null).Select(x => new AbilityContentModel(x)).ToIndexedArray();
            }
        }
    }
}
