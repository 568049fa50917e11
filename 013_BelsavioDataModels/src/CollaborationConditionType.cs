/*
 * Collaboration condition kinds: BuildingGrade is 1 and LoginDays follows as 2.
 */
namespace Belsavio.DataModels {
	public enum CollaborationConditionType {
		BuildingGrade = 1,
		LoginDays
	}
}
