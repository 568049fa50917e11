namespace Belsavio.DataModels
{
    /// <summary>
    /// ドラマの発動タイプ
    /// </summary>
    public enum DramaTriggerType
    {
        /// <summary>存在する場合発動。毎回発動</summary>
        Instantly = 1,
        /// <summary>シーンに存在する限り、1回だけ発動</summary>
        InScene,
        /// <summary>指定ダイアログが表示されたときに指定発動条件に一致すれば1回だけ発動。</summary>
        DialogOpened,
        /// <summary>指定ジョブが開始したときに発動。指定ジョブを元同期時、どんな方法であろうと停止したとき発動。1回のみの発動。</summary>
        JobStarted,
        /// <summary>指定ジョブが終了したときに発動。指定ジョブを元同期時、どんな方法であろうと停止したとき発動。1回のみの発動。</summary>
        JobFinished,
        /// <summary>指定ヘルプが開かれた時に発動。</summary>
        OnTapHelp,
    }
}
