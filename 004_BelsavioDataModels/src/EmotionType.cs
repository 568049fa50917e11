namespace Belsavio.DataModels
{
    /// <summary>
    /// 感情周り用
    /// </summary>
    public enum EmotionType
    {
        /// <summary>0: 無し</summary>
        None = 0,
        /// <summary>1: ハッピー</summary>
        Happy = 1,
        /// <summary>2: ラブ</summary>
        Love = 2,
        /// <summary>3: おどろく</summary>
        Surprised = 3,
        /// <summary>4: あせる</summary>
        Sweat = 4,
        /// <summary>5: 疑問</summary>
        Question = 5,
        /// <summary>6: きづく</summary>
        Inspiration = 6,
        /// <summary>7: あわてる</summary>
        Buzz = 7,
        /// <summary>8: 沈黙</summary>
        Silent = 8,
        /// <summary>9: 照れる</summary>
        Shy = 9,
        /// <summary>10: ショック</summary>
        Shock = 10,
        /// <summary>11: おこる</summary>
        Angry = 11,
        /// <summary>12: こまる</summary>
        Trouble = 12,
        /// <summary>13: きらめく</summary>
        Kirakira = 13,
    }
}
