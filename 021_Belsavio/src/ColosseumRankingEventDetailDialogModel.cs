/*
 * Holds a ranking-event outline for a detail dialog and turns its optional victor and loser
 * world-ability help entries into help-button content models. The constructor builds the array
 * once, so it has zero, one or two entries, victor first, and does not follow later changes to the
 * outline's help ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common.Help;
using Belsavio.DataModels;
using UniRx;
using UnityEngine;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.Models;
using Object = UnityEngine.Object;
using Belsavio.Common;
using UnityEngine;
using WelneLio.UI.Controls;
using WelneLio;
using UniRx;
using System;
using Belsavio.DataModels;
using System.Collections;
using System.Reactive.Linq;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio
{
    public class ColosseumRankingEventDetailDialogModel : DisposeOnDetachingBindableBase
    {
        public ColosseumRankingEventDetailDialogModel(ColosseumRankingEventOutline outline)
        {
            Outline = outline;
            // ToArray runs the lazy iterator here, so the help titles are read from the outline's
            // master objects during construction.
            HelpButtonContentModels = CreateHelpButtonContentModels(outline).ToArray();
        }

        public ColosseumRankingEventOutline Outline { get; private set; }
        public HelpDocumentHelpButtonContentModel[] HelpButtonContentModels { get; private set; }

        /// <summary>
        /// Each branch yields only when its master id has a value, and only then reads the matching
        /// master's Title; with only the loser id set, the result is a single loser entry.
        /// </summary>
        IEnumerable<HelpDocumentHelpButtonContentModel> CreateHelpButtonContentModels(ColosseumRankingEventOutline outline)
        {
            if (outline.VictorWorldAbilityHelpMasterId.HasValue)
            {
                yield return new HelpDocumentHelpButtonContentModel(
                    new DocumentItemHelpButton(
                        outline.VictorWorldAbilityHelpMasterId.Value,
                        outline.VictorWorldAbilityHelpMaster.Title));
            }

            if (outline.LoserWorldAbilityHelpMasterId.HasValue)
            {
                yield return new HelpDocumentHelpButtonContentModel(
                    new DocumentItemHelpButton(
                        outline.LoserWorldAbilityHelpMasterId.Value,
                        outline.LoserWorldAbilityHelpMaster.Title));
            }
        }
    }
}
