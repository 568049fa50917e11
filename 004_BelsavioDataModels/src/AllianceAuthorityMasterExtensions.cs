using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;

namespace Belsavio.DataModels {
	/// <summary>
	/// 権限マスターのコレクションのために、拡張メソッドを定義します。
	/// </summary>
	public static class AllianceAuthorityMasterExtensions {
		/// <summary>
		/// <see cref="AllianceAuthorityMaster.Rank"/>から権限マスター情報を調べて、<see cref="AllianceAuthorityMaster.Authority"/>を返します。
		/// </summary>
		/// <returns>権限マスター情報の<see cref="AllianceAuthorityMaster.Authority"/>。</returns>
		public static AllianceAuthorityType GetAuthorityType(this IEnumerable<AllianceAuthorityMaster> authority, int rank) { return authority.First(x => rank == x.Rank).Authority; }
	}
}
