using System;
using Belsavio.DataModels;

namespace Belsavio.Mock {
    static class FieldDetailExtensions {
        /// <summary>
        /// Only abandoned, resource, field boss and crystal castle details map to a destination
        /// label; any other discriminator throws.
        /// </summary>
        public static FieldDestinationInfo ToInfo(this FieldDetail detail) {
            switch (detail.Discriminator) {
            case FieldDetailType.Abandoned:
                return new FieldDestinationInfoUser(detail.User.AllianceSummary.Tag, detail.User.Name);
            case FieldDetailType.Resource:
                var resource = detail as FieldDetailResource;
                // A missing display grade is shown as grade 1.
                return new FieldDestinationInfoResourceArea(resource.DisplayName, resource.DisplayGrade ?? 1);
            case FieldDetailType.FieldBoss:
                var boss = detail as FieldDetailFieldBoss;
                return new FieldDestinationInfoFieldBoss(boss.DisplayName, boss.DisplayGrade ?? 1);
            case FieldDetailType.CrystalCastle:
                var castle = detail as FieldDetailCrystalCastle;
                return new FieldDestinationInfoCrystalCastle(castle.DisplayName, castle?.User.AllianceSummary.Tag);
            }
            throw new InvalidOperationException();
        }
    }
}
