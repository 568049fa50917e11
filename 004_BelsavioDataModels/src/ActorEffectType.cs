/*
 * Sequential codes 0 to 5, not flags, with None as 0.
 */
namespace Belsavio.DataModels
{
    public enum ActorEffectType
    {
        None   = 0x00,
        Dameged = 0x01,
        Shake   = 0x02,
        Jump    = 0x03,
        Swell   = 0x04,
        Blur    = 0x05,
    }
}
