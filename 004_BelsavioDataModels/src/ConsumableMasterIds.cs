/*
 * Resolves consumable master ids from a MasterRepository on first access and caches each in its
 * own field, so later reads skip the repository; GetTeleporter maps an index onto one of the
 * cached teleporter ids.
 */
using Belsavio.DataModels.Masters;

namespace Belsavio.DataModels
{
	public class ConsumableMasterIds
	{
		private readonly MasterRepository	_masters;
		/// <summary>
		/// Sentinel meaning not yet looked up; if the repository itself returns -1, the lookup is
		/// repeated on every read.
		/// </summary>
		private const int					Invalid = -1;
		
		private int	_barrier					= Invalid;
		private int	_teleporter					= Invalid;
		private int	_secondaryTeleporter		= Invalid;
		private int	_primaryTeleporter			= Invalid;


		internal ConsumableMasterIds(MasterRepository masters)
		{
			_masters = masters;
		}

		/// <summary>
		/// The repository receives the negation of isStrict, so Barrier passes true and the
		/// teleporter properties pass false.
		/// </summary>
		private int Find(ConsumableCode code, bool isStrict = false) => _masters.GetConsumableMasterIdByCode(code, !isStrict);

		public int Barrier
		{
			get
			{
				if (_barrier == Invalid)
				{
					_barrier = Find(ConsumableCode.Boost(ParameterCode.Barrier, 0), false);
				}

				return _barrier;
			}
		}
		public int Teleporter
		{
			get
			{
				if (_teleporter == Invalid)
				{
					_teleporter = Find(ConsumableCode.Teleporter(), true);
				}

				return _teleporter;
			}
		}
		public int SecondaryTeleporter
		{
			get
			{
				if (_secondaryTeleporter == Invalid)
				{
					_secondaryTeleporter = Find(ConsumableCode.Teleporter(ConsumableCode.TeleporterType.SecondaryArea), true);
				}

				return _secondaryTeleporter;
			}
		}
		public int PrimaryTeleporter
		{
			get
			{
				if (_primaryTeleporter == Invalid)
				{
					_primaryTeleporter = Find(ConsumableCode.Teleporter(ConsumableCode.TeleporterType.PrimaryArea), true);
				}

				return _primaryTeleporter;
			}
		}

		public int GetTeleporter(OtherConsumableIndex i)
		{
			return i switch
			{
				OtherConsumableIndex.Teleporter				=> Teleporter,
				OtherConsumableIndex.SecondaryAreaTeleporter	=> SecondaryTeleporter,
				OtherConsumableIndex.PrimaryAreaTeleporter	=> PrimaryTeleporter,
				_			 => Teleporter
			};
		}

	}
}
