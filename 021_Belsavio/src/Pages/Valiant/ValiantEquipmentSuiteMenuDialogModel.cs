/*
 * Carries the id of the equipment suite that a menu dialog acts on, plus two reactive commands.
 * The second constructor also turns each signal on the change-common-top subject into a
 * ChangeCommonTop result with the same SuiteId, pushed to the observer the caller supplies.
 */
using System;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using GeneratedCommon.Data;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Type = System.Type;

namespace Belsavio.Pages.Valiant
{
    public class ValiantEquipmentSuiteMenuDialogModel
    {
        /// <summary>
        /// Stores only the id; no result observer is wired by this constructor.
        /// </summary>
        public ValiantEquipmentSuiteMenuDialogModel(int suiteId)
        {
            SuiteId = suiteId;
        }

        public int SuiteId { get; private set; }

        /// <summary>
        /// The menu of a set, answering through the result given.
        /// </summary>
        public ValiantEquipmentSuiteMenuDialogModel(Belsavio.DataModels.EquipmentSuite suite, IObserver<ValiantEquipmentSuiteMenuResult> result)
            : this(suite.Id)
        {
            // SuiteId is read when each signal arrives, after the chained constructor has already
            // set it.
            _changeCommonTop.Subscribe(_ => result.OnNext(new ValiantEquipmentSuiteMenuResult.ChangeCommonTop(SuiteId)));
        }

        private readonly System.Reactive.Subjects.Subject<AsyncVoid> _changeCommonTop = new System.Reactive.Subjects.Subject<AsyncVoid>();
        private readonly System.Reactive.Subjects.Subject<AsyncVoid> _close = new System.Reactive.Subjects.Subject<AsyncVoid>();

        /// <summary>
        /// The subjects are exposed only as IObservable, so outside code subscribes without being
        /// handed OnNext.
        /// </summary>
        public IObservable<AsyncVoid> ChangeCommonTopCommand { get { return _changeCommonTop; } }

        public IObservable<AsyncVoid> CloseCommand { get { return _close; } }

        /// <summary>
        /// The sets the current equipment can be saved into; none known, so changing the common top closes the menu.
        /// </summary>
        public int NumberOfSaveableSuite { get; private set; }
    }
}
