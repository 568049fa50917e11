/*
 * Lists the horizontal positions for a portrait: right, left or center.
 */
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Drama
{
    public enum PortraitAlignment
    {
        Right,
        Left,
        Center,
    }
}
