namespace WelneLio.Numerics
{
	/// <summary>
	/// カウンタです。
	/// </summary>
	public struct Counter
	{
		/// <summary>
		/// カウントを取得、または設定します。
		/// </summary>
		public int Count { get; private set; }

		/// <summary>
		/// 現在のカウントに 1 を加算します。
		/// </summary>
		public void CountUp()
		{
			// Counter is a struct, so calling this on a copy (a property getter or a foreach
			// variable, for example) leaves the original unchanged.
			this.Count++;
		}

		/// <summary>
		/// カウントをゼロにリセットします。
		/// </summary>
		public void Reset()
		{
			this.Count = 0;
		}
	}
}
