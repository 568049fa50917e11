/*
 * Flag set of sprite flips; 3 means both flips and 0 means none.
 */
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;
using System;

namespace GeneratedCommon.Drama
{
    [Flags]
    public enum SpriteEffects
    {
        FlipHorizontally = 1,
        FlipVertically = 2,
    }
}
