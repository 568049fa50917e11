/*
 * Shows the alliance's field-boss help requests in a virtualized list and lets a caller await
 * either the back button or a chosen request that produces a field result. SetData checks the
 * model type, pushes Contents and HeroMarchInfoModel into the child controls, and then subscribes
 * to the list's results. Later source property changes push the same two values again. A list
 * result without a FieldResult opens the requesting user's profile, while one with a FieldResult
 * completes AwaitRunToEnd. AllianceFieldBossHelpRequestContentModel turns one FieldBossHelp into
 * the display values for a list cell, using distances measured from the player's city.
 */
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Profile;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceFieldBossHelpRequestPageModel))]
    public class AllianceFieldBossHelpRequestView : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser, IHelpDialogUser, IProfileNavigatorUser
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private HeroMarchInfo _heroMarchInfo;
        [SerializeField] private Text _contentListText;
        [SerializeField] private VirtualizingGridListView _contentListView;
        [SerializeField] private CommonButton _returnButton;

        System.Type IDataContextType.DataContextType => typeof(AllianceFieldBossHelpRequestPageModel);

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition.BossAttackRequest;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void OnDataInitialized(AllianceFieldBossHelpRequestPageModel data)
        {
            // OnDataInitialized runs on every SetData, so each new data context adds its own
            // subscription. It is registered in DataContextDisposables rather than held in a
            // field, so its lifetime follows that collection.
            DataContextDisposables.Add(_contentListView.SubscribeResult<FieldBossHelpRequestResult>(r =>
            {
                // The same result stream has two consumers, and this null test splits them.
                // Results without a FieldResult are handled here as taps on the requesting user.
                // Results with one are left to AwaitRunToEnd.
                if (r.FieldResult == null)
                {
                    // The dialog is started but not awaited, so the handler returns at once and
                    // the list keeps producing results.
                    this.ShowProfileNavigatableDialogAsync(r.User, ProfileDialogModel.MenuMode.None, default(CancellationToken)).FireAndForget();
                }
            }));
        }

        [BindingProperty("Contents")]
        public AllianceFieldBossHelpRequestContentModel[] Contents
        {
            set
            {
                // EmptyIfNull makes a null array count as empty. Both null and zero elements show
                // the NoHelpRequest text, and any element clears it. The list still receives the
                // value as given, even when it is null.
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition.NoHelpRequest;
                _contentListView.DataContext = value;
            }
        }

        [BindingProperty("HeroMarchInfoModel")]
        public HeroMarchInfoModel HeroMarchInfoModel
        {
            set { _heroMarchInfo.DataContext = value; }
        }
        internal Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is assigned on each call, before the click is awaited. The task
            // completes on the first click or when ct is cancelled.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        internal Task<FieldResult> AwaitRunToEnd(CancellationToken ct)
        {
            // Results whose FieldResult is null are skipped here because they open profiles
            // instead. The task completes with the first non-null FieldResult, or ends on
            // cancellation of ct.
            return _contentListView.ViewResultAsObservable<FieldBossHelpRequestResult>()
                .Where(x => x.FieldResult != null)
                .Select(x => x.FieldResult)
                .ToFirstTask(ct);
        }

        public AllianceFieldBossHelpRequestPageModel ViewModel => (AllianceFieldBossHelpRequestPageModel) this.DataContext;

        protected override void SetData(object source)
        {
            // `this == null` uses Unity's overloaded equality, so a component that has already
            // been destroyed ignores new data.
            if (source == null || this == null) return;
            var data = source as AllianceFieldBossHelpRequestPageModel;
            if (data == null)
            {
                throw new System.InvalidCastException($"{source.GetType()} can't cast Belsavio.Pages.Alliance.AllianceFieldBossHelpRequestPageModel");
            }
            base.SetData(source);
            // Because data is statically typed as the page model, overload resolution picks the
            // private typed SetData below, not this override.
            SetData(data);
        }

        private void SetData(AllianceFieldBossHelpRequestPageModel data)
        {
            this.Contents = data.Contents;
            this.HeroMarchInfoModel = data.HeroMarchInfoModel;
            this.OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = this.DataContext as AllianceFieldBossHelpRequestPageModel;
            if (data == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = this.DataContext as AllianceFieldBossHelpRequestPageModel;
            if (data == null) return;

            // Only the "Contents" and "HeroMarchInfoModel" names are handled; changes to any other
            // property leave the view as it is.
            if (e.PropertyName == "Contents")
            {
                this.Contents = data.Contents;
            }

            if (e.PropertyName == "HeroMarchInfoModel")
            {
                HeroMarchInfoModel = data.HeroMarchInfoModel;
            }
        }
    }

    /// <summary>
    /// Values are computed once in the constructor and only have private setters, so a cell shows a
    /// snapshot of the help request as it was at construction.
    /// </summary>
    public class AllianceFieldBossHelpRequestContentModel
    {
        public FieldBossHelp FieldBossHelp { get; private set; }
        public Views.User.UserThumbnailContentModel UserThumbnail { get; private set; }
        public string UserName { get; private set; }
        public double? Distance { get; private set; }
        public int FieldBossImageId { get; private set; }
        public string FieldBossName { get; private set; }
        public int FieldBossLevel { get; private set; }
        public float FieldBossLifeValue { get; private set; }
        public FieldBossComboBonus ComboBonus { get; private set; }
        public bool IsSelfRequest { get; private set; }
        public bool CanMarch { get; private set; }
        public bool IsAwakening { get; private set; }
        public bool IsTimeAttackTarget { get; private set; }

        public AllianceFieldBossHelpRequestContentModel(FieldBossHelp fieldBossHelp, Position cityPosition)
        {
            FieldBossHelp = fieldBossHelp;
            UserThumbnail = new Views.User.UserThumbnailContentModel(fieldBossHelp.UserOutline, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            UserName = fieldBossHelp.UserOutline.Name;
            // Distance runs from the boss's actual position to the city position cast to
            // PositionIndex. It is nullable because GetDistance returns double?.
            Distance = PositionIndex.GetDistance(fieldBossHelp.FieldBoss.ActualPosition, (PositionIndex)cityPosition);
            var fieldDetailBoss = fieldBossHelp.FieldBoss;
            var fieldBoss = fieldDetailBoss.FieldBoss;
            var fieldBossMaster = fieldBoss.FieldBossMaster;
            FieldBossImageId = fieldBossMaster.ImageId;
            FieldBossName = fieldBossMaster.Name;
            FieldBossLevel = fieldBossMaster.Level;
            // The float cast avoids integer division. For example, Life 300 and MaxLife 1200 give
            // 0.25, whereas integer division would give 0. A MaxLife of zero yields Infinity or
            // NaN rather than an exception.
            FieldBossLifeValue = fieldBoss.Life / (float)fieldBossMaster.MaxLife;
            ComboBonus = fieldBossHelp.ComboBonus;
            IsSelfRequest = fieldBossHelp.IsSelfRequest;
            // CanMarch is simply the inverse of IsTooFarToMarch on the help record.
            CanMarch = !FieldBossHelp.IsTooFarToMarch;
            // A missing (null) IsAwakening on the master is treated as not awakening.
            IsAwakening = FieldBossHelp.FieldBoss.FieldBoss.FieldBossMaster.IsAwakening ?? false;
            IsTimeAttackTarget = FieldBossHelp.FieldBoss.IsTimeAttackTarget;
        }
    }
}
