/*
 * Carries one string, the server URL, as a one-field record registered with TypeRepository. Get
 * and Set use index 0 for it. Because a string is not numeric, GetNumber returns default(Number)
 * and SetNumber does nothing for any index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>フィールド書き込みエンドポイントを取得するレスポンス</summary>
    public class GetFieldServerUrlResponse : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>書き込み先ビルド情報管理エンドポイント</summary>
        public string ServerUrl { get; set; }

        /// <summary>
        /// Used by the registered factory; ServerUrl stays null until Set writes index 0.
        /// </summary>
        public GetFieldServerUrlResponse()
        { }

        public GetFieldServerUrlResponse(string serverUrl)
        {
            this.ServerUrl = serverUrl;
        }

        static GetFieldServerUrlResponse()
        {
            TypeRepository.Register(typeof(GetFieldServerUrlResponse), new ComplexTypeInfo(typeof(GetFieldServerUrlResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(string), "server_url", 0, false),
            }, -177990720,
                    () => new GetFieldServerUrlResponse(),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.ServerUrl;
            }
        }
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}
		/// <summary>
		/// The cast accepts null, which clears ServerUrl, while a non-string value throws
		/// InvalidCastException. Indexes other than 0 are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.ServerUrl = (string)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
			}
		}
	}
}
