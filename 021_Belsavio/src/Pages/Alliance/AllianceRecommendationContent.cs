/*
 * Shows one alliance from the recommended, applied or search list and reports which of its buttons
 * was pressed. When an AllianceRecommendationContentModel is assigned, SetData checks its type and
 * copies each model value into the matching binding property. Each setter writes labels, texts or
 * images, and SetData then wires the three buttons. Later change notifications from the source are
 * routed by property name to the same setters. A click stores a RecommendationResult, holding the
 * alliance outline and the chosen action, in Result and then emits this view on the _Click stream,
 * so a listener reads Result from the emitted view.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// おすすめ／ステ結果の同盟表示クラス。
    /// </summary>
    [WelneLio.DataContextType(typeof(AllianceRecommendationContentModel))]
    public class AllianceRecommendationContent : WelneLio.UI.Controls.CommonView, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, Belsavio.ResourceModel.IAssetConsumer, WelneLio.UI.Controls.IViewResult<RecommendationResult>
    {
        /// <summary>
        /// シンボル画像。
        /// </summary>
        [SerializeField]
        private Image _symbolImage;

        /// <summary>
        /// 言語。
        /// </summary>
        [SerializeField]
        private Text _languageText;

        /// <summary>
        /// 参加承認の可否。
        /// </summary>
        [SerializeField]
        private Text _approvalText;

        /// <summary>
        /// 功勲称号 画像。
        /// </summary>
        [SerializeField]
        private Image _memorialTitleImage;

        /// <summary>
        /// 功勲称号 テキスト。
        /// </summary>
        [SerializeField]
        private Text _memorialTitleText;

        /// <summary>
        /// レベル テキスト。
        /// </summary>
        [SerializeField]
        private Text _levelText;
        /// <summary>
        /// 同盟名 テキスト。
        /// </summary>
        [SerializeField]
        private Text _nameText;

        /// <summary>
        /// 人数 テキスト。
        /// </summary>
        [SerializeField]
        private Text _memberText;

        /// <summary>
        /// 戦力 テキスト。
        /// </summary>
        [SerializeField]
        private Text _powerText;

        /// <summary>
        /// 募集コメント テキスト。
        /// </summary>
        [SerializeField]
        private Text _commentText;

        /// <summary>
        /// 情報ボタン。
        /// </summary>
        [SerializeField]
        private CommonButton _infoButton;

        /// <summary>
        /// 参加ボタン。
        /// </summary>
        [SerializeField]
        private CommonButton _joinButton;

        /// <summary>
        /// キャンセルボタン。
        /// </summary>
        [SerializeField]
        private CommonButton _cancelButton;

        #region implement IDataContextType

        /// <summary>
        /// Reports the same model type that the DataContextType attribute on the class names.
        /// </summary>
        Type WelneLio.IDataContextType.DataContextType
        {
            get { return typeof(AllianceRecommendationContentModel); }
        }

        #endregion

        #region implement IViewResult

        /// <summary>
        /// 結果。
        /// </summary>
        public RecommendationResult Result { get; private set; }

        #endregion

        #region method

        /// <summary>
        /// Called last in SetData, after every field is filled. It sets the fixed button labels and
        /// sounds; the join button's label is set by RequiredApproval instead. It then subscribes
        /// to the three button clicks and adds each subscription to DataContextDisposables. Each
        /// closure captures this data instance, so the outline in a result comes from the model
        /// that was bound when the subscription was made.
        /// </summary>
        private void OnDataInitialized(AllianceRecommendationContentModel data)
        {
            _infoButton.Label = ScriptLocalization.TermDefinition.AllianceInformation;
            _cancelButton.Label = ScriptLocalization.TermDefinition.Cancel;
            _joinButton.Sound = SoundEffectNames.Ok;
            _cancelButton.Sound = SoundEffectNames.Cancel;
            this.DataContextDisposables.Add(this._infoButton.Click.Subscribe(_ =>
            {
                // Result must be assigned before _Click fires, because the listener receives only
                // this view and reads the chosen action from Result.
                this.Result = new RecommendationResult(data.Outline, RecommendationResult.RecommendationResultType.ShowAllianceProfile);
                this._Click.OnNext(this);
            }));
            this.DataContextDisposables.Add(this._joinButton.Click.Subscribe(_ =>
            {
                this.Result = new RecommendationResult(data.Outline, RecommendationResult.RecommendationResultType.JoinRequest);
                this._Click.OnNext(this);
            }));
            this.DataContextDisposables.Add(this._cancelButton.Click.Subscribe(_ =>
            {
                // Mode hides this button in Recommended and Search and shows it in Applied, so
                // this result comes from a row of the applied list.
                this.Result = new RecommendationResult(data.Outline, RecommendationResult.RecommendationResultType.CancelJoinRequest);
                this._Click.OnNext(this);
            }));
        }
        #endregion

        #region Binding Properties

        /// <summary>
        /// 同盟名。
        /// </summary>
        [WelneLio.BindingProperty("Name")]
        public string Name
        {
            set
            {
                this._nameText.text = value;
            }
        }

        /// <summary>
        /// 募集コメント。
        /// </summary>
        [WelneLio.BindingProperty("RecruitmentComment")]
        public string RecruitmentComment
        {
            set
            {
                this._commentText.text = value;
            }
        }

        /// <summary>
        /// 同盟レベル。
        /// </summary>
        [WelneLio.BindingProperty("Level")]
        public int Level
        {
            set
            {
                // Joins the localized level term, a space and the number; a level of 5 gives the
                // term followed by " 5".
                this._levelText.text = ScriptLocalization.TermDefinition.Level + " " + value.ToString();
            }
        }

        /// <summary>
        /// 戦力。
        /// </summary>
        [WelneLio.BindingProperty("Power")]
        public long Power
        {
            set
            {
                this._powerText.text = value.ToSeparateString();
            }
        }

        /// <summary>
        /// 最大参加人数。
        /// </summary>
        [WelneLio.BindingProperty("MaxMember")]
        public int MaxMember { get; set; }

        /// <summary>
        /// 同盟メンバー数。
        /// </summary>
        [WelneLio.BindingProperty("MemberCount")]
        public int MemberCount
        {
            set
            {
                // Reads MaxMember at the moment of assignment, so MaxMember must be set first, as
                // SetData does. With 12 members and a maximum of 30, the text is 12, then the
                // localized delimiter, then 30. A later change to MaxMember alone leaves this text
                // as it is until MemberCount is set again.
                this._memberText.text = value + ScriptLocalization.TermDefinition.DelimiterSlash + MaxMember.ToString();
            }
        }

        /// <summary>
        /// シンボル画像Id。
        /// </summary>
        [WelneLio.BindingProperty("SymbolImageId")]
        public int SymbolImageId
        {
            set
            {
                // The setter returns before the image is loaded. The load gets CancelOnDestroy as
                // its cancellation source, while the memorial title icon uses
                // CancelOnUnsubscribed.
                this._symbolImage.SetAllianceSymbolAsync(this.GetAssetManager(), value, this.CancelOnDestroy).FireAndForget();
            }
        }

        /// <summary>
        /// 功勲称号。
        /// </summary>
        [WelneLio.BindingProperty("MemorialTitle")]
        public MemorialTitleOutline MemorialTitle
        {
            set
            {
                // A null title hides the icon, and the text below is cleared.
                if (value == null)
                {
                    _memorialTitleImage.gameObject.SetActive(false);
                }
                else
                {
                    // A non-null title starts loading its icon without awaiting it.
                    this._memorialTitleImage.SetMemorialTitleIconAsync(this.GetAssetManager(), value, this.CancelOnUnsubscribed).FireAndForget();
                }
                this._memorialTitleText.text = (value == null) ? string.Empty : value.Name;
            }
        }

        /// <summary>
        /// 参加承認の要否。
        /// </summary>
        [WelneLio.BindingProperty("RequiredApproval")]
        public bool RequiredApproval
        {
            set
            {
                // Builds the localized approval term, a colon, and the localized "need" or
                // "unnecessary" term. The join button's label follows the same flag: Application
                // when approval is required, Participation otherwise.
                this._approvalText.text = ScriptLocalization.TermDefinition.ApproveApplicants + ":" + (value ? ScriptLocalization.TermDefinition.Need : ScriptLocalization.TermDefinition.Unnecessary);
                _joinButton.Label = value ? ScriptLocalization.TermDefinition.Application : ScriptLocalization.TermDefinition.Participation;
            }
        }

        /// <summary>
        /// 同盟への加入が可能かどうか。
        /// </summary>
        [WelneLio.BindingProperty("CanJoin")]
        public bool CanJoin
        {
            set
            {
                // Only toggles whether the join button can be pressed; Mode decides whether it is
                // shown at all.
                this._joinButton.Interactable = value;
            }
        }

        /// <summary>
        /// 同盟の言語。
        /// </summary>
        [WelneLio.BindingProperty("LanguageLabel")]
        public string LanguageLabel
        {
            set
            {
                // The value is the model's LanguageLabel, which already substitutes the
                // any-language term when the alliance has no language.
                this._languageText.text = ScriptLocalization.TermDefinition.AllianceLanguage + ":" + value;
            }
        }

        /// <summary>
        /// 表示元。
        /// </summary>
        [WelneLio.BindingProperty("Mode")]
        public AllianceRecommendationModel.AllianceLoadingMode Mode
        {
            set
            {
                // Recommended and Search show the join button and hide cancel; Applied, the only
                // other mode, shows cancel and hides join.
                var byRecommendation = value == AllianceRecommendationModel.AllianceLoadingMode.Recommended || value == AllianceRecommendationModel.AllianceLoadingMode.Search;

                this._joinButton.gameObject.SetActive(byRecommendation);
                this._cancelButton.gameObject.SetActive(!byRecommendation);
            }
        }
        #endregion

        /// <summary>
        /// ViewModel を取得します。
        /// </summary>
        public AllianceRecommendationContentModel ViewModel
        {
            // A direct cast: it throws InvalidCastException when DataContext holds another type
            // and yields null when DataContext is null.
            get { return (AllianceRecommendationContentModel)this.DataContext; }
        }

        /// <summary>
        /// DataContextのセット
        /// </summary>
        /// <param name="source"></param>
        protected override void SetData(object source)
        {
            // A null source returns at once, leaving the current display as it is and skipping
            // base.SetData.
            if (source == null || this == null)
            {
                return;
            }

            // Any other type throws InvalidCastException naming the actual type, before
            // base.SetData is reached.
            var data = source as AllianceRecommendationContentModel;
            if (data == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Alliance.AllianceRecommendationContentModel");
            }

            base.SetData(source);

            // The argument's static type is AllianceRecommendationContentModel, so this calls the
            // private overload below rather than recursing into this method.
            SetData(data);
        }

        /// <summary>
        /// Fills every binding property from the model. MaxMember is assigned just before
        /// MemberCount because the member text reads it. OnDataInitialized runs last to wire the
        /// buttons.
        /// </summary>
        private void SetData(AllianceRecommendationContentModel data)
        {
            this.Name = data.Name;
            this.RecruitmentComment = data.RecruitmentComment;
            this.Level = data.Level;
            this.Power = data.Power;
            this.MaxMember = data.MaxMember;
            this.MemberCount = data.MemberCount;
            this.SymbolImageId = data.SymbolImageId;
            this.MemorialTitle = data.MemorialTitle;
            this.RequiredApproval = data.RequiredApproval;
            this.CanJoin = data.CanJoin;
            this.LanguageLabel = data.LanguageLabel;
            this.Mode = data.Mode;

            this.OnDataInitialized(data);
        }

        /// <summary>
        /// Runs the base handling; nothing specific to this model follows the type check.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var dataContext = this.DataContext as AllianceRecommendationContentModel;
            if (dataContext == null)
            {
                return;
            }
        }

        /// <summary>
        /// Keeps the view in step with later source changes. It matches each notification's
        /// PropertyName against the binding setter of the same name and re-reads that value from
        /// the current data context. Names that match none of the checks are ignored, and nothing
        /// happens when the data context is not this model type.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = this.DataContext as AllianceRecommendationContentModel;
            if (viewModel == null)
            {
                return;
            }

            if (e.PropertyName == "Name")
            {
                this.Name = viewModel.Name;
            }

            if (e.PropertyName == "RecruitmentComment")
            {
                this.RecruitmentComment = viewModel.RecruitmentComment;
            }

            if (e.PropertyName == "Level")
            {
                this.Level = viewModel.Level;
            }

            if (e.PropertyName == "Power")
            {
                this.Power = viewModel.Power;
            }

            if (e.PropertyName == "MaxMember")
            {
                // Only stores the new maximum; the member text shows it once MemberCount is next
                // set.
                this.MaxMember = viewModel.MaxMember;
            }

            if (e.PropertyName == "MemberCount")
            {
                this.MemberCount = viewModel.MemberCount;
            }

            if (e.PropertyName == "SymbolImageId")
            {
                this.SymbolImageId = viewModel.SymbolImageId;
            }

            if (e.PropertyName == "MemorialTitle")
            {
                this.MemorialTitle = viewModel.MemorialTitle;
            }

            if (e.PropertyName == "RequiredApproval")
            {
                this.RequiredApproval = viewModel.RequiredApproval;
            }

            if (e.PropertyName == "CanJoin")
            {
                this.CanJoin = viewModel.CanJoin;
            }

            if (e.PropertyName == "LanguageLabel")
            {
                this.LanguageLabel = viewModel.LanguageLabel;
            }

            if (e.PropertyName == "Mode")
            {
                this.Mode = viewModel.Mode;
            }
        }
    }

    /// <summary>
    /// 結果クラス。
    /// </summary>
    public class RecommendationResult
    {
        /// <summary>
        /// 同盟詳細情報、および、操作の種類。
        /// </summary>
        /// <param name="outline">アウトライン情報。</param>
        /// <param name="type">ボタンタイプ。</param>
        public RecommendationResult(AllianceOutline outline, RecommendationResultType type)
        {
            // Both values are fixed once constructed. The view creates one per click, using the
            // outline of the model that was bound when the click subscription was made.
            Outline = outline;
            ResultType = type;
        }

        /// <summary>
        /// 同盟のアウトライン情報。
        /// </summary>
        public AllianceOutline Outline { get; private set; }

        /// <summary>
        /// 操作の種類。
        /// </summary>
        public RecommendationResultType ResultType { get; private set; }

        /// <summary>
        /// 結果の種類。
        /// </summary>
        public enum RecommendationResultType
        {
            /// <summary>
            /// 同盟情報を表示。
            /// </summary>
            ShowAllianceProfile,

            /// <summary>
            /// 同盟参加申請。
            /// </summary>
            JoinRequest,

            /// <summary>
            /// 同盟参加キャンセル。
            /// </summary>
            CancelJoinRequest,
        }
    }
}
