using System.Linq;
namespace Belsavio.DataModels
{
    /// <summary>
    /// AllianceAuthorityTypeの操作用ExtensionMethods
    /// </summary>
    /// <remarks>
    /// AllianceAuthorityTypeに関する操作はここに記載する
    /// </remarks>
    public static class AllianceAuthorityTypeExtensions
    {
        /// <summary>
        /// True only when every bit of target is set in self, so a combined target needs all its
        /// flags.
        /// </summary>
        public static bool HasFlag(this AllianceAuthorityType self, AllianceAuthorityType target)
            => (self & target) == target;

        /// <summary>
        /// [同盟名称の変更], [同盟紹介文の編集], [多重国籍時代の変更], [同盟アイコンの変更] のいずれかを行うことが可能かを返す
        /// </summary>
        /// <param name="self">AllianceAuthorityType</param>
        public static bool CanEditProfile(this AllianceAuthorityType self)
            => self.HasFlag(AllianceAuthorityType.Rename)
            || self.HasFlag(AllianceAuthorityType.EditDescription)
            || self.HasFlag(AllianceAuthorityType.ChangeMemorialTitle)
            || self.HasFlag(AllianceAuthorityType.UpdateAllianceIcon);

        /// <summary>
        /// [同盟報情報の操作] を行うことが可能かを返す
        /// </summary>
        /// <param name="self">AllianceAuthorityType</param>
        public static bool CanOperateAllianceBoard(this AllianceAuthorityType self)
            => self.HasFlag(AllianceAuthorityType.UpdateAllianceBoard);

        /// <summary>
        /// Every authority flag, None left out, in the enum's order.
        /// </summary>
        public static readonly AllianceAuthorityType[] AllianceAuthorityTypes =
            ((AllianceAuthorityType[])System.Enum.GetValues(typeof(AllianceAuthorityType)))
            .Where(x => x != AllianceAuthorityType.None).ToArray();
    }
}
