/*
 * Holds the form state for founding an alliance: name, tag, description, language, a checked flag
 * and the chosen icon, all reset to defaults that are drawn from the supplied icon list and the
 * current localization.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using I2.Loc;

using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    public class AllianceCreationInfo
    {
        #region Property
        public string AllianceName { get; set; }

        public string AllianceTag { get; set; }

        public string Description { get; set; }

        public bool IsChecked { get; set; }

        public string LanguageCode { get; set; }

        public int IconId { get; set; }

        public int? LanguageMasterId { get; set; }

        public IEnumerable<Icon> Icons { get; private set; }

        /// <summary>
        /// Finds the icon whose Id equals IconId and returns its ImageId. A null list or no match
        /// throws; for example, IconId 7 with icons of Id 1 and 2 throws InvalidOperationException.
        /// </summary>
        public int GetIconImageId()
        {
            if (Icons != null)
            {
                var iconInfo = Icons.FirstOrDefault(x => x.Id == IconId);
                if (iconInfo != null)
                    return iconInfo.ImageId;
            }

            throw new InvalidOperationException(ScriptLocalization.TermDefinition_AllianceCreationInfo.IconNotFoundError);
        }
        #endregion

        /// <summary>
        /// Initialize runs here, so icons must be non-null and non-empty, or the call to First
        /// throws.
        /// </summary>
        public AllianceCreationInfo(IEnumerable<Icon> icons)
        {
            Icons = icons;
            Initialize();
        }

        public void Initialize()
        {
            // Defaults to the first icon in the sequence's order.
            IconId = Icons.First().Id;
            AllianceName = string.Empty;
            AllianceTag = string.Empty;
            Description = string.Empty;
            IsChecked = false;
            // Language follows the localization setting in effect when the reset runs.
            LanguageCode = LocalizationManager.CurrentLanguageCode;
        }
    }
}
