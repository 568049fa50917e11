/*
 * Gives generated code one call name, ToIdentity, for turning any key field into an Identity; the
 * overload is chosen by the key's static type.
 */
namespace WelneLio.Inventories
{
    /// <summary>
    /// Integer keys as identities; a null key gives the default Identity.
    /// </summary>
    public static class IdentityExtensions
    {
        public static Identity ToIdentity(this int id) => new Identity(id);
        public static Identity ToIdentity(this long id) => new Identity(id);
        public static Identity ToIdentity(this short id) => new Identity(id);
        /// <summary>
        /// The cast makes the call bind to Identity's constructor that takes object, whatever other
        /// constructors Identity has.
        /// </summary>
        public static Identity ToIdentity(this string id) => new Identity((object)id);
        public static Identity ToIdentity(this int? id) => id.HasValue ? new Identity(id.Value) : default(Identity);
        public static Identity ToIdentity(this long? id) => id.HasValue ? new Identity(id.Value) : default(Identity);
    }
}
