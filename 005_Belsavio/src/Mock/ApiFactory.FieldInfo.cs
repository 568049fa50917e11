using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        void InitializeFieldInfoMock()
        {
            Api.RegisterGetFieldBossAdditionalInfoMock(GetFieldBossAdditionalInfo);
        }

        /// <summary>
        /// The combo bonus counts the users marching to any cell of the boss; each adds 5000, as in the
        /// alliance's boss helps. The boss was neither summoned nor part of a time attack.
        /// </summary>
        Task<GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfo(GetFieldBossAdditionalInfoRequest arg)
        {
            var cells = _field.GetFieldBossCells(arg.Id).Select(x => x.Position).ToArray();
            if (cells.Length == 0)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.Id + "はフィールドボスに無いものです。");

            var attackers = JobManager.Jobs.OfType<JobMarch>()
                .Where(x => x.MarchType == MarchType.GoFieldBoss && cells.Contains(x.Destination))
                .Select(x => x.UserOutline.Id).Distinct().Count();
            return WithDelay(new GetFieldBossAdditionalInfoResponse(new FieldBossComboBonus(5000 * attackers, attackers), null, null));
        }
    }
}
