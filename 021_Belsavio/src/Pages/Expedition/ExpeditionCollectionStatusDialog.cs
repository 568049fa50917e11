/*
 * Shows the player's total of completed expedition abilities and a grid of those abilities, taken
 * from an ExpeditionCollectionStatusDialogModel. At start the dialog writes the localized title
 * and close label and wires the close button. It pushes the model's values into the widgets once
 * for the current data context and again on each data context change. The partial model
 * constructor that takes a navigation token does not use the token. It builds the model from the
 * current main scene's dialog model factory, using its game and expedition model.
 */
using System;
using System.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Input;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Expedition
{
    [DataContextType(typeof(ExpeditionCollectionStatusDialogModel))]
    public class ExpeditionCollectionStatusDialog : DialogBase, IDataContextType
    {
        Type IDataContextType.DataContextType { get { return typeof(ExpeditionCollectionStatusDialogModel); } }
        public ExpeditionCollectionStatusDialogModel ViewModel { get { return (ExpeditionCollectionStatusDialogModel)this.DataContext; } }
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _countLabelText;
        [SerializeField]
        private Text _countValueText;
        [SerializeField]
        private Text _abilityListText;
        [SerializeField]
        private VirtualizingGridListView _abilityListView;
        [SerializeField]
        private CommonButton _closeButton;

        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null context returns here, leaving the shown texts as they were, so the
                // ternaries below always take the ViewModel branch.
                if (this.ViewModel == null) { return; }

                this.SetCompletedAbilityCount(ViewModel == null ? default(int) : ViewModel.CompletedAbilityCount);
                this.SetAbilityContentModels(ViewModel == null ? default(AbilityContentModel[]) : ViewModel.AbilityContentModels);
            });

            // Applies the context that is present at start, and the subscription above handles
            // later changes.
            if (this.ViewModel != null)
            {
                this.SetCompletedAbilityCount(ViewModel == null ? default(int) : ViewModel.CompletedAbilityCount);
                this.SetAbilityContentModels(ViewModel == null ? default(AbilityContentModel[]) : ViewModel.AbilityContentModels);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();

            this._titleText.text = ScriptLocalization.TermDefinition_ExpeditionCollectionStatusDialog.Title;
            this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;

            // The subscription is kept in Disposables so it is released together with the dialog.
            this.Disposables.Add(this._closeButton.Click.Subscribe(() =>
            {
                this.Close();
            }));
        }

        private void SetCompletedAbilityCount(int value)
        {
            // The label is rewritten on every call, although it does not depend on the count.
            this._countLabelText.text = ScriptLocalization.TermDefinition_ExpeditionCollectionStatusDialog.TotalCompletedExpeditionAbilityCount;
            this._countValueText.text = value.ToSeparateString();
        }

        private void SetAbilityContentModels(AbilityContentModel[] value)
        {
            // The "no completed ability" message appears only when the array is null or empty,
            // because EmptyIfNull lets null count as empty. The grid still receives the raw value,
            // even when it is null.
            this._abilityListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_ExpeditionCollectionStatusDialog.NoCompletedExpeditionAbility;

            this._abilityListView.DataContext = value;
        }
    }

    public partial class ExpeditionCollectionStatusDialogModel
    {
        /// <summary>
        /// On the game and its expedition model, for the page whose stay the token is.
        /// </summary>
        public ExpeditionCollectionStatusDialogModel(System.Threading.CancellationToken navigationToken)
            : this(Belsavio.Pages.MainScene.Current.DialogModelFactory.Game, Belsavio.Pages.MainScene.Current.DialogModelFactory.ExpeditionModel)
        {
        }
    }
}
