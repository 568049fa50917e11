/*
 * Common view implementing IDramaFocusUI that carries only a settable Name.
 */
using WelneLio.UI.Controls;

namespace Belsavio
{
    /// <summary>
    /// ドラマフォーカス時のUIビュー。
    /// </summary>
    public class DramaFocusUIView : CommonView, global::IDramaFocusUI
    {
        public string Name { get; set; }
    }
}
