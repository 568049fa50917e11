/*
 * Lists the kinds of application error that decide how the client reacts to an error response.
 */
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Api
{
    public enum ApplicationErrorType
    {
        /// <summary>
        /// Numbering starts at 1, so the following members run from 2 to 11 and 0 is unnamed.
        /// </summary>
        Logout = 1,
        Synchronize,
        Update,
        Retry,
        Resession,
        ShouldInitialize,
        None,
        ContactCustomerSupport,
        MustInitialize,
        UpdateMaster,
        Quit,
    }
}
