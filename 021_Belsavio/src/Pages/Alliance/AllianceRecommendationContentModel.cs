/*
 * Wraps one AllianceOutline together with a join flag and a display mode, and exposes the values
 * that the alliance row view binds to. Every display property except CanJoin and Mode reads
 * Outline on each access, so nothing is cached and Outline must be non-null before any of them is
 * read. Missing data gets defaults here: an unset approval setting counts as not required, and an
 * alliance with no language shows the localized any-language term.
 */
using GeneratedCommon.Serialization.Json;
using I2.Loc;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// おすすめ／ステ結果の同盟の ViewModel。
    /// </summary>
    public class AllianceRecommendationContentModel
    {
        /// <summary>
        /// 同盟情報一覧を生成します。
        /// </summary>
        /// <param name="outline"></param>
        /// <param name="canJoin">参加できる状態かどうか。</param>
        /// <param name="mode">表示元。</param>
        public AllianceRecommendationContentModel(AllianceOutline outline, bool canJoin, AllianceRecommendationModel.AllianceLoadingMode mode = AllianceRecommendationModel.AllianceLoadingMode.Recommended)
        {
            Outline = outline;
            CanJoin = canJoin;
            // Mode defaults to Recommended when the caller omits it, so the row shows the join
            // button rather than the cancel button.
            Mode = mode;
        }

        /// <summary>
        /// 同盟Id。
        /// </summary>
        public int Id
        {
            get { return Outline.Id; }
        }

        /// <summary>
        /// 同盟名。
        /// </summary>
        public string Name
        {
            get
            {
                return Outline.GetDisplayName();
            }
        }

        /// <summary>
        /// 募集コメント。
        /// </summary>
        public string RecruitmentComment
        {
            get
            {
                return Outline.RecruitmentComment;
            }
        }

        /// <summary>
        /// 同盟レベル。
        /// </summary>
        public int Level
        {
            get
            {
                return Outline.Level;
            }
        }

        /// <summary>
        /// 戦力。
        /// </summary>
        public long Power
        {
            get
            {
                return Outline.Power;
            }
        }

        /// <summary>
        /// 最大参加人数。
        /// </summary>
        public int MaxMember
        {
            get
            {
                return Outline.MaxMember;
            }
        }

        /// <summary>
        /// 同盟メンバー数。
        /// </summary>
        public int MemberCount
        {
            get
            {
                return Outline.MemberCount;
            }
        }

        /// <summary>
        /// シンボル画像Id。
        /// </summary>
        public int SymbolImageId
        {
            get
            {
                // The outline names this value IconImageId; the view passes it to the symbol image
                // loader.
                return Outline.IconImageId;
            }
        }

        /// <summary>
        /// 功勲称号。
        /// </summary>
        public MemorialTitleOutline MemorialTitle
        {
            get
            {
                return Outline.MemorialTitle;
            }
        }

        /// <summary>
        /// 参加承認の要否。
        /// </summary>
        public bool RequiredApproval
        {
            get
            {
                // RequiresApproval is nullable; null becomes false, so an unset value shows as not
                // required and labels the join button Participation.
                return Outline.RequiresApproval ?? false;
            }
        }

        /// <summary>
        /// 同盟の言語。
        /// </summary>
        public string LanguageLabel
        {
            get
            {
                // Falls back to the localized any-language term when the outline has no language
                // master.
                return (Outline.LanguageMaster != null) ? Outline.LanguageMaster.Name : ScriptLocalization.TermDefinition_AllianceLanguageSelectionDialog.AnyLanguage;
            }
        }

        /// <summary>
        /// 参加できる状態かどうか。
        /// </summary>
        public bool CanJoin { get; private set; }

        /// <summary>
        /// アウトライン。
        /// </summary>
        public AllianceOutline Outline { get; private set; }

        /// <summary>
        /// 表示元。
        /// </summary>
        public AllianceRecommendationModel.AllianceLoadingMode Mode { get; private set; }

        /// <summary>
        /// 値の確認を行います。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Appends the outline, serialized as JSON, to the default type name so values can be
            // checked; it needs a non-null Outline.
            return base.ToString() + this.Outline.ToJson();
        }
    }
}
