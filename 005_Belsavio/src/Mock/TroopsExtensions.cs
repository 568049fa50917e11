/*
 * Computes how long troops need to travel between two positions for a march type. The outline
 * overload resolves each ValiantOutline to a Valiant through the sync repository, then delegates
 * to the Valiant overload. That overload passes the soldiers through With(masters) and With(r),
 * builds a Troops led by the first valiant, and asks it for the time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Mock {
    static class TroopsExtensions {
        public static TimeSpan GetRequiredTime(
            this SyncRepository r,
            MasterRepository masters,
            PositionIndex origin,
            PositionIndex destination,
            IEnumerable<Soldier> soldiers,
            IEnumerable<ValiantOutline> valiants,
            OffenseSoldierRepository repository,
            MarchType type)
        {
            // ToArray resolves every valiant up front; a null list becomes empty, so the leader is
            // then null.
            var v = valiants.EmptyIfNull()
                            .Select(x => r.Valiants.GetItem((Identity) x.Id))
                            .ToArray();
            return GetRequiredTime(r, masters, origin, destination, soldiers, v, repository, type);
        }

        public static TimeSpan GetRequiredTime(
            this SyncRepository r,
            MasterRepository masters,
            PositionIndex origin,
            PositionIndex destination,
            IEnumerable<Soldier> soldiers,
            IEnumerable<Valiant> valiants,
            OffenseSoldierRepository repository,
            MarchType type)
        {
            // EmptyIfNull lets a null soldier list act as empty before the With steps run.
            soldiers = soldiers.EmptyIfNull()
                               .With(masters)
                               .With(r);
            // The first valiant, if any, leads the troops.
            var ts = new Troops(soldiers, valiants.EmptyIfNull().FirstOrDefault(), repository);
            return ts.GetRequiredTime(origin, destination, type);
        }
    }
}
