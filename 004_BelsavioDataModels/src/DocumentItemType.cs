/*
 * Document item kinds numbered 1 to 10 in sequence; a default 0 names no item kind.
 */
namespace Belsavio.DataModels
{
    public enum DocumentItemType
    {
        Text = 1,
        Banner = 2,
        PageButton = 3,
        Header = 4,
        HelpButton = 5,
        OpenUrlButton = 6,
        OpenCollaborationUrlButton = 7,
        OpenUrlAndIncrementCollaborationCounterButton = 8,
        CollaborationCounter = 9,
        OpenInvitationUrlButton = 10,
    }
}
