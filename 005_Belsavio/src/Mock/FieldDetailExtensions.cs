/*
 * Converts a mock field detail into destination info, choosing the info type by the detail's
 * discriminator.
 */
using System;
using Belsavio.DataModels;

namespace Belsavio.Mock {
    static class FieldDetailExtensions {
        /// <summary>
        /// Only empire, resource, field boss and crystal castle details map to a destination
        /// label; any other discriminator throws.
        /// </summary>
        public static FieldDestinationInfo ToInfo(this FieldDetail detail) {
            switch (detail.Discriminator) {
            case FieldDetailType.Empire:
                // Empire reads User from the base type, so no cast is needed.
                return new FieldDestinationInfoUser(detail.User.Name, detail.User.AllianceSummary);
            case FieldDetailType.Resource:
                // The as-cast yields null if the object is not the subtype its discriminator
                // names, and the next line then throws NullReferenceException; the same applies to
                // the boss and castle cases.
                var resource = detail as FieldDetailResource;
                return new FieldDestinationInfoResourceArea(resource.MasterId);
            case FieldDetailType.FieldBoss:
                var boss = detail as FieldDetailFieldBoss;
                return new FieldDestinationInfoFieldBoss(boss.FieldBoss.MasterId);
            case FieldDetailType.CrystalCastle:
                var castle = detail as FieldDetailCrystalCastle;
                return new FieldDestinationInfoCrystalCastle(castle.DisplayName, castle?.User.AllianceSummary);
            }
            throw new InvalidOperationException();
        }
    }
}
