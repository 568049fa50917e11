/*
 * Five announcement kinds, with Normal as the default 0.
 */
namespace Belsavio.DataModels
{
    public enum AnnouncementType
    {
        Normal,
        Defect,
        Maintenance,
        Update,
        Event,
    }
}
