/*
 * Field boss kinds numbered implicitly from Normal 0 to Solo 6.
 */
namespace Belsavio.DataModels {
	public enum FieldBossType {
		Normal,
		Unique,
		Part,
		Drifting,
		World,
		Huntable,
		Solo,
	}
}
