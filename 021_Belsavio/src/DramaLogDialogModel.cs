/*
 * Holds the newest drama log entries as an array for the log view, trimmed once at construction.
 */
using System.Linq;
using WelneLio.ComponentModel;
using System.Collections.Generic;

namespace Belsavio
{
	/// <summary>
	/// ドラマ内会話ログをView側のDataとして持つModel.
	/// </summary>
	public class DramaLogDialogModel :  DisposeOnDetachingBindableBase
	{

        public DramaLogContentModel[] DramaLogs { get; private set; }

        /// <summary>
        /// 最新のドラマ履歴を格納する
        /// </summary>
        /// <param name="dramaLogs"></param>
        public DramaLogDialogModel(IEnumerable<DramaLogContentModel> dramaLogs)
		{
            // Keeps the last 20 entries. With 5 entries, Skip(-15) skips nothing, so all 5 stay.
            DramaLogs = dramaLogs.Skip(dramaLogs.Count() - 20).ToArray();
        }
	}
}
