/*
 * Report kinds numbered 1 to 11 without gaps, and 0 is unassigned. Besides outlines, collection,
 * scout, battle and field boss reports, the kinds cover mail, invitation mail, ranking events and
 * general reports. Sealed valiants are split by owner: the opponent's valiant is 9 and your own is
 * 10.
 */
namespace Belsavio.DataModels
{
    public enum ReportType
    {
        Outline                                = 1,
        Collection                             = 2,
        Scout                                  = 3,
        Battle                                 = 4,
        FieldBoss                              = 5,
        Mail                                   = 6,
        RankingEvent                           = 7,
        InvitationMail                         = 8,
        OpponentValiantSealed                  = 9,
        OwnValiantSealed                       = 10,
        General                                = 11,
    }
}
