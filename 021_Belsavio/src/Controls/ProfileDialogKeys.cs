using Belsavio.DataModels;

namespace Belsavio.Controls
{
    /// <summary>
    /// Where a dialog was opened from.
    /// </summary>
    public enum UseCase
    {
        Profile,
    }

    /// <summary>
    /// The ids of a set of users, as a dialog model holds them.
    /// </summary>
    public class IntArrayContainer
    {
        public int[] Values { get; private set; }

        public static IntArrayContainer Create(System.Collections.Generic.IEnumerable<int> values)
        {
            return new IntArrayContainer { Values = System.Linq.Enumerable.ToArray(values) };
        }
    }

    /// <summary>
    /// The profile dialog closed on its "build" menu: the caller goes on to build.
    /// </summary>
    public static class BuildDialogNavigationInfo
    {
        public const string KEY = "BuildDialog";
    }

    /// <summary>
    /// The relationship with the user shown changed (a relation contract was accepted): the caller refreshes.
    /// </summary>
    public static class UserRelationshipChangedInfo
    {
        public const string KEY = "UserRelationshipChanged";
    }

    /// <summary>
    /// The captured valiants dialog of a user.
    /// </summary>
    public static class CapturedValiantsInfo
    {
        public const string KEY = "CapturedValiants";
    }

    /// <summary>
    /// How a confirmation dialog closed.
    /// </summary>
    public static class DialogModel
    {
        public enum DialogResult
        {
            Cancel,
            Ok,
        }
    }

    /// <summary>
    /// The relation contract between the player and the user a profile shows, from the profile's status info.
    /// </summary>
    public class RelationContractModel : ModelValue<RelationContractStatusInfo>
    {
    }
}
