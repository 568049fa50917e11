using WelneLio.ComponentModel;

namespace Belsavio
{
	/// <summary>
	/// ドラマ内会話ログをView側でセットするdataのModel.
	/// </summary>
	public class DramaLogContentModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">空でなければ、キャラ名を表示する</param>
		/// <param name="message">会話文</param>
		/// <param name="voiceName">空ならボイス未再生</param>
		public DramaLogContentModel(string name, string message, string voiceName)
		{
            ActorName = name;
            Message = message;
            VoiceName = voiceName;
        }

        /// <summary>
        /// アクター名
        /// </summary>
        public string ActorName { get; private set; }

        /// <summary>
        /// セリフ内容
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// ボイス名
        /// </summary>
        public string VoiceName { get; private set; }
	}
}
