using System.Collections.Generic;
using Belsavio.Models;
using Belsavio.Pages.Watchtower;

namespace Belsavio.Common.Watchtower
{
    /// <summary>
    /// The watchtower dialog's model: the enemy marches of its view model, and the values set by key for the dialog.
    /// </summary>
    public class WatchtowerDialogModel : WatchtowerViewModel
    {
        public WatchtowerDialogModel(JobModel jobModel, DataModels.BuildingRepository repo) : base(jobModel, repo)
        {
        }

        public DialogModelValues Models { get; } = new DialogModelValues();
    }

    /// <summary>
    /// Values of a dialog model by key; setting one replaces the one before.
    /// </summary>
    public class DialogModelValues
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void SetReactive(string key, object value)
        {
            _values[key] = value;
        }
    }
}
