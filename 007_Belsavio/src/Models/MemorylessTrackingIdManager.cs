/*
 * Hands out tracking IDs that are never stored: each GetTrackingId call returns a fresh GUID, so
 * DeleteTrackingId has nothing to remove.
 */
using WelneLio;
using System;

namespace Belsavio.Models
{
    /// <summary>
    /// 永続的な保存を行わないトラッキングID管理
    /// </summary>
    public class MemorylessTrackingIdManager : ITrackingIdManager
    {
        /// <summary>
        /// トラッキングIDを取得する
        /// </summary>
        public string GetTrackingId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// トラッキングIDを削除する
        /// </summary>
        public void DeleteTrackingId()
        {
        }
    }
}
