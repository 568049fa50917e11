/*
 * Immutable result of the city page: the next group name plus two nullable values, all set only
 * through the constructor.
 */
namespace Belsavio.Pages.City{
	public class CityResult
	{
		public string NextGroup {get; private set;}
		public bool? IsDeffenseSoldier {get; private set;}
		public Belsavio.Pages.AllianceOperation.OperationType? OperationType {get; private set;}

		public CityResult(string nextGroup, bool? isDeffenseSoldier, Belsavio.Pages.AllianceOperation.OperationType? operationType){
			NextGroup = nextGroup;
			IsDeffenseSoldier = isDeffenseSoldier;
			OperationType = operationType;
		}
	}
}
