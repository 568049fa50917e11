using System.Collections.Generic;

namespace Belsavio.Pages
{
    /// <summary>
    /// The locks that a dialog group's canvas offers its dialogs, by place. A place that no lock was added for is not
    /// found.
    /// </summary>
    public class DialogScope
    {
        public enum Place
        {
            CommonLock,
        }

        readonly Dictionary<Place, LockedLoading> _locks = new Dictionary<Place, LockedLoading>();

        public bool TryGetValue(Place place, out KeyValuePair<Place, LockedLoading> found)
        {
            LockedLoading locked;
            var has = _locks.TryGetValue(place, out locked);
            found = new KeyValuePair<Place, LockedLoading>(place, locked);
            return has;
        }
    }
}
