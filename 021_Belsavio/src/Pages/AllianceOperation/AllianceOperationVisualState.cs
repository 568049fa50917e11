/*
 * Integer visual-state codes for alliance operation screens: Close is 0, the detail and rally
 * attack states run from 1 to 4, and March starts at 101.
 */
namespace Belsavio.Pages.AllianceOperation
{
	class AllianceOperationVisualState
	{
		public const int Close = 0;
		public const int AllianceOperationDetail = 1;
		public const int AllianceOperationSentRallyAttack = 2;
		public const int AllianceOperationRallyAttackDetail = 3;
		public const int AllianceOperationReceivedRallyAttack = 4;
		public const int March = 101;
		public const int RallyMarshall = 102;
	}
}
