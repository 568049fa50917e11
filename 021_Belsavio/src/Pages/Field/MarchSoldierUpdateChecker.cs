/*
 * Remembers the arrival result and march status last applied to a march animation, reports whether
 * a new march differs from them, and stores the new pair whenever it does.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    public class MarchSoldierUpdateChecker
    {
        private MarchArrivalResult _arrivalResultCache;
        /// <summary>
        /// Null means nothing has been applied since creation or Clear, and Check then always
        /// reports a change.
        /// </summary>
        private JobMarchStatusType? _marchTypeCache;

        public bool IsCleared => _arrivalResultCache == null && _marchTypeCache == null;

        /// <summary>
        /// Returns false only when a status is cached, it equals the march's status and the arrival
        /// results compare equal. Otherwise it caches the march's values and returns true. Example:
        /// the same city attack result arriving with IsVictory flipped returns true.
        /// </summary>
        public bool Check(Belsavio.Field.DataModels.MarchSoldier march)
        {
            if (Equals(_arrivalResultCache, march.ArrivalResult) &&
                _marchTypeCache == march.Type &&
                _marchTypeCache != null)
            {
                return false;
            }
            else
            {
                _arrivalResultCache = march.ArrivalResult;
                _marchTypeCache = march.Type;
                return true;
            }
        }

        public void Clear()
        {
            _arrivalResultCache = null;
            _marchTypeCache = null;
        }

        /// <summary>
        /// Results are equal when both are null. Otherwise discriminator and ParentId must match,
        /// and for city or field boss attacks IsVictory or EffectType must also match. Other fields
        /// and other result types are not compared.
        /// </summary>
        private static bool Equals(MarchArrivalResult a, MarchArrivalResult b)
        {
            if (a == null && b == null)
            {
                // どっちも null でNoModel なので同じといえば同じかもしれない
                return true;
            }
            else if (a == null && b != null)
            {
                return false;
            }
            else if (a != null && b == null)
            {
                return false;
            }
            if (a.Discriminator != b.Discriminator ||
                a.ParentId != b.ParentId)
            {
                return false;
            }

            switch (a.Discriminator)
            {
                case MarchArrivalResultType.AttackCity:
                    var aCity = (MarchArrivalResultAttackCity)a;
                    var bCity = (MarchArrivalResultAttackCity)b;
                    if (aCity.IsVictory != bCity.IsVictory)
                    {
                        return false;
                    }
                    break;
                case MarchArrivalResultType.AttackFieldBoss:
                    var aBoss = (MarchArrivalResultAttackFieldBoss)a;
                    var bBoss = (MarchArrivalResultAttackFieldBoss)b;
                    if (aBoss.EffectType != bBoss.EffectType)
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }

            return true;
        }
    }
}
