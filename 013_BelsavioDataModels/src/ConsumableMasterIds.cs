
/*
 * Resolves and caches the master ids of four fixed consumables (one barrier boost and three
 * teleporter kinds) by asking the repository for the id that matches a built ConsumableCode. Each
 * property looks the id up on its first read and keeps it in a field that starts at -1.
 * GetTeleporter maps an index to one of the teleporter properties.
 */
namespace Belsavio.DataModels
{
    /// <summary>消費アイテムId</summary>
    [Singleton]
    public class ConsumableMasterIds
    {
        private readonly MasterRepository _masters;
        
        /// <summary>
        /// Marks a field as not yet looked up. If the repository itself returns -1, nothing is
        /// cached and the lookup repeats on every read.
        /// </summary>
        private const int Invalid = -1;

        private int _barrier = Invalid;
        private int _teleporter = Invalid;
        private int _secondaryTeleporter = Invalid;
        private int _primaryTeleporter = Invalid;

        internal ConsumableMasterIds(MasterRepository masters)
        {
            _masters = masters;
        }

        /// <summary>
        /// isStrict is inverted before the call, so Barrier passes true and the teleporters pass
        /// false as the repository's second argument.
        /// </summary>
        private int Find(ConsumableCode code, bool isStrict = false) => _masters.GetConsumableMasterIdByCode(code, !isStrict);
        
        public int Barrier
        {
            get
            {
                if (_barrier == Invalid) _barrier = Find(ConsumableCode.Boost(ParameterCode.Barrier, 0, AbilityOptionalCode.General));
                
                return _barrier;
            }
        }

        public int Teleporter
        {
            get
            {
                if (_teleporter == Invalid) _teleporter = Find(ConsumableCode.Teleporter(), true);

                return _teleporter;
            }
        }

        public int SecondaryTeleporter
        {
            get
            {
                if (_secondaryTeleporter == Invalid)
                    _secondaryTeleporter = Find(ConsumableCode.Teleporter(ConsumableCode.TeleporterType.SecondaryArea),
                        true);

                return _secondaryTeleporter;
            }
        }

        public int PrimaryTeleporter
        {
            get
            {
                if (_primaryTeleporter == Invalid)
                    _primaryTeleporter = Find(ConsumableCode.Teleporter(ConsumableCode.TeleporterType.PrimaryArea),
                        true);

                return _primaryTeleporter;
            }
        }

        public int GetTeleporter(OtherConsumableIndex i)
        {
            switch (i)
            {
                case OtherConsumableIndex.Teleporter:
                    return Teleporter;
                case OtherConsumableIndex.SecondaryAreaTeleporter:
                    return SecondaryTeleporter;
                case OtherConsumableIndex.PrimaryAreaTeleporter:
                    return PrimaryTeleporter;
                default:
                    // Any index not listed above falls back to the plain teleporter.
                    return Teleporter;
            }
        }
    }
}
