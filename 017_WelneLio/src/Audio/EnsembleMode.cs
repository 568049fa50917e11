namespace WelneLio.Audio
{
    /// <summary>
    /// Rule for a new sound that overlaps one already playing. The InCategory variants apply only
    /// within the same category.
    /// </summary>
    public enum EnsembleMode
    {
        /// <summary>
        /// 無し
        /// </summary>
        None,

        /// <summary>
        /// 無視
        /// </summary>
        Ignore,

        /// <summary>
        /// 同一カテゴリ時に無視
        /// </summary>
        IgnoreInCategory,

        /// <summary>
        /// 置き換え
        /// </summary>
        Replace,

        /// <summary>
        /// 同一カテゴリ時に置き換え
        /// </summary>
        ReplaceInCategory,

        /// <summary>
        /// カテゴリ時、優先順位で無視か置き換え
        /// </summary>
        IgnoreOrReplaceInCategory,

        /// <summary>
        /// Plays beside what is playing, as None.
        /// </summary>
        Additional,

        /// <summary>
        /// Plays over what is playing, as None.
        /// </summary>
        Overlap,

        /// <summary>
        /// A short sound played once beside what is playing, as None.
        /// </summary>
        OneShot,

        /// <summary>
        /// The one sound of its category (music): replaces what plays in the category.
        /// </summary>
        Central,

        /// <summary>
        /// Cuts what plays in its category, as ReplaceInCategory.
        /// </summary>
        Interrupt,

        /// <summary>
        /// Not played while the same sound plays, as Ignore.
        /// </summary>
        OnlyOnce,

        /// <summary>
        /// Restarts the same sound, as Replace.
        /// </summary>
        Override,
        All,
        Exclusive,
        Solo,

        /// <summary>
        /// Plays over everything that is playing, as None.
        /// </summary>
        DuckingOfAll,

        /// <summary>
        /// Plays beside what is playing, keeping it, as None.
        /// </summary>
        Keep,
        /// Plays beside what is playing, as None.
        /// </summary>
        Stack,
    }
}
