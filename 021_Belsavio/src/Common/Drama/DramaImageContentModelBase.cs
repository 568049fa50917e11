/*
 * Holds the identity, position, optional scale and duration of an image shown in a drama. A view
 * can subscribe to Hide, and HideAsync notifies those subscribers with a hide duration. The
 * properties are set once in the constructor.
 */
using System.Threading.Tasks;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio.Inventories;
using SystemAsync;

namespace Belsavio.Common.Drama
{
	/// <summary>
	/// ドラマで表示する画像のモデル。
	/// </summary>
	public class DramaImageContentModelBase : BindableBase, IIdentifiable
	{
		/// <summary>
		/// 識別子。
		/// </summary>
		Identity IIdentifiable.Id { get { return this.Id; } }

		/// <summary>
		/// Kept private, so outside code reaches the identity only through IIdentifiable.Id.
		/// </summary>
		private Identity Id;

        /// <summary>
        /// 非表示イベントハンドラリスト。
        /// </summary>
        private AsyncHandlerList<float> _hide = new AsyncHandlerList<float>();

        /// <summary>
        /// ドラマで表示する画像のモデルを初期化します。
        /// </summary>
        public DramaImageContentModelBase(string id, Position position, double? scale,float duration)
		{
			this.Id = new Identity(id);
			this.Duration = duration;
			this.Position = position;
			this.Scale = scale;
		}

		/// <summary>
		/// Duration
		/// </summary>
		public float Duration { get; private set; }

        /// <summary>
        /// 表示も位置。
        /// </summary>
        public Position Position { get; private set; }

        /// <summary>
        /// スケール。
        /// </summary>
        public double? Scale { get; private set; }

        /// <summary>
        /// 非表示イベントハンドラリスト。
        /// </summary>
        public IAsyncEvent<float> Hide
        {
            get
            {
                return this._hide;
            }
        }

        /// <summary>
        /// 非表示イベントを呼ばせます。
        /// </summary>
        public Task HideAsync(float dulation)
        {
            // Returns the task produced by invoking the handlers registered through Hide, passing
            // this model and the given duration.
            return _hide.InvokeAsync(this, dulation);
        }
    }
}
