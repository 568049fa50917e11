namespace TaskLibrary.Channels
{
    /// <summary>
    /// チャンネルのメッセージ処理結果
    /// </summary>
    /// <typeparam name="TMessage">メッセージ型</typeparam>
    /// <typeparam name="TResponse">レスポンス型</typeparam>
    public struct MessageResult<TMessage, TResponse>
    {
        /// <summary>
        /// メッセージのシーケンス番号
        /// </summary>
        public int SequenceNumber;
        
        /// <summary>
        /// メッセージ
        /// </summary>
        public TMessage Message;
        
        /// <summary>
        /// レスポンス
        /// </summary>
        public TResponse Response;

        /// <summary>
        /// メッセージ処理結果
        /// </summary>
        /// <param name="sequenceNumber">メッセージのシーケンス番号</param>
        /// <param name="message">メッセージ</param>
        /// <param name="response">レスポンス</param>
        public MessageResult(int sequenceNumber, TMessage message, TResponse response)
        {
            // Sequence number as assigned by the channel's Receive, starting at 1 for the first
            // message.
            SequenceNumber = sequenceNumber;
            Message = message;
            Response = response;
        }
    }
}
