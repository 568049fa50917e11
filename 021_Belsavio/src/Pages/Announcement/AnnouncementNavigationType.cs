/*
 * Three navigation kinds for the announcement page, with StartUp as value 0.
 */
namespace Belsavio.Pages.Announcement {
    public enum AnnouncementNavigationType {
        StartUp,
        Other,
        Event,
    }
}
