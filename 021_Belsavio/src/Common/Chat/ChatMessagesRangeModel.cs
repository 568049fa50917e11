using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Common.Chat
{
    /// <summary>
    /// チャットの全体メッセージ表示欄を制御するためのモデル
    /// </summary>
    public class ChatMessagesRangeModel : IRangeDataSource
    {
        /// <summary>
        /// The view starts with 12 messages and grows by 5 per step: 12, 17, 22 and so on.
        /// </summary>
        const int _maxCount = 12;
        const int _loadingCount = 5;

        public ChatMessagesRangeModel()
        {
        }

        // メッセージデータソース
        ObservableExpansionRangeCollection<ChatContent> _messages = new ObservableExpansionRangeCollection<ChatContent>(null, 0);

        /// <summary>
        /// チャットメッセージのデータソース
        /// </summary>
        public IEnumerable<ChatContent> Source { get => _messages.Source; set => _messages.Source = value; }

        /// <summary>
        /// RangeView表示向けのアイテム一覧
        /// </summary>
        public IList Items => _messages;

        /// <summary>
        /// 現在の開始位置
        /// </summary>
        public int Position => _messages.TakeCount;

        /// <summary>
        /// 最大表示件数
        /// </summary>
        public int MaxCount => _maxCount;

        /// <summary>
        /// 次の表示物に移動（後ろ側のアイテム）
        /// </summary>
        public void MoveFront()
        {
            // TakeCount grows without an upper bound here, so it can pass the source length.
            _messages.TakeCount = Math.Max(0, _messages.TakeCount + _loadingCount);
        }

        // 位置の始端であることを表す
        public bool IsFrontEnd
        {
            get
            {
                // TakeCount can pass the count, so any value at or beyond it counts as the end,
                // matching IsBackEnd.
                return MaxPosition <= _messages.TakeCount;
            }
        }

        /// <summary>
        /// MoveBackは、チャットでは利用しない。
        /// 
        /// # ユーザー説明用の挙動メモ
        /// * 次を取得すると、表示する件数は、5件増える
        /// * チャットは12件表示から始まる
        /// </summary>
        public void MoveBack()
        {
            // Callers must never call this, because it always throws.
            throw new NotImplementedException("MoveBack はチャットでは使用しません。最新分は自動的に補填されます");
        }

        /// <summary>
        /// データソースの件数
        /// </summary>
        int MaxPosition
        {
            get
            {
                if (_messages == null || _messages.Source == null)
                {
                    return 0;
                }
                // Count() enumerates the whole source on every read.
                return Math.Max(0, _messages.Source.Count());
            }
        }


        // 末端位置である
        public bool IsBackEnd
        {
            get
            {
                return _messages.SourceLength <= _messages.TakeCount;
            }
        }

        /// <summary>
        /// 現在の位置を先頭に戻す
        /// </summary>
        public void ResetFront()
        {
            throw new NotImplementedException("ResetFront はチャットでは使用しません。");
        }

        /// <summary>
        /// 現在の位置を末尾に戻す
        /// </summary>
        public void ResetBack()
        {
            // Restores the starting 12-message window.
            _messages.TakeCount = _maxCount;
        }
    }
}
