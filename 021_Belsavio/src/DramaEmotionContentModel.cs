/*
 * Immutable record pairing an emotion type with the alignment where it is shown. Both values are
 * set once in the constructor.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using WelneLio.UI.Controls;

namespace Belsavio
{
	/// <summary>
	/// ドラマ内で表示する吹き出しのモデル
	/// </summary>
	public class DramaEmotionContentModel : DisposeOnDetachingBindableBase
	{
        public EmotionType EmotionType { get;private set; }
		public DramaAlignment Position { get;private set; }

        public DramaEmotionContentModel(EmotionType emotionType, DramaAlignment position)
        {
            this.EmotionType = emotionType;
            this.Position = position;
        }
    }
}
