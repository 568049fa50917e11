/*
 * Obstacle display layer: Background 0 or Object 1.
 */
namespace Belsavio.DataModels {
	public enum FieldObstacleDisplayType {
		Background,
		Object
	}
}
